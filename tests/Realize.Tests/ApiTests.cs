/*
 * Exercises the Realize.Net Api wrappers through ApiClient against a local TestServer. It checks
 * both what reached the server (verb, path with query, JSON body, headers) and what the typed
 * response or error holds. Each test gets a reset engine and a server it starts itself, which lets
 * the first test make a call before the server is up. Done pumps engine frames until a call
 * finishes, since answers arrive on another thread, and Arrived reads recorded requests by arrival
 * index. The last tests cover fake answers that never reach the server, model printing and
 * Pack/Unpack.
 */
using System.Threading;
using Realize.Net.Api;
using Realize.Net.Model;
using Realize.Net.Protocol;

namespace Realize.Tests
{
    /// <summary>The Api wrappers through ApiClient and the game server stand-in.</summary>
    [Collection("Engine")]
    public class ApiTests : IDisposable
    {
        /// <summary>
        /// xUnit builds a new instance per test, so each test has its own server and Requests holds
        /// only that test's calls, indexed from 0.
        /// </summary>
        readonly TestServer server;

        public ApiTests()
        {
            // Runs before the server is built, so each test starts from a reset engine.
            EngineHost.Reset();
            server = new TestServer(false);
        }

        public void Dispose() { server.Dispose(); }

        // Frames run (the HTTP answer comes on another thread) until the call is finished.
        static T Done<T>(T api) where T : ApiRequest
        {
            // Sleeping 1 ms per frame gives the HTTP thread time to deliver. If IsDone is not
            // reached within the 5000 limit, the assert fails the test instead of hanging. The
            // request is returned so a call can read .response directly.
            Assert.True(EngineHost.RunUntil(() => { Thread.Sleep(1); return api.IsDone; }, 5000));
            return api;
        }

        (string, string, string) Arrived(int i = 0)
        {
            // Path and Query are joined as received, so a query shows as ?publicId=P%201, and Body
            // is empty for calls without one.
            var r = server.Requests[i];
            return (r.Verb, r.Path + r.Query, r.Body);
        }

        [Fact]
        public void A_connection_error_is_retried_by_the_harness_until_the_server_is_up()
        {
            new GameObject("api test").AddComponent<TEST._API_TEST>();
            EngineHost.Step();
            var errors = new List<(ApiRequest, bool, bool)>();
            // Each error is stored with its two flags as they were when raised, because the same
            // request later succeeds and its flags change.
            ApiClient.Instance.connectionError.AddListener(r => errors.Add((r, r.IsConnectionError, r.IsError)));

            // The server is not started yet, so this login can only fail to connect, and the
            // listener must see this very request with both flags true.
            var api = UserApi.UserLogin(new UserLoginRequest { AdvertisingId = "ad", IsTrackingEnabled = false });
            Assert.True(EngineHost.RunUntil(() => { Thread.Sleep(1); return errors.Count > 0; }, 5000));
            Assert.Equal((api, true, true), errors[0]);

            // The answer is registered before Start, then the wait is on the original api object.
            // That wait can only end without error if the request is sent again once the server is
            // up. The first request the server saw must be that full login, with false written out
            // in the body.
            server.Answer("/api/User/Login", "{}");
            server.Start();
            Assert.True(EngineHost.RunUntil(() => { Thread.Sleep(1); return api.IsDone && !api.IsError; }, 5000));
            Assert.Equal(("POST", "/api/User/Login", "{\"AdvertisingId\":\"ad\",\"IsTrackingEnabled\":false}"), Arrived());
            Assert.NotNull(api.response);
        }

        [Fact]
        public void An_error_answer_gives_its_ErrorCode_and_raises_serverError()
        {
            server.Start();
            new GameObject("api test").AddComponent<TEST._API_TEST>();
            EngineHost.Step();
            var errors = new List<ApiRequest>();
            ApiClient.Instance.serverError.AddListener(errors.Add);
            bool connection = false;
            ApiClient.Instance.connectionError.AddListener(r => connection = true);
            // An answer carrying ErrorCode is an error even though it arrived. IsError is set,
            // IsConnectionError and connectionError are not, serverError fires once with the path,
            // and response stays null.
            server.Answer("/api/User/Login", "{\"ErrorCode\":\"UA00001\"}");

            var api = Done(UserApi.UserLogin(new UserLoginRequest()));

            Assert.True(api.IsError);
            Assert.False(api.IsConnectionError || connection);
            Assert.Equal("UA00001", api.error.ErrorCode);
            Assert.Equal("/api/User/Login", Assert.Single(errors).path);
            Assert.Null(api.response);
        }

