/*
 * Exercises the guild feature against a local TestServer, which answers API paths with canned
 * responses and records every request, on a master database written freshly for each test. The
 * constructor resets the engine host and fills the master tables. It gives the player the public
 * id P1 and arena rank 5, and it registers GuildScene and MyroomScene loaders that only record
 * their names in `loaded`; Dispose undoes the server, the database setting and the engine. Shared
 * helpers build members and guilds, pump the engine until a condition holds, and press dialogs by
 * title. The tests cover the scene built from the shipped seed, the Photon guild room, founding a
 * guild, member roles, viewing another guild, and display helpers.
 */
using System.Threading;
using Assets.API.User;
using Assets.Game.Guild;
using Assets.UI.Button;
using Assets.UI.Dialog;
using Realize.Api.Models.Enums;
using Realize.Net.Api;
using Realize.Net.Master;
using Realize.Net.Model;
using Realize.Net.Photon;
using Realize.Net.Protocol;
using UnityEngine.EventSystems;
using UnityEngine.UI;
using static Realize.Tests.TestDb;
using static Realize.Tests.TestSupport;

namespace Realize.Tests
{
    /// <summary>The guild room, founding, members and roles, other guilds, display helpers (game server stand-in, a master DB).</summary>
    [Collection("Engine")]
    public class GuildTests : IDisposable
    {
        /// <summary>
        /// Holds the canned answers keyed by API path and the log of sent requests; its Folder
        /// holds both master.db and seed.db.
        /// </summary>
        readonly TestServer server;
        /// <summary>
        /// Names of scenes whose registered loader ran, in order, so a scene change is checked here
        /// instead of through a real load.
        /// </summary>
        readonly List<string> loaded = new List<string>();

        /// <summary>
        /// xUnit builds a new instance for each test, so this setup runs before every test, and the
        /// Engine collection keeps these tests from running in parallel with each other.
        /// </summary>
        public GuildTests()
        {
            // Resetting first means no scene, singleton or room is left over from the previous
            // test.
            EngineHost.Reset();
            server = new TestServer();
            var db = MasterDb(Path.Combine(server.Folder, "master.db"));
            // The three game parameters drive the later tests: the arena rank needed to found a
            // guild is 5, parameter 73 caps sub-masters at 2, and the badge mission id is 50.
            Table(db,
                new MGameParameters { Id = 1, GameParameterType = (int)GameParameterType.GuildCreateArenaRank, Param = 5 },
                new MGameParameters { Id = 2, GameParameterType = 73, Param = 2 },
                new MGameParameters { Id = 3, GameParameterType = (int)GameParameterType.HomeGuildBadgeMissionId, Param = 50 });
            // A level 3 guild allows 30 members; Guild() always builds level 3 guilds, so member
            // lists show "n / 30" unless a test changes the level.
            Table(db, new MGuildLvs { Id = 1, Level = 3, MemberNum = 30 });
            // The recommend popup shows this "badge" wording when the badge mission is listed and
            // not yet achieved.
            Table(db, new MFixedWordings { Id = (int)Assets.Game.Common.eFixedWordings.GuildBadgeMissionComplConf, FixedString = "badge" });
            Table<MItems>(db);
            UnityEngine.Object.Destroy(db.gameObject);
            // The arena rank 5 exactly meets the founding parameter, and the id P1 is the one
            // Member("P1", ...) uses, so that row is the viewer's own.
            ApiUser.Instance.SetMyHomeResponse(new MyRoomIndexResponse { TPublicInfo = new TPublicInfo { PublicId = "P1" }, Rank = 5 });
            // Checks that GuildTop starts with no guild, which later tests rely on until they call
            // SetTGuild.
            Assert.False(Top.isGuildJoin());
            // Each loader only records the scene's name, so loading a scene never leaves the test.
            foreach (var scene in new[] { "GuildScene", "MyroomScene" })
                EngineHost.RegisterScene(scene, () => loaded.Add(scene));
        }

        public void Dispose()
        {
            server.Dispose();
            // Clearing the setting stops the seed database chosen by BuildScene from reaching the
            // next test.
            Environment.SetEnvironmentVariable(MasterData.DbSetting, null);
            EngineHost.Reset();
        }

        /// <summary>
        /// Each entry is the path and the JSON body joined by a space, for example
        /// "/api/Guild/Expel {\"PublicId\":\"x\"}".
        /// </summary>
        string[] Sent() { return server.Requests.Select(r => r.Path + " " + r.Body).ToArray(); }

        static bool Until(Func<bool> done)
        {
            // Sleeping 1 ms on every check gives background work such as network replies time to
            // arrive; the result is false if the limit of 5000 runs out, so callers assert it.
            return EngineHost.RunUntil(() => { Thread.Sleep(1); return done(); }, 5000);
        }

        /// <summary>
        /// Each call makes a fresh GameObject named after the component type and returns the
        /// component added to it.
        /// </summary>
        static T Make<T>() where T : Component { return new GameObject(typeof(T).Name).AddComponent<T>(); }

        /// <summary>GuildTop as the holder of the guild, without its scene start.</summary>
        static GuildTop Top { get { var top = GuildTop.Instance; top.enabled = false; return top; } }

        static DialogControler Dialogs { get { return DialogControler.Instance; } }

        /// <summary>Waits for a dialog with that title and presses ok (or cancel).</summary>
        static void Press(string title, bool ok = true)
        {
            // Fails with the title in the message if no dialog shows within the wait limit.
            Assert.True(Until(() => Dialogs.isShowDialog), "no dialog " + title);
            var d = Dialogs.CurrentDialog;
            // The message text is appended only when the title differs, so a mismatch reports the
            // title and message together.
            Assert.Equal(title, d.titleText.text + (d.titleText.text == title ? "" : d.messageText.text));
            // Pressing cancel lets a test decline a confirmation and then check that nothing was
            // sent.
            Click(ok ? d.okButton : d.cancelButton);
        }