        [Fact]
        public void Account_calls_post_their_body_and_carry_the_token_they_got()
        {
            server.Start();
            server.Answer("/api/User/CreateToken", "{\"Token\":\"t-1\"}");
            // The Photon path is spelled /Api while the User paths use /api; each answer is
            // registered under the spelling its wrapper sends.
            server.Answer("/Api/Photon/Configs", "{\"BattleCharacters\":[{\"Id\":7,\"CharacterType\":1,\"MaxLevel\":50}]}");

            // The body check expects GetDeviceType to give 2 here.
            var token = Done(UserApi.UserCreateToken(new UserCreateTokenRequest { UUID = "u-1", Device = (int)ApiClient.GetDeviceType() }));
            // Setting the token between the calls is what puts Bearer t-1 in the second request's
            // Authorization header.
            ApiClient.Instance.SetToken(token.response.Token);
            var configs = Done(PhotonApi.PhotonConfigs(new PhotonConfigsRequest { NeedBattleCharacter = true }));

            Assert.Equal(("POST", "/api/User/CreateToken", "{\"UUID\":\"u-1\",\"Device\":2}"), Arrived(0));
            Assert.Equal(("POST", "/Api/Photon/Configs", "{\"NeedBattleCharacter\":true}"), Arrived(1));
            Assert.Equal("Bearer t-1", server.Requests[1].Headers["Authorization"]);
            var chara = Assert.Single(configs.response.BattleCharacters);
            // CharacterType 1 is expected to read as isMonster true.
            Assert.Equal((7, 50, true), (chara.Id, chara.MaxLevel, chara.isMonster));
        }

        [Fact] // The player's typed name and comment reach the server
        public void Name_and_comment_changes_send_what_the_player_typed()
        {
            server.Start();
            Done(UserApi.UserChangeUserName(new UserChangeUserNameRequest { Name = "Ann" }));
            Done(UserApi.UserChangeUserNameAndComment(new UserChangeUserNameAndCommentRequest { Name = "Ann", Comment = "hi" }));

            Assert.Equal(("POST", "/api/User/ChangeUserName", "{\"Name\":\"Ann\"}"), Arrived(0));
            Assert.Equal(("POST", "/api/User/ChangeUserNameAndComment", "{\"Name\":\"Ann\",\"Comment\":\"hi\"}"), Arrived(1));
        }

        [Fact]
        public void GvE_parties_answer_with_arena_teams_and_their_members()
        {
            server.Start();
            // Each member nests a hero object; the request with no fields set is sent as {}.
            server.Answer("/Api/GvE/Parties", "{\"FriendTeams\":[{\"RoomNumber\":\"R1\",\"Members\":[{\"Name\":\"A\",\"TArenaTeamMemberHero\":{\"MHeroId\":3,\"Level\":12}}]}]}");

            var api = Done(GvEApi.GvEParties(new GvEPartyRequest()));

            Assert.Equal(("POST", "/Api/GvE/Parties", "{}"), Arrived());
            var team = Assert.Single(api.response.FriendTeams);
            var member = Assert.Single(team.Members);
            Assert.Equal(("R1", "A", 3, 12), (team.RoomNumber, member.Name, member.TArenaTeamMemberHero.MHeroId, member.TArenaTeamMemberHero.Level));
        }

        [Fact]
        public void Guild_expel_sends_the_public_id_and_reads_the_members_left()
        {
            server.Start();
            // JoinDate is sent without an offset and must parse to exactly that DateTime.
            server.Answer("/api/Guild/Expel", "{\"TGuildMembers\":[{\"TGuildId\":9,\"GuildPositionType\":2,\"JoinDate\":\"2026-03-04T05:06:07\",\"TPublicInfo\":{\"PublicId\":\"P1\",\"Name\":\"Ann\"}}]}");

            var api = Done(GuildApi.GuildExpel(new GuildExpelRequest { PublicId = "P2" }));

            Assert.Equal(("POST", "/api/Guild/Expel", "{\"PublicId\":\"P2\"}"), Arrived());
            var m = Assert.Single(api.response.TGuildMembers);
            Assert.Equal((9, 2, new DateTime(2026, 3, 4, 5, 6, 7), "Ann"), (m.TGuildId, m.GuildPositionType, m.JoinDate, m.TPublicInfo.Name));
        }

        [Fact]
        public void MyRoom_sends_the_device_token_and_reads_the_home_data()
        {
            server.Start();
            server.Answer("/api/MyRoom", "{\"TUser\":{\"UserCreateDate\":\"2026-01-02T00:00:00\"},\"TPublicInfo\":{\"PublicId\":\"P1\",\"TPublicArenaInfo\":{\"MHeroId\":4}},\"ManaJewel\":30}");

            var api = Done(MyRoomApi.MyRoomIndex(new MyRoomIndexRequest { DeviceTokenType = 3, DeviceToken = "d" }));

            Assert.Equal(("POST", "/api/MyRoom", "{\"DeviceTokenType\":3,\"DeviceToken\":\"d\"}"), Arrived());
            var r = api.response;
            Assert.Equal((new DateTime(2026, 1, 2), "P1", 4, 30), (r.TUser.UserCreateDate, r.TPublicInfo.PublicId, r.TPublicInfo.TPublicArenaInfo.MHeroId, r.ManaJewel));
        }

        [Fact]
        public void Treasure_hunt_team_organization_sends_the_heroes_and_reads_the_team()
        {
            server.Start();
            server.Answer("/api/TreasureHunt/TeamOrganization", "{\"TTreasureHuntTeam\":{\"Id\":1,\"TeamNo\":2,\"TTreasureHuntTeamHeros\":[{\"THeroId\":5},{\"THeroId\":6}]}}");

            // THeroIds, a List<int?>, must go out as a plain array [5,6].
            var api = Done(TreasureHuntApi.TreasureHuntTeamOrganization(new TreasureHuntTeamOrganizationRequest { TeamNo = 2, THeroIds = new List<int?> { 5, 6 } }));

            Assert.Equal(("POST", "/api/TreasureHunt/TeamOrganization", "{\"TeamNo\":2,\"THeroIds\":[5,6]}"), Arrived());
            var team = api.response.TTreasureHuntTeam;
            Assert.Equal(2, team.TeamNo);
            Assert.Equal(new int?[] { 5, 6 }, team.TTreasureHuntTeamHeros.Select(h => h.THeroId));
        }

        [Fact]
        public void Debug_time_calls_use_GET_with_the_query_and_DELETE_without_a_body()
        {
            server.Start();
            server.Answer("/Api/Debug/PersonalServerTime", "{\"ServerDateTime\":\"2026-05-06T07:08:09\"}");
            server.Answer("/Api/Debug/DeleteServerTime", "{}");

            // The space in P 1 must arrive encoded as %20. A null publicId must leave the query
            // off entirely rather than send an empty one.
            var time = Done(DebugApi.DebugPersonalServerTime("P 1"));
            var all = Done(DebugApi.DebugPersonalServerTime(null));
            var clear = Done(DebugApi.DebugClearServerTime());

            Assert.Equal(("GET", "/Api/Debug/PersonalServerTime?publicId=P%201", ""), Arrived(0));
            Assert.Equal(("GET", "/Api/Debug/PersonalServerTime", ""), Arrived(1));
            Assert.Equal(("DELETE", "/Api/Debug/DeleteServerTime", ""), Arrived(2));
            Assert.Equal(new DateTime(2026, 5, 6, 7, 8, 9), time.response.ServerDateTime);
            Assert.False(all.IsError || clear.IsError);
        }