        static TGuildMember Member(string id, int position, int joinDay = 1, int level = 10, double minutesAgo = 0)
        {
            // The position codes used by these tests are 0 for member, 1 for master and 2 for
            // sub-master; joinDay orders members with equal positions, and minutesAgo sets the
            // last access time back from now.
            return new TGuildMember
            {
                TGuildId = 7, GuildPositionType = position, JoinDate = new DateTime(2026, 1, joinDay),
                TPublicInfo = new TPublicInfo { PublicId = id, Name = "n" + id, Level = level, LastAccessDateTime = DateTime.Now.AddMinutes(-minutesAgo), TPublicArenaInfo = new TPublicArenaInfo { MHeroId = 1 } },
            };
        }

        static TGuild Guild(int id, params TGuildMember[] members)
        {
            // The creation date of 4 days and 1 hour ago shows as "4日", and style 3 shows as
            // "共闘優先".
            return new TGuild { Id = id, Name = "g" + id, Level = 3, GuildStyleType = 3, GuildCreateDate = DateTime.Now.AddDays(-4).AddHours(-1), TGuildMembers = members.ToList() };
        }

        /// <summary>The guild scene as the program builds it, on the shipped master seed alone (in place of the constructor's bare GuildTop).</summary>
        void BuildScene()
        {
            // The seed path must be set before MasterSeed.Build so that the seed data is what the
            // scene reads.
            Environment.SetEnvironmentVariable(MasterData.DbSetting, Path.Combine(server.Folder, "seed.db"));
            Realize.Start.MasterSeed.Build();
            // The constructor's GuildTop is destroyed so that the scene build makes and wires its
            // own instance.
            UnityEngine.Object.DestroyImmediate(GuildTop.Instance.gameObject);
            Realize.Start.GuildScene.Build();
        }

        static T Clone<T>() where T : Component
        {
            // Single throws unless exactly one object of the type has a name ending in "(Clone)",
            // which separates the one instantiated copy from its prefab.
            return UnityEngine.Object.FindObjectsOfType<T>().Single(c => c.name.EndsWith("(Clone)"));
        }

        // A member gets the rows (master first, "n / max" from the seed's level row), the heroes, the room, the confirm popup and the camera drag.
        [Fact]
        public void GuildScene_Member_RowsRoomConfirmAndCameraDrag()
        {
            // Positions 0, 1 and 2 give one member, one master and one sub-master, with P1 as the
            // master.
            var guild = Guild(7, Member("x", 0), Member("P1", 1), Member("sub", 2));
            // Level 1 makes the member cap come from the seed's level 1 row instead of the
            // constructor's level 3 row.
            guild.Level = 1;
            server.Answer("api/Guild/Info", new GuildInfoResponse { TGuild = guild });
            server.Answer("Api/Chat/Gate", new ChatGateResponse { RoomName = "guild-7" });
            BuildScene();
            // The chat gate answer lets the scene join the Photon room "guild-7".
            Assert.True(Until(() => PhotonNetwork.inRoom));
            var list = Field<GuildMember>(GuildTop.Instance, "guildMember");
            // P1 is listed first as master, then sub as sub-master, then x as a member.
            Assert.Equal(new[] { "P1", "sub", "x" }, Rows(list).Select(r => r.GetPublicId()));
            // The count 3 comes from the three members and the cap 10 from the seed's level 1 row.
            Assert.Equal("3 / 10", Field<Text>(list, "memberNumText").text);
            // One hero icon is expected for each of the three members.
            Assert.Equal(3, GuildHero.Instance.GetComponentsInChildren<Assets.Game.Common.PlayerIconParts>().Length);
            Assert.False(Field<GuildNonJoinTop>(GuildTop.Instance, "guildNonJoinTop").gameObject.activeSelf);
            // One sub-master of the seed's cap of two: "x" can still be appointed.
            Click(Field<UIButton>(Rows(list)[2], "appointmentButton"));
            Assert.Equal(GuildStringConstants.POPUP_GUILD_APPOINTMENT_TEXT_SUBMASTER_ON, Field<Text>(Clone<GuildConfirmPopup>(), "titleText").text);
            Assert.Equal(50f, Field<Camera>(UnityEngine.Object.FindObjectOfType<GuildCameraDrag>(), "dragCamera").fieldOfView);
        }

        // A player without a guild gets the recommendation (the seed's badge wording), and the make and recruiting chat popups.
        [Fact]
        public void GuildScene_NonMember_RecommendMakeAndChat()
        {
            // A null guild in the info answer makes the player a non-member, which leads to the
            // recommendation and non-join top.
            server.Answer("api/Guild/Info", "{\"TGuild\": null}");
            server.Answer("api/Guild/SearchRecommendedGuild", new GuildSearchRecommendedGuildResponse
            {
                TGuild = Guild(9, Member("M", 1)), GuildMasterMHeroId = 1, AverageLv = 10,
                Info = new Info { Missions = new List<TMission> { new TMission { MMissionId = 1 } }, MissionsIsAchieved = new List<TMissionAchieved>() },
            });
            server.Answer("api/Guild/SearchRecruitingGuild", new GuildSearchRecruitingGuildResponse { TGuilds = new List<TGuild> { Guild(8, Member("M8", 1)) } });
            BuildScene();
            // Two popups are expected, the prefab and the clone made from the recommendation
            // answer.
            Assert.True(Until(() => UnityEngine.Object.FindObjectsOfType<GuildRecommendPopup>().Length == 2));
            Assert.False(Field<GuildMember>(GuildTop.Instance, "guildMember").gameObject.activeSelf);
            // The expected subtext is whatever the seed holds for fixed wording 11.
            Assert.Equal(MasterDataCache.Instance.Get<MFixedWordings>(11).FixedString, Field<Text>(Clone<GuildRecommendPopup>(), "subText").text);
            Assert.Equal("g9", Field<Text>(Clone<GuildRecommendItem>(), "guildNameText").text);

            var top = Field<GuildNonJoinTop>(GuildTop.Instance, "guildNonJoinTop");
            Click(Field<UIButtonSwitch>(top, "makeButton"));
            Assert.NotNull(Clone<GuildMakePopup>());
            Click(Field<UIButtonSwitch>(top, "chatButton"));
            // The recruiting search is answered asynchronously, so the test waits for the single
            // guild 8 item to appear.
            Assert.True(Until(() => Field<Transform>(Clone<GuildChatListPopup>(), "itemParent").childCount == 1));
            Assert.Equal("g8", Clone<WantedChatItem>().otherBalloon.nameText.text);
        }

        // A search row opens that guild's view; its back button closes it.
        [Fact]
        public void GuildScene_SearchRowOpensTheOtherGuild()
        {
            server.Answer("api/Guild/Info", "{\"TGuild\": null}");
            // No recommended guild is returned, so no recommendation popup gets in the way of the
            // search.
            server.Answer("api/Guild/SearchRecommendedGuild", "{\"TGuild\": null}");
            var found = Guild(9, Member("a", 0), Member("M", 1));
            found.Level = 2;
            server.Answer("api/Guild/SearchGuild", new GuildSearchGuildResponse { TGuilds = new List<TGuild> { found } });
            BuildScene();
            // Waiting for the info and recommendation requests keeps the clicks below from racing
            // the scene's startup calls.
            Assert.True(Until(() => server.Requests.Count == 2));
            var top = Field<GuildNonJoinTop>(GuildTop.Instance, "guildNonJoinTop");
            Click(Field<UIButtonSwitch>(top, "searchButton"));
            var search = Field<GuildSearch>(top, "guildSearch");
            Click(Field<UIButton>(search, "searchButton"));
            // The search's result rows are Text components whose GameObjects carry the buttons
            // that open a guild.
            var rows = Field<List<Text>>(search, "results");
            Assert.True(Until(() => rows.Count == 1));
            Click(rows[0].GetComponent<UIButton>());
            var other = Field<GuildOtherTop>(search, "guildOtherTop");
            Assert.True(other.gameObject.activeSelf);
            var menu = Field<GuildDetailOtherMenu>(other, "guildDetailOtherMenu");
            // The master's name is "nM", and the basic data texts from the third on, joined, read
            // "2 / 15" for this level 2 guild's two members.
            Assert.Equal(("nM", "2 / 15"), (Field<Text>(menu, "guildMasterNameText").text, string.Join(" / ", Field<GuildBasicData>(other, "guildBasicData").GetComponentsInChildren<Text>().Skip(2).Select(t => t.text))));
            Click(Field<UIButtonSwitch>(other, "memberButton"));
            // The other guild's members are sorted like the player's own, master M first.
            Assert.Equal(new[] { "M", "a" }, Rows(Field<GuildMember>(other, "guildMember")).Select(r => r.GetPublicId()));
            // Pressing the member button again toggles the member list off before the back button
            // is pressed.
            Click(Field<UIButtonSwitch>(other, "memberButton"));
            Click(Field<UIButtonSwitch>(other, "backButton"));
            Assert.False(other.gameObject.activeSelf);
        }

        // ---- the guild room ----

        GuildConnect Connected()
        {
            // The answer is kept on the server so that any later gate request by GuildConnect is
            // still answered.
            server.Answer("Api/Chat/Gate", new ChatGateResponse { RoomName = "guild-7" });
            var connect = GuildConnect.Instance;
            Top.SetTGuild(Guild(7, Member("P1", 1)));
            // The gate response is given directly, so Setup can join "guild-7" without waiting for
            // a gate request.
            connect.SetGateResponse(new ChatGateResponse { RoomName = "guild-7" });
            connect.Setup();
            // A non-empty login list confirms that the room's player list has been read, not only
            // that the room was joined.
            Assert.True(Until(() => PhotonNetwork.inRoom && connect.GetLoginMemberPublicIdList().Count > 0));
            return connect;
        }

        static void ServerEvent(ChatEvCode code, object payload)
        {
            // Raising to all receivers, including this client, stands in for an event from the
            // server: the payload is packed with Register.Pack, and true makes the event reliable.
            PhotonNetwork.RaiseEvent((byte)code, Register.Pack(payload), true, new RaiseEventOptions { Receivers = ReceiverGroup.All });
        }

        [Fact]
        public void Room_ConnectsOnlyWithAGuild_ThenSendsAndReceivesChat()
        {
            var connect = GuildConnect.Instance;
            // Setup is called with no guild set on GuildTop, so it is expected to stay out of the
            // room.
            connect.Setup();
            EngineHost.Run(5);
            Assert.False(PhotonNetwork.inRoom);

            Connected();
            Assert.Equal("guild-7", PhotonNetwork.room.Name);
            Assert.Equal(new[] { "P1" }, connect.GetLoginMemberPublicIdList());
            var got = new List<PhotonGuildChatData>();
            // Chats sent with ReceiverGroup.All come back to this client, so sending and receiving
            // are checked together.
            connect.onGuildChatReceiveCallback = got.Add;
            Assert.Null(connect.GetLastChatData());
            connect.ChatSend(GuildConnect.ChatType.TEXT, "hello");
            connect.ChatSend(GuildConnect.ChatType.STAMP, null, 4);
            Assert.True(Until(() => got.Count == 2));
            // The first chat is expected with P1's id, chat type 2 and its text.
            Assert.Equal(("P1", 2, "hello"), (got[0].publicId, got[0].chatType, got[0].text));
            // The stamp chat carries its stamp id 4 and is the latest chat.
            Assert.Equal(4, connect.GetLastChatData().stampId);
            // The cached chat list holds the same entries that reached the callback.
            Assert.Equal(got, connect.GetChatList());
        }

        // A failed chat gate offers a retry; the retry connects the room.
        [Fact]
        public void ChatGateFailure_RetriesUntilTheRoomConnects()
        {
            // An error code in the answer makes the chat gate fail, which should bring up the
            // retry dialog.
            server.Answer("Api/Chat/Gate", "{\"ErrorCode\": \"E1\"}");
            Top.SetTGuild(Guild(7, Member("P1", 1)));
            Top.CheckChatGateRetry();
            Assert.True(Until(() => Dialogs.isShowDialog));
            // The answer is replaced before pressing retry, so the second gate request succeeds.
            server.Answer("Api/Chat/Gate", new ChatGateResponse { RoomName = "guild-7" });
            Press(GuildStringConstants.POPUP_CHAT_GATE_TITLE);
            Assert.True(Until(() => PhotonNetwork.inRoom));
            // Two requests, the failed gate and the retry, are expected.
            Assert.Equal(2, server.Requests.Count);
        }