        [Fact] // FakeResponse answers the login chain from the client's own files, without the server
        public void FakeResponse_answers_the_login_chain_from_the_shipped_files()
        {
            server.Start();
            // Five settings switch to Connection.FakeResponse, so these calls are answered
            // locally; the server runs, yet Requests must stay empty.
            ApiClient.Settings.SecurityKeyGet = ApiClient.Settings.UserCreateToken = ApiClient.Settings.UserEntry
                = ApiClient.Settings.UserLogin = ApiClient.Settings.MyRoomIndex = Connection.FakeResponse;
            try
            {
                var key = Done(SecurityKeyApi.SecurityKeyGet(new SecuritKeyGetRequest()));
                var token = Done(UserApi.UserCreateToken(new UserCreateTokenRequest { UUID = "u" }));
                var entry = Done(UserApi.UserEntry(new UserEntryRequest { UUID = "u", Name = "n" }));
                var login = Done(UserApi.UserLogin(new UserLoginRequest()));
                var home = Done(MyRoomApi.MyRoomIndex(new MyRoomIndexRequest()));

                Assert.Equal(("fake-public-key", "fake-token"), (key.response.PublicKey, token.response.Token));
                Assert.False(entry.IsError || login.IsError || home.IsError);
                Assert.Equal("P0000001", home.response.TPublicInfo.PublicId);
                Assert.Empty(server.Requests);
            }
            finally
            {
                // The settings are static, so finally restores all five to Connection.Server even
                // after a failed assert; otherwise later tests would get fake answers.
                ApiClient.Settings.SecurityKeyGet = ApiClient.Settings.UserCreateToken = ApiClient.Settings.UserEntry
                    = ApiClient.Settings.UserLogin = ApiClient.Settings.MyRoomIndex = Connection.Server;
            }
        }

        [Fact]
        public void Models_print_their_fields_a_nested_model_as_its_own_block()
        {
            var request = new UserCreateTokenRequest { UUID = "u-1", Device = 2 };
            var response = new MyRoomIndexResponse { TUser = new TUser(), LoginBonusRewards = new List<LoginBonusReward>() };

            // A model prints as class Name {, then one line per field made of two spaces, name,
            // colon, space and value, then } and a newline.
            Assert.Equal("class UserCreateTokenRequest {\n  UUID: u-1\n  Device: 2\n}\n", request.ToString());
            string text = response.ToString();
            // A nested model prints its own block after the field name, and a blank line follows.
            // A null field leaves nothing after the colon, and a list prints the default List<T>
            // type name.
            Assert.StartsWith("class MyRoomIndexResponse {\n  TUser: class TUser {\n", text);
            Assert.Contains("\n}\n\n  TPublicInfo: \n  ManaJewel: \n", text);
            Assert.Contains("\n  LoginBonusRewards: System.Collections.Generic.List`1[Realize.Net.Model.LoginBonusReward]\n", text);
        }

        [Fact] // Every model that prints itself names each field it holds
        public void Every_model_prints_each_of_its_fields()
        {
            // Takes each concrete type in RequestModel's namespace that has a parameterless
            // constructor and declares its own ToString. For each public instance field, it checks
            // that a fresh default instance's text has a line of two spaces, the field name and a
            // colon.
            var silent = typeof(RequestModel).Assembly.GetTypes()
                .Where(t => t.Namespace == typeof(RequestModel).Namespace && !t.IsAbstract && t.GetConstructor(Type.EmptyTypes) != null
                    && t.GetMethod("ToString").DeclaringType == t)
                .SelectMany(t => t.GetFields().Where(f => !f.IsStatic && !Activator.CreateInstance(t).ToString().Contains("\n  " + f.Name + ": "))
                    .Select(f => t.Name + "." + f.Name))
                .ToList();
            // The failure message lists every unprinted field as Type.Field.
            Assert.True(silent.Count == 0, string.Join(", ", silent));
        }

        [Fact] // the arena's loading progress event payload
        public void SendProgress_survives_packing()
        {
            // 0.25 is exact in binary, so the round-tripped float is compared without tolerance.
            var p = Register.Unpack<SendProgress>(Register.Pack(new SendProgress { id = 3, progress = 0.25f }));
            Assert.Equal((3, 0.25f), (p.id, p.progress));
        }
    }
}