        // The log replaces the cache sorted oldest first; a delete removes every entry with its chatId; a report reaches its callback only.
        [Fact]
        public void Room_LogDeleteAndReport()
        {
            var connect = Connected();
            PhotonGuildChatData deleted = null, reported = null;
            connect.onGuildChatDeleteReceiveCallback = d => deleted = d;
            connect.onGuildChatReportReceiveCallback = d => reported = d;
            var t = new DateTime(2026, 1, 1);
            // The log holds two entries with chatId "a" and entries sent newest first, at 3, 2 and
            // 1 minutes.
            ServerEvent(ChatEvCode.ChatLog, new List<PhotonGuildChatData> {
                new PhotonGuildChatData { chatId = "a", datetime = t.AddMinutes(3) }, new PhotonGuildChatData { chatId = "b", datetime = t.AddMinutes(2) },
                new PhotonGuildChatData { chatId = "a", datetime = t.AddMinutes(1) } });
            Assert.True(Until(() => connect.GetChatList().Count == 3));
            // All three entries are kept, duplicate ids included, in the order a, b, a.
            Assert.Equal(new[] { "a", "b", "a" }, connect.GetChatList().Select(c => c.chatId));
            // The last chat is the one at minute 3, which is the first entry in the list.
            Assert.Equal(t.AddMinutes(3), connect.GetLastChatData().datetime);

            connect.ChatReport("b");
            Assert.True(Until(() => reported != null));
            // The report names the reported chat and the reporting player's id P1.
            Assert.Equal(("b", "P1"), (reported.chatId, reported.publicId));
            // A report leaves the chat list unchanged.
            Assert.Equal(3, connect.GetChatList().Count);

            connect.ChatDelete("a");
            Assert.True(Until(() => deleted != null));
            // Deleting "a" removes both entries with that id and leaves only "b".
            Assert.Equal(new[] { "b" }, connect.GetChatList().Select(c => c.chatId));
        }

        [Fact]
        public void Room_GvGAndGvEListsAreReplacedWhole_NgWordAndUpdateReachTheirCallbacks()
        {
            var connect = Connected();
            int gvg = 0, gve = 0, ng = 0, update = 0;
            connect.onGuildGvGReceiveCallback = () => gvg++;
            connect.onGuildGvEReceiveCallback = () => gve++;
            connect.onNgWordReceiveCallback = () => ng++;
            connect.onUpdateGuildInfoCallBack = () => update++;
            // Each GvG event calls the callback, and a later event replaces the list instead of
            // adding to it.
            ServerEvent(ChatEvCode.GvGEvent, new List<PhotonGuildGvGData> { new PhotonGuildGvGData { roomName = "x" }, new PhotonGuildGvGData { roomName = "y" } });
            ServerEvent(ChatEvCode.GvGEvent, new List<PhotonGuildGvGData> { new PhotonGuildGvGData { roomName = "z" } });
            ServerEvent(ChatEvCode.GvEEvent, new List<PhotonGuildGvGData> { new PhotonGuildGvGData { roomName = "e" } });
            // The NG word event carries no payload; only its callback is counted.
            PhotonNetwork.RaiseEvent((byte)ChatEvCode.NgWordEvent, null, true, new RaiseEventOptions { Receivers = ReceiverGroup.All });
            connect.GuildUpdate();
            // GuildUpdate is called last, so waiting for its callback also gives the earlier
            // events time to arrive.
            Assert.True(Until(() => update == 1));
            // Two GvG events, one GvE event and one NG word event are expected.
            Assert.Equal((2, 1, 1), (gvg, gve, ng));
            Assert.Equal(new[] { "z" }, connect.GetGvGList().Select(g => g.roomName));
            Assert.Equal(new[] { "e" }, connect.GetGvEList().Select(g => g.roomName));

            // ConnectRoom clears chat and battle lists.
            connect.ConnectRoom(7, "P1");
            Assert.Empty(connect.GetGvGList());
        }

        // A joining player does not refresh the online list; a leaving one does (a new list from the room).
        [Fact]
        public void Room_OnlineListRefreshesOnDisconnectOnly()
        {
            var connect = Connected();
            // The room component's player callbacks are called directly to simulate another player
            // joining and leaving.
            var room = UnityEngine.Object.FindObjectOfType<GuildRoomConnect>();
            var before = connect.GetLoginMemberPublicIdList();
            int updates = 0;
            connect.onUpdateLoginMemberCallback = () => updates++;
            var other = new PhotonPlayer(false, 2, "other");
            // Joining alone does not change the online list or fire its callback.
            room.OnPhotonPlayerConnected(other);
            Assert.Equal(0, updates);
            room.OnPhotonPlayerDisconnected(other);
            Assert.Equal(1, updates);
            // Leaving replaces the list with a new instance read from the room, which holds only
            // P1 because the simulated player never joined it.
            Assert.NotSame(before, connect.GetLoginMemberPublicIdList());
            Assert.Equal(new[] { "P1" }, connect.GetLoginMemberPublicIdList());
            // P1 is the room master as the only real player in the room.
            Assert.True(connect.IsRoomMaster);
        }

        // ---- founding and the non-member top ----

        GuildNonJoinTop NonJoinTop()
        {
            // The made popup is used as the prefab, so a successful make button adds a second
            // GuildMakePopup.
            var top = Make<GuildNonJoinTop>();
            var popup = Make<GuildMakePopup>();
            Set(top, "guildMakePopup", popup.gameObject);
            top.Init();
            return top;
        }

        [Theory]
        [InlineData(4, false)]
        [InlineData(5, true)]
        public void NonJoinTop_MakeNeedsTheArenaRank_BackInNoneGoesToMyroom(int rank, bool opens)
        {
            // The home response sets the arena rank that the make button compares with the
            // founding parameter of 5.
            ApiUser.Instance.SetMyHomeResponse(new MyRoomIndexResponse { TPublicInfo = new TPublicInfo { PublicId = "P1" }, Rank = rank });
            var top = NonJoinTop();
            Click(Field<UIButtonSwitch>(top, "makeButton"));
            // Rank 5 opens a clone beside the prefab; rank 4 leaves only the prefab and shows the
            // rank dialog.
            Assert.Equal(opens ? 2 : 1, UnityEngine.Object.FindObjectsOfType<GuildMakePopup>().Length);
            Assert.Equal(!opens, Dialogs.isShowDialog);
            // The rank dialog must be dismissed before the search and back buttons are used.
            if (!opens) Press(GuildStringConstants.POPUP_GUILD_LESS_ARENA_RANK_TITLE);

            var search = Field<GuildSearch>(top, "guildSearch");
            Click(Field<UIButtonSwitch>(top, "searchButton"));
            Assert.True(search.gameObject.activeSelf);
            // The first back closes the open search and loads no scene.
            Click(Field<UIButtonSwitch>(top, "backButton"));
            Assert.False(search.gameObject.activeSelf);
            Assert.Empty(loaded);
            // With nothing open, back leaves for MyroomScene.
            Click(Field<UIButtonSwitch>(top, "backButton"));
            Assert.True(Until(() => loaded.Contains("MyroomScene")));
        }

        [Fact]
        public void MakePopup_TrimsTheName_EmptyGreysTheButton_SuccessGoesToGuildScene()
        {
            // An empty JSON object is enough of a success for Create.
            server.Answer("api/Guild/Create", "{}");
            var popup = Make<GuildMakePopup>();
            popup.Setup();
            var name = Field<InputField>(popup, "guildNameText");
            var exec = Field<UIButton>(popup, "execButton");
            // With no name yet, the exec button is expected to be disabled.
            Assert.True(Until(() => !exec.enabled));

            name.text = "   ";
            // A name made only of spaces is trimmed to empty as it is set.
            Assert.Equal("", name.text);
            Click(exec);
            EngineHost.Run(10);
            // A click on the disabled button sends no request.
            Assert.Empty(server.Requests);
            // The greyed state is shown by the grey material on the button's image.
            Assert.Same(Field<Material>(popup, "grayMaterial"), exec.image.material);

            name.text = " Knights ";
            var detail = Field<InputField>(popup, "detailText");
            detail.text = " hi ";
            // Leading spaces are trimmed at once, while a trailing space is kept while typing.
            Assert.Equal("hi ", detail.text); // a typed space stays for the next word
            detail.text = "hi all ";
            Assert.True(exec.enabled);
            Click(exec);
            Press(GuildStringConstants.POPUP_GUILD_MAKE_TITLE);
            // The request carries the trimmed name "Knights" and the comment "hi all" without its
            // trailing space, with manual approval false.
            Assert.Equal(new[] { "/api/Guild/Create {\"Name\":\"Knights\",\"Comment\":\"hi all\",\"IsManualApproval\":false}" }, Sent());
            // A successful create loads GuildScene.
            Assert.True(Until(() => loaded.Contains("GuildScene")));
        }

        // The recruiting chat: one post per recruiting guild; a guild already asked shows a greyed "requested" button, the others send a request.
        [Fact]
        public void NonJoinTop_ChatListsRecruitingGuilds()
        {
            var asked = Guild(8, Member("M8", 1));
            // A request list that is set, even though empty, is what marks guild 8 as already
            // asked in this test.
            asked.TPlayerToGuildJoinRequests = new List<TPlayerToGuildJoinRequest>();
            var open = Guild(9, Member("M9", 1));
            open.Comment = "join us";
            // Guild 9's comment and manual approval are what its balloon and request use.
            open.IsManualApproval = true;
            server.Answer("api/Guild/SearchRecruitingGuild", new GuildSearchRecruitingGuildResponse { TGuilds = new List<TGuild> { asked, open } });
            server.Answer("api/Guild/JoinAdd", "{}");
            var top = NonJoinTop();
            var popup = Make<GuildChatListPopup>();
            Set(popup, "wantedChatItemPrefab", Make<WantedChatItem>());
            Set(top, "chatPrefab", popup.gameObject);
            Click(Field<UIButtonSwitch>(top, "chatButton"));
            // The popup opened by the chat button is the one that is not the prefab.
            var parent = Field<Transform>(UnityEngine.Object.FindObjectsOfType<GuildChatListPopup>().Single(p => p != popup), "itemParent");
            Assert.True(Until(() => parent.childCount == 2));
            var items = parent.GetComponentsInChildren<WantedChatItem>();
            // The balloon's expected size is the sum (422, 24) + (30, 175), that is 452 by 199.
            Assert.Equal(new Vector2(422, 24) + new Vector2(30, 175), items[1].otherBalloon.balloon.sizeDelta);
            // Guild 8, already asked, shows a button that cannot be pressed and the "requested"
            // text.
            Assert.Equal((false, GuildStringConstants.JOINED_BUTTON_MSG), (items[0].otherBalloon.joinButton.interactable, items[0].otherBalloon.joinButtonText.text));
            Assert.Equal(("join us", true), (items[1].otherBalloon.messageText.text, items[1].otherBalloon.gameObject.activeSelf));

            items[1].otherBalloon.joinButton.OnPointerClick(null);
            // The invite confirmation comes first, then the result of the join request.
            Press(GuildStringConstants.POPUP_INVITE_TITLE);
            Press(GuildStringConstants.POPUP_GUILD_JOIN_REQUEST_TITLE);
            // Entry 0 is the recruiting search, so the join request is entry 1, with an empty
            // comment.
            Assert.Equal("/api/Guild/JoinAdd {\"TGuildId\":9,\"Comment\":\"\"}", Sent()[1]);
            // After a request, guild 9's button also stops taking presses.
            Assert.False(items[1].otherBalloon.joinButton.interactable);
        }

        // The badge mission's wording shows while the mission is listed and not achieved.
        [Theory]
        [InlineData(true, false, "badge")]
        [InlineData(true, true, "ギルドに所属して<color=#FFE68A>お得な効果</color>！")]
        [InlineData(false, false, "ギルドに所属して<color=#FFE68A>お得な効果</color>！")]
        public void RecommendPopup_SubtextAndJoin(bool listed, bool achieved, string subtext)
        {
            var guild = Guild(9, Member("M", 1));
            // Listing mission 50, the badge mission, while not achieving it gives the badge
            // wording; mission 51 or an achieved 50 gives the default text.
            var res = new GuildSearchRecommendedGuildResponse
            {
                TGuild = guild, GuildMasterMHeroId = 1, AverageLv = 12,
                Info = new Info { Missions = new List<TMission> { new TMission { MMissionId = listed ? 50 : 51 } },
                    MissionsIsAchieved = achieved ? new List<TMissionAchieved> { new TMissionAchieved { MMissionId = 50 } } : new List<TMissionAchieved>() },
            };
            var top = NonJoinTop();
            var prefab = Make<GuildRecommendPopup>();
            var itemPrefab = Make<GuildRecommendItem>();
            Set(itemPrefab, "userIconButtonPrefab", Make<Assets.Game.Common.PlayerIconParts>().gameObject);
            Set(prefab, "guildRecommendListItemPrefab", itemPrefab.gameObject);
            Set(top, "recommendPrefab", prefab.gameObject);
            // The popup is built straight from the response, with no search request.
            top.MakeRecommendPopup(res);
            var popup = UnityEngine.Object.FindObjectsOfType<GuildRecommendPopup>().Single(p => p != prefab);
            Assert.Equal(subtext, Field<Text>(popup, "subText").text);
            var item = Field<Transform>(popup, "itemParent").GetComponentInChildren<GuildRecommendItem>();
            // AverageLv 12 shows as the rank, and the creation date 4 days and 1 hour ago shows as
            // "4日".
            Assert.Equal(("g9", "共闘優先", "12", "4日"), (Field<Text>(item, "guildNameText").text, Field<Text>(item, "styleText").text,
                Field<Text>(item, "guildRankText").text, Field<Text>(item, "formationDateText").text));
            // The join flow is checked only in the listed cases.
            if (!listed) return;

            server.Answer("api/Guild/JoinAdd", "{}");
            Click(Field<UIButton>(popup, "execButton"));
            Press(GuildStringConstants.POPUP_GUILD_JOIN_TITLE);
            Assert.Equal(new[] { "/api/Guild/JoinAdd {\"TGuildId\":9,\"Comment\":\"\"}" }, Sent());
            // A successful join destroys the popup, which then compares equal to null, and loads
            // GuildScene.
            Assert.True(Until(() => popup == null && loaded.Contains("GuildScene")));
        }

        // ---- members and roles ----

        GuildMember Members(params TGuildMember[] members)
        {
            // The guild set on GuildTop is the source of both the viewer's position and the member
            // list.
            Top.SetTGuild(Guild(7, members));
            // A GuildBasicData must exist because the expel flow updates its member count.
            Make<GuildBasicData>();
            var list = Make<GuildMember>();
            Set(list, "guildMemberListItem", Make<GuildMemberListItem>().gameObject);
            Set(list, "confirmPrefab", Make<GuildConfirmPopup>().gameObject);
            list.Setup(Top.GetTGuild().TGuildMembers);
            return list;
        }

        static List<GuildMemberListItem> Rows(GuildMember list)
        {
            // listItems holds the rows in display order.
            return Field<List<GuildMemberListItem>>(list, "listItems");
        }

        [Fact]
        public void MemberList_SortsMasterFirst_ThenPositionThenJoinDate()
        {
            // The master comes first, then the sub-master, then members by join day: early on day
            // 1 before late on day 3.
            var list = Members(Member("late", 0, 3), Member("P1", 1), Member("sub", 2, 5), Member("early", 0, 1));
            Assert.Equal(new[] { "P1", "sub", "early", "late" }, Rows(list).Select(r => r.GetPublicId()));
            list.SetMemberText(4, 3);
            // The cap of 30 comes from the constructor's level 3 row.
            Assert.Equal("4 / 30", Field<Text>(list, "memberNumText").text);
        }

        // Expel asks first; cancel sends nothing. The answer's members replace the guild's, the list is rebuilt and the chat gate asked again.
        [Fact]
        public void MemberList_ExpelAfterConfirm()
        {
            server.Answer("api/Guild/Expel", new GuildExpelResponse { TGuildMembers = new List<TGuildMember> { Member("P1", 1) } });
            var list = Members(Member("P1", 1), Member("x", 0));
            var row = Rows(list)[1];
            Click(Field<UIButton>(row, "expelButton"));
            // Cancelling the exile confirmation is expected to send nothing.
            Press(GuildStringConstants.POPUP_EXILE_TITLE, false);
            EngineHost.Run(5);
            Assert.Empty(server.Requests);

            Click(Field<UIButton>(row, "expelButton"));
            Press(GuildStringConstants.POPUP_EXILE_TITLE);
            // Confirming leads to a result dialog before the lists are checked.
            Press(GuildStringConstants.POPUP_GUILD_EXPEL_TITLE);
            // The answer's members replace the guild's members on GuildTop.
            Assert.Equal(new[] { "P1" }, Top.GetTGuild().TGuildMembers.Select(m => m.TPublicInfo.PublicId));
            Assert.Equal(new[] { "P1" }, Rows(list).Select(r => r.GetPublicId()));
            // The third text of the basic data shows the new member count of 1.
            Assert.Equal("1", UnityEngine.Object.FindObjectOfType<GuildBasicData>().GetComponentsInChildren<Text>().Select(t => t.text).ElementAt(2));
            Assert.True(Until(() => server.Requests.Count == 2));
            Assert.Equal("/api/Guild/Expel {\"PublicId\":\"x\"}", Sent()[0]);
            // After an expel, the chat gate is requested again, matched without regard to case.
            Assert.StartsWith("/api/chat/gate", Sent()[1].ToLower());
        }

        [Theory]
        [InlineData(0, "appointmentButton", true, "サブマスターに任命しました。")]
        [InlineData(2, "releaseButton", false, "サブマスターを解除しました。")]
        public void MemberList_SubMasterOnOff(int position, string button, bool on, string message)
        {
            // The answer holds x's new position, which the row label shows after the change.
            var after = Member("x", on ? 2 : 0);
            server.Answer("api/Guild/UpdateSubMaster", new GuildUpdateSubMasterResponse { TGuildMembers = new List<TGuildMember> { Member("P1", 1), after } });
            var list = Members(Member("P1", 1), Member("x", position));
            Click(Field<UIButton>(Rows(list)[1], button));
            var confirm = UnityEngine.Object.FindObjectsOfType<GuildConfirmPopup>().Last();
            // Pressing exec on the newest confirm popup sends the request.
            Click(Field<UIButton>(confirm, "execButton"));
            Assert.True(Until(() => Dialogs.isShowDialog));
            Assert.Equal(message, Dialogs.CurrentDialog.messageText.text);
            Press(GuildStringConstants.POPUP_GUILD_SUBMASTER_TITLE);
            // The body carries the new sub-master flag and x's public id.
            Assert.Equal("/api/Guild/UpdateSubMaster {\"IsSubMaster\":" + (on ? "true" : "false") + ",\"PublicId\":\"x\"}", Sent()[0]);
            Assert.Equal(on ? "サブマスター" : "メンバー", Field<Text>(Rows(list)[1], "memberRank").text);
        }

        [Fact]
        public void MemberList_MasterChangeReloadsTheGuildScene()
        {
            server.Answer("api/Guild/MasterChange", "{}");
            var list = Members(Member("P1", 1), Member("x", 2));
            // Master change is offered on a sub-master's row when the viewer is master.
            Click(Field<UIButton>(Rows(list)[1], "masterChangeButton"));
            Click(Field<UIButton>(UnityEngine.Object.FindObjectsOfType<GuildConfirmPopup>().Last(), "execButton"));
            Press(GuildStringConstants.POPUP_GUILD_MASTERCHANGE_TITLE);
            Assert.Equal(new[] { "/api/Guild/MasterChange {\"PublicId\":\"x\"}" }, Sent());
            // A successful change reloads GuildScene instead of updating the list.
            Assert.True(Until(() => loaded.Contains("GuildScene")));
        }

        [Theory]
        [InlineData(0, 2 * 1440 + 300, "メンバー", "2日前")]
        [InlineData(1, 185, "マスター", "3時間前")]
        [InlineData(2, 37, "サブマスター", "40分前")]
        [InlineData(0, 25, "メンバー", "20分前")]
        [InlineData(5, 10, "エラー", "ログイン中")]
        public void MemberRow_PositionLabelAndLastLogin(int position, double minutesAgo, string label, string login)
        {
            // The row is set up with no guild on GuildTop, so only the label and login time are
            // checked.
            Top.SetTGuild(null);
            var row = Make<GuildMemberListItem>();
            row.Setup(Member("x", position, minutesAgo: minutesAgo), 0, true);
            Assert.Equal((label, login), (Field<Text>(row, "memberRank").text, Field<Text>(row, "loginTime").text));
        }

        // The viewer's and the row's positions pick the actions; appointing stops at the cap (game parameter 73 = 2 here).
        [Theory]
        [InlineData(1, 0, 1, "appointment,expel")]
        [InlineData(1, 0, 2, "expel")]
        [InlineData(1, 2, 1, "masterChange,release,expel")]
        [InlineData(2, 0, 1, "")]
        [InlineData(0, 0, 1, "")]
        public void MemberRow_ActionsByPositions(int viewer, int row, int subMasters, string shown)
        {
            Top.SetTGuild(Guild(7, Member("P1", viewer)));
            var item = Make<GuildMemberListItem>();
            item.Setup(Member("x", row), subMasters, false);
            // Buttons are found by adding "Button" to each name, and the shown ones are joined in
            // this fixed order.
            var names = new[] { "masterChange", "appointment", "release", "expel" };
            Assert.Equal(shown, string.Join(",", names.Where(n => Field<UIButton>(item, n + "Button").gameObject.activeSelf)));
        }

        // ---- another guild ----

        GuildOtherTop OtherTop(TGuild guild)
        {
            // The depth is raised only while GuildOtherTop is made and set back to 2 before Init.
            EngineHost.PlaceholderDepth = 3;
            var top = Make<GuildOtherTop>();
            EngineHost.PlaceholderDepth = 2;
            top.Init(guild, new GuildInvestmentInfo { InvestmentMStakItemInfos = new List<InvestmentMStakItemInfo> { new InvestmentMStakItemInfo { MStackItemId = 4120001, Quantity = 1500 } } });
            return top;
        }

        [Fact]
        public void OtherTop_ShowsDetails_AndCancelsAnExistingRequest()
        {
            server.Answer("api/Guild/JoinRemove", "{}");
            var guild = Guild(9, Member("a", 0, level: 10), Member("M", 1, level: 21));
            guild.IsManualApproval = true;
            // An existing request list makes the invite button cancel the request instead of
            // sending one.
            guild.TPlayerToGuildJoinRequests = new List<TPlayerToGuildJoinRequest>();
            var top = OtherTop(guild);
            int events = 0;
            top.inviteEvent = () => events++;
            var menu = Field<GuildDetailOtherMenu>(top, "guildDetailOtherMenu");
            // The manual approval mark shows because IsManualApproval is set.
            Assert.Equal(("nM", "4日", "15", "共闘優先", true), (Field<Text>(menu, "guildMasterNameText").text, Field<Text>(menu, "formationDateText").text,
                Field<Text>(menu, "guildRankText").text, Field<Text>(menu, "styleText").text, Field<GameObject>(menu, "approval").activeSelf));
            var invite = Field<UIButtonSwitch>(top, "inviteButton");
            Assert.True(invite.gameObject.activeSelf);

            Click(invite);
            // The first dialog confirms the removal and the second reports it.
            Press(GuildStringConstants.POPUP_GUILD_JOIN_REMOVE_TITLE);
            Press(GuildStringConstants.POPUP_GUILD_JOIN_REMOVE_TITLE);
            Assert.Equal(new[] { "/api/Guild/JoinRemove {\"TGuildId\":9}" }, Sent());
            // inviteEvent fires once after the removal.
            Assert.Equal(1, events);
            // The button sends a request again.
            Click(invite);
            // With the request gone, the button asks to send a request again; cancelling leaves
            // the request log at the one removal.
            Press(GuildStringConstants.POPUP_INVITE_TITLE, false);
        }

        [Fact]
        public void OtherTop_JoinRequestTurnsTheButtonToCancel_HiddenForAMember()
        {
            server.Answer("api/Guild/JoinAdd", "{}");
            var guild = Guild(9, Member("M", 1));
            // No request list is set, so the first press sends a join request.
            guild.IsManualApproval = true;
            var top = OtherTop(guild);
            int events = 0;
            top.inviteEvent = () => events++;
            Click(Field<UIButtonSwitch>(top, "inviteButton"));
            Press(GuildStringConstants.POPUP_INVITE_TITLE);
            Press(GuildStringConstants.POPUP_GUILD_JOIN_REQUEST_TITLE);
            Assert.Equal(new[] { "/api/Guild/JoinAdd {\"TGuildId\":9,\"Comment\":\"\"}" }, Sent());
            Assert.Equal(1, events);
            // Sending a request does not change scenes.
            Assert.Empty(loaded);
            Click(Field<UIButtonSwitch>(top, "inviteButton"));
            // After the request the same button offers to remove it; cancelling sends nothing.
            Press(GuildStringConstants.POPUP_GUILD_JOIN_REMOVE_TITLE, false);

            // Once the viewer belongs to a guild, a fresh other-guild view hides the invite
            // button.
            Top.SetTGuild(Guild(7, Member("P1", 1)));
            Assert.False(Field<UIButtonSwitch>(OtherTop(guild), "inviteButton").gameObject.activeSelf);
        }

        // ---- display helpers ----

        [Fact]
        public void CoinGroup_ShowsOnlyRedCoins_NeedFlooredAtZero_PersonalCoinsLessInvestments()
        {
            var coins = Make<GuildCoinGroup>();
            var text = Field<Text>(coins, "redCoinText");
            // Only item 4120001 counts, so 1234 shows as "1,234" and the 9 of the other item is
            // ignored.
            coins.SetGuildCoinsData(new List<InvestmentMStakItemInfo> { new InvestmentMStakItemInfo { MStackItemId = 4120001, Quantity = 1234 }, new InvestmentMStakItemInfo { MStackItemId = 4120002, Quantity = 9 } });
            Assert.Equal("1,234", text.text);
            // A null list shows "0".
            coins.SetGuildCoinsData((List<TGuildMemberInvestment>)null);
            Assert.Equal("0", text.text);
            var invested = new List<InvestmentMStakItemInfo> { new InvestmentMStakItemInfo { MStackItemId = 4120001, Quantity = 1200 } };
            // The need is the requested quantity minus the invested one: 1000 - 1200 is floored to
            // "0", and 5000 - 1200 shows "3800", without a group separator.
            coins.SetLevelUpNeedCoins(new List<MGuildLvUpRequestItems> { new MGuildLvUpRequestItems { MStackItemId = 4120001, Quantity = 1000 } }, invested);
            Assert.Equal("0", text.text);
            coins.SetLevelUpNeedCoins(new List<MGuildLvUpRequestItems> { new MGuildLvUpRequestItems { MStackItemId = 4120001, Quantity = 5000 } }, invested);
            Assert.Equal("3800", text.text);

            ApiUser.Instance.UpdateTStackItems(new List<TStackItem> { new TStackItem { MStackItemId = 4120001, Quantity = 2000 } });
            // The player's coins are the stack of 2000 less the 1200 invested, so 800 shows, is
            // returned, and also becomes the stack item's quantity.
            coins.SetParsonalGuildCoin(invested);
            Assert.Equal(("800", 800, 800), (text.text, coins.GetGuildCoinNum(), ApiUser.Instance.GetTStackItems()[0].Quantity.Value));
        }

        [Fact]
        public void CameraDrag_SwapsAxes_DecaysAndClampsTheYawAndPitch()
        {
            var drag = Make<GuildCameraDrag>();
            var cam = Field<Camera>(drag, "dragCamera");
            // One step applies the default field of view.
            EngineHost.Step();
            Assert.Equal(Field<float>(drag, "defaultScale"), cam.fieldOfView);
            drag.OnBeginDrag(null);
            // A horizontal drag of -300 turns the yaw, with the axes swapped, to 3 degrees after
            // one step.
            drag.OnDrag(new PointerEventData(null) { delta = new Vector2(-300, 0) });
            EngineHost.Step();
            Assert.Equal(3f, cam.transform.localEulerAngles.y, 3);
            // The turning goes on after the drag and slows to zero velocity, leaving the yaw at
            // -1.52 + 15, which is 13.48.
            EngineHost.Run(40);
            Assert.Equal(-1.52f + 15f, cam.transform.localEulerAngles.y, 3);
            Assert.Equal(Vector2.zero, Field<Vector2>(drag, "velocity"));
            // A vertical drag pitches, within 15 degrees of the default pitch.
            drag.OnDrag(new PointerEventData(null) { delta = new Vector2(0, 3000) });
            EngineHost.Run(40);
            // The large vertical drag is clamped at 20 + 15, which is 35 degrees.
            Assert.Equal(20f + 15f, cam.transform.localEulerAngles.x, 3);
        }

        [Theory]
        [InlineData(0, "")]
        [InlineData(1, "未設定")]
        [InlineData(10, "夜中心")]
        [InlineData(11, "")]
        public void StyleText_OneBased(int style, string text)
        {
            // Styles run from 1, as 未設定 and 夜中心 show for 1 and 10; 0 and 11 give an empty string.
            Assert.Equal(text, GuildStringConstants.GetGuildStyleText(style));
        }
    }
}
