/*
 * Runs the gacha top scene end to end against a temporary master database and JSON answer files,
 * then drives its parts by hand. The constructor points the API client's answer folder, server URL
 * and gacha endpoints at a per-test temp folder, registers the scene builders and fills the master
 * tables. Dispose puts those statics back, clears the asset bundle settings the single-draw test
 * sets, and deletes the folder. Scene tests call User, write answers with Write or Info, open the
 * scene with Open, then click buttons reached through Field, polling with Until and stepping
 * frames with EngineHost. The later tests build the capture, get-scene and timeline pieces
 * directly, and the Engine collection keeps these tests from running in parallel.
 */
using Assets.API.User;
using Assets.Game.Common;
using Assets.Game.Gacha.Top;
using Assets.Game.Shop;
using Assets.Game.Tutorial;
using Assets.UI.Button;
using Assets.UI.Dialog;
using Assets.UI.MoveScene;
using Realize.Net.Api;
using Realize.Net.Master;
using Realize.Net.Model;
using Realize.Start;
using UnityEngine.SceneManagement;
using static Realize.Tests.TestDb;
using static Realize.Tests.TestSupport;

namespace Realize.Tests
{
    /// <summary>The gacha scene from its builder, master rows in a temp DB, answers from FakeResponse files.</summary>
    [Collection("Engine")]
    public class GachaTests : IDisposable
    {
        /// <summary>
        /// xUnit creates a new instance for each test, so each test gets its own folder, which
        /// Dispose deletes.
        /// </summary>
        readonly string dir = Path.Combine(Path.GetTempPath(), "gacha-tests-" + Guid.NewGuid().ToString("N"));
        /// <summary>
        /// Field initializers run before the constructor body, so these hold the values from before
        /// this test changed them, ready for Dispose to restore.
        /// </summary>
        readonly string savedFolder = ApiClient.FakeResponseFolder, savedUrl = ApiClient.ServerUrl, savedData = EngineHost.DataPath;

        public GachaTests()
        {
            // The host is reset before any scene is registered and reset again at the end of
            // Dispose.
            EngineHost.Reset();
            ApiClient.FakeResponseFolder = dir;
            ApiClient.ServerUrl = "http://127.0.0.1:9";  // nothing listens: Connection.Server gives a connection error
            // All three gacha endpoints read from the answer files. A test switches one of them
            // back to Connection.Server to get a connection error.
            SetConnection(Connection.FakeResponse);
            EngineHost.RegisterScene("GachaTopScene", GachaScene.Build);
            // The title scene is registered so that the error paths that go to the title have a
            // scene to load, as the cancel case checks.
            EngineHost.RegisterScene(ErrorSettings.GO_TO_TITLE_SCENE, () => new GameObject("Title"));
            Directory.CreateDirectory(dir);
            // The master tables below are written to master.db inside this test's folder.
            var sql = MasterDb(Path.Combine(dir, "master.db"));
            // Emission type 1 is the hero tab and 2 the weapon tab. Group 4's end date is past, so
            // it drops out of the catalogue. Group 1 picks up reward group 100, and group 6 has
            // GachaType 2 and holds the step rows.
            Table(sql,
                Group(1, 1, 1, 100), Group(2, 2, 1), Group(3, 3, 1), Group(4, 1, 1, end: "2000-01-01"),
                Group(5, 1, 1), Group(6, 1, 2), Group(7, 1, 1));
            // In each group, the IsFixedTurn row is the ten-draw (12 in group 1, whose ExecCount
            // the ten-draw test checks) and the other row is the single draw. Gacha 31 costs 5 of
            // stack item 9, 51 is open for 24 hours from account creation, 61 and 62 are steps 1
            // and 2, and 71 draws from box group 50.
            Table(sql,
                new MGachas { Id = 11, MGachaGroupId = 1, Price = 10, FixedTurn = 1 },
                new MGachas { Id = 12, MGachaGroupId = 1, Price = 100, FixedTurn = 9, FixedBorderCount = 1, IsFixedTurn = true },
                new MGachas { Id = 21, MGachaGroupId = 2, Price = 10, FixedTurn = 1 },
                new MGachas { Id = 22, MGachaGroupId = 2, Price = 100, FixedTurn = 10, IsFixedTurn = true },
                new MGachas { Id = 31, MGachaGroupId = 3, Price = 10, FixedTurn = 1, GachaUsedItemType = 2, UseMStackItemId = 9, UseStackItemQuantity = 5 },
                new MGachas { Id = 41, MGachaGroupId = 4, Price = 10, FixedTurn = 1 },
                new MGachas { Id = 51, MGachaGroupId = 5, Price = 50, FixedTurn = 10, IsFixedTurn = true, PurchasabilityTimeFromAGameStart = 24, ExecutableNum = 1 },
                new MGachas { Id = 61, MGachaGroupId = 6, Price = 10, FixedTurn = 1, Step = 1 },
                new MGachas { Id = 62, MGachaGroupId = 6, Price = 20, FixedTurn = 3, Step = 2 },
                new MGachas { Id = 71, MGachaGroupId = 7, Price = 10, FixedTurn = 1, MGachaBoxRewardGroupId = 50 });
            // Two rewards in box group 50, so the box counts out of 2.
            Table(sql, new MGachaBoxRewards { Id = 501, MGachaBoxRewardGroupId = 50, Title = "a" }, new MGachaBoxRewards { Id = 502, MGachaBoxRewardGroupId = 50, Title = "b" });
            // Reward group 100's only row is item type 1, id 1, which the setup test reads back as
            // the pickup Hero1.
            Table(sql, new MGachaRewards { Id = 1001, MGachaRewardGroupId = 100, ItemType = 1, ItemId = 1 });
            // Rarities 5, 3 and 5 give the single-draw slots their normal and gold tiers. Only
            // Hero3 has a model, and the single-draw test loads it.
            Table(sql, new MHeroes { Id = 1, Name = "Hero1", MRareId = 5, MRoleId = 1, MStyleId = 1 }, new MHeroes { Id = 2, Name = "Hero2", MRareId = 3 },
                new MHeroes { Id = 3, Name = "Hero3", MRareId = 5, ModelName = "ply0003_mdl" });
            // Only item 3 has an icon, so in the single draw Hero3 gets a sprite and Hero2 none.
            Table(sql, new MItems { Id = 3, ItemType = 1, IconName = "hero3" });
            Table(sql, new MWeapons { Id = 1, Name = "Sword", MRareId = 4 });
            Table(sql, new MAccessories { Id = 1, Name = "Ring", MRareId = 6 });
            // Stack item 9 pays for gacha 31, and stack item 8 is the one the ten-draw answer sets
            // to quantity 3.
            Table(sql, new MStackItems { Id = 8, StackItemType = 5 }, new MStackItems { Id = 9, StackItemType = 2 });
            // These three tables are created with no rows.
            Table<MGachaPickups>(sql);
            Table<MElements>(sql);
            Table<MWeaponActiveSkills>(sql);
            // Skill 11 is the id named in the pickup test's battle data, and that data fills the
            // {damage} in its description.
            Table(sql, new MHeroActiveSkills { Id = 11, Name = "Slash", Description = "Deals {damage} damage", IconName = "slash" });
            // The default answer has no draw states and no box states yet.
            Info("[]", "[]");
        }

        public void Dispose()
        {
            // The endpoints go back to Connection.Server. The other statics then get their saved
            // values, and the folder is removed with its subfolders last.
            SetConnection(Connection.Server);
            // Setting the variable to null removes it for the process.
            Environment.SetEnvironmentVariable(MasterData.DbSetting, null);
            ApiClient.FakeResponseFolder = savedFolder;
            ApiClient.ServerUrl = savedUrl;
            EngineHost.DataPath = savedData;
            // The single-draw test points the bundle loader at this folder and fills its cache, so
            // both are cleared here.
            AssetBundles.ABLoader.bundleBaseURL = null;
            AssetBundles.ABLoaderCache.instance.ForgetAll();
            EngineHost.Reset();
            Directory.Delete(dir, true);
        }

        #region helpers
        class Host : MonoBehaviour { }

        /// <summary>
        /// The chained assignment gives all three endpoints the same connection.
        /// </summary>
        static void SetConnection(Connection c)
        {
            ApiClient.Settings.GachaInfo = ApiClient.Settings.GachaExec = ApiClient.Settings.GachaTutorialFixing = c;
        }

        /// <summary>
        /// Sort equals the id, so the expected catalogue order 1, 2, 3, 5, 6, 7 is also sort order.
        /// </summary>
        static MGachaGroups Group(int id, int emission, int type, int pickup = 0, string end = null)
        {
            return new MGachaGroups { Id = id, Name = "g" + id, EmissionsItemType = emission, GachaType = type, PickUpMGachaRewardGroupId = pickup, Sort = id, EndDate = end };
        }

        /// <summary>
        /// The path is taken relative to the test folder with .json appended. With
        /// FakeResponseFolder set to that folder, "api/Gacha/Info" becomes api/Gacha/Info.json
        /// inside it.
        /// </summary>
        void Write(string path, string json)
        {
            string file = Path.Combine(dir, path + ".json");
            Directory.CreateDirectory(Path.GetDirectoryName(file));
            File.WriteAllText(file, json);
        }

        /// <summary>
        /// States and box states are spliced in as JSON array text. The setup test expects the null
        /// PaidManaJewelQuantity to read as 0.
        /// </summary>
        void Info(string states, string boxStates)
        {
            Write("api/Gacha/Info", "{\"TUserGachaStates\":" + states + ",\"TUserGachaBoxStates\":" + boxStates + ",\"PaidManaJewelQuantity\":null}");
        }

        /// <summary>
        /// UserCreateDate lies hoursOld before the server clock. At 1 hour, 23 of group 5's 24
        /// hours remain, and at 25 hours the window has passed.
        /// </summary>
        static ApiUser User(double hoursOld = 1, int jewels = 1000)
        {
            var user = ApiUser.Instance;
            user.SetMyHomeResponse(new MyRoomIndexResponse { TUser = new TUser { UserCreateDate = ApiClient.ServerTime.AddHours(-hoursOld) }, ManaJewel = jewels });
            return user;
        }

        /// <summary>Opens the gacha scene and waits for its setup (GachaCtrl.GachaInit).</summary>
        static GachaDatas Open()
        {
            // The scene comes from GachaScene.Build as registered in the constructor. The wait
            // needs the scene change finished, the Info answer accepted and a current group
            // chosen, and one more Step then runs a frame past that point.
            SceneManager.LoadScene("GachaTopScene");
            Assert.True(Until(() => ChangeNextScene.Instance.IsSetupEnd && GachaDatas.Instance.apiSuccess && GachaDatas.Instance.NowGachaGroup != null));
            EngineHost.Step();
            return GachaDatas.Instance;
        }

        /// <summary>
        /// The ten-draw test uses reward types 1, 4 and 3, and expects type 3's rows to stay out of
        /// the results.
        /// </summary>
        static string Reward(int type, string body, int newId = 1)
        {
            return "{\"GachaRewardType\":" + type + ",\"Reward\":" + Distribute(body, newId) + "}";
        }

        static string Distribute(string body, int newId = 1)
        {
            // Every list starts empty, with 5 in-game money and NewItemIds holding newId. The body
            // comes after these defaults, so a key such as Heroes appears twice, and the ten-draw
            // rows show that the later value is the one read.
            return "{\"Heroes\":[],\"Weapons\":[],\"Accessories\":[],\"StackItems\":[],\"InBoxHeroes\":[],\"InBoxWeapons\":[],\"InBoxAccessories\":[],\"InGameMoney\":5,\"NewItemIds\":[" + newId + "]," + body + "}";
        }
        #endregion

        // The scene's setup fetches the info and builds the catalogue from the open groups, on the hero tab.
        [Fact]
        public void GachaScene_Setup_BuildsCatalogue()
        {
            User();
            var datas = Open();
            // Group 4, past its end date, is missing, and its gacha 41 is checked on the next
            // line.
            Assert.Equal(new[] { 1, 2, 3, 5, 6, 7 }, datas.gachaGroupList.Select(g => g.Id));
            Assert.DoesNotContain(datas.gachaList, m => m.Id == 41);
            Assert.Equal(1, datas.NowGachaGroup.Id);
            Assert.True(datas.isNormalGacha);
            Assert.Equal(0, datas.paidManaJewelQuantity);
            // The pickup comes from group 1's reward group 100, item 1.
            Assert.Equal("Hero1", datas.NowPickUpItem().name);
        }

        // Pruning: limited groups once the account is older than the window, step-up groups once every step is
        // drawn, box groups once every reward is out.
        [Theory]
        [InlineData(false)]
        [InlineData(true)]
        public void Catalogue_PrunesLimitedStepUpAndBoxGroups(bool spent)
        {
            // At 25 hours old the account is past group 5's 24-hour window.
            User(spent ? 25 : 1);
            // In the spent case both steps 61 and 62 are drawn and both box rewards 501 and 502
            // are out. Otherwise one step and one reward are used.
            if (spent) Info("[{\"MGachaId\":61,\"ExecCount\":1},{\"MGachaId\":62,\"ExecCount\":1}]", "[{\"MGachaId\":71,\"MGachaBoxRewardId\":501},{\"MGachaId\":71,\"MGachaBoxRewardId\":502}]");
            else Info("[{\"MGachaId\":61,\"ExecCount\":1}]", "[{\"MGachaId\":71,\"MGachaBoxRewardId\":501}]");
            var datas = Open();
            // Spending prunes the limited, step-up and box groups 5, 6 and 7, and groups 1 to 3
            // stay.
            Assert.Equal(spent ? new[] { 1, 2, 3 } : new[] { 1, 2, 3, 5, 6, 7 }, datas.gachaGroupList.Select(g => g.Id));
            if (spent) return;
            datas.ChangeGachaByGroupId(6);
            // With step 61 drawn once, the current step is 62, the last of 2.
            Assert.Equal(62, datas.NowStepupGacha().Id);
            Assert.Equal(2, datas.NowStepupGachaMaxStep());
            datas.ChangeGachaByGroupId(7);
            Assert.True(datas.isBoxGacha);
            // After one more box draw, the count of rewards out reaches the box's total of 2.
            datas.GachaBoxPlayCountAdd();
            Assert.Equal(2, datas.GetBoxGachaGetNum());
            Assert.Equal(2, datas.GetBoxGachaTotalNum());
            datas.ChangeGachaByGroupId(5);
            Assert.True(datas.isLimitedGacha);
            // Gacha 51 allows one execution and has no state yet, so its limit is not reached.
            Assert.False(datas.isPlayLimitOver(51));
        }

        // The default tab is read once, then cleared; 0 or an undefined value opens the hero tab.
        [Theory]
        [InlineData(2, 2)]
        [InlineData(7, 1)]
        public void DefaultTab_IsReadOnceThenCleared(int given, int opened)
        {
            // 7 names no tab, so the hero tab 1 opens. In both cases the value is reset to 0 once
            // the scene has read it.
            User().gachaTypeDefault = given;
            var datas = Open();
            Assert.Equal(opened, datas.nowGachaEmissionType);
            Assert.Equal(0, ApiUser.Instance.gachaTypeDefault);
        }

        // A connection error opens dialog 24; its retry asks again, its cancel goes to the title without success.
        [Theory]
        [InlineData(true)]
        [InlineData(false)]
        public void Info_ConnectionError_RetriesOrCancels(bool retry)
        {
            User();
            // Only Info is sent to the server where nothing listens, so setup fails and opens the
            // dialog.
            ApiClient.Settings.GachaInfo = Connection.Server;
            SceneManager.LoadScene("GachaTopScene");
            Assert.True(Until(() => DialogControler.Instance.isShowDialog));
            var dialog = DialogControler.Instance.CurrentDialog;
            Assert.Equal(24, dialog.Id);
            // Info is switched back before the click, so a retry reads the answer file and
            // succeeds.
            ApiClient.Settings.GachaInfo = Connection.FakeResponse;
            Click(retry ? dialog.okButton : dialog.cancelButton);
            if (retry)
            {
                Assert.True(Until(() => GachaDatas.Instance.apiSuccess && ChangeNextScene.Instance.IsSetupEnd));
                Assert.Equal(1, GachaDatas.Instance.NowGachaGroup.Id);
            }
            else
            {
                Assert.True(Until(() => SceneManager.GetActiveScene().name == ErrorSettings.GO_TO_TITLE_SCENE));
                // Cancel reaches the title scene with apiSuccess still false.
                Assert.False(GachaDatas.Instance.apiSuccess);
            }
        }

        // With the draw button: the ten-draw's normal and guaranteed rewards become result rows (direct, then
        // in-box) and reach ApiUser; add-on rewards do not; the presentation plays and the top comes back.
        [Fact]
        public void TenDraw_FillsResultsAndUser()
        {
            var user = User();
            var datas = Open();
            // The answer holds three rewards: type 1 with Hero1 and Sword direct and Hero2 in the
            // box, type 4 with Ring, and type 3 with another Hero2. It also sets stack item 8 to 3
            // and jewels to 900.
            Write("api/Gacha/Exec", "{\"GachaRewards\":[" +
                Reward(1, "\"Heroes\":[{\"Id\":100,\"MHeroId\":1}],\"Weapons\":[{\"Id\":200,\"MWeaponId\":1}],\"InBoxHeroes\":[{\"Id\":101,\"MHeroId\":2}]") + "," +
                Reward(4, "\"Accessories\":[{\"Id\":300,\"MAccessoryId\":1}]") + "," +
                Reward(3, "\"Heroes\":[{\"Id\":102,\"MHeroId\":2}]") +
                "],\"AfterTStackItem\":{\"MStackItemId\":8,\"Quantity\":3},\"ManaJewel\":900}");
            var ui = GachaUI.Instance;
            // The hero tab's ten-draw button is shown before the click.
            var ten = Field<GachaUI.GachaTypes[]>(ui, "nowGachaTypeses")[0].tenGachaButton;
            Assert.True(ten.gameObject.activeSelf);
            Click(Field<UIButton>(ui, "tenHeroGachaButton"));
            var get = GachaGetSceneCtrl.Instance;
            Assert.True(Until(() => get.gachaResultData.dataList.Count > 0));
            var rows = get.gachaResultData.dataList;
            // Sword comes before Hero1 within the type 1 reward, the in-box Hero2 follows the
            // direct items, and type 3's Hero2 is absent.
            Assert.Equal(new[] { "Sword", "Hero1", "Hero2", "Ring" }, rows.Select(r => r.name));
            // NewItemIds [1] matches both master ids 1 (weapon and hero): the match is on the id alone.
            Assert.Equal(new[] { true, true, false, true }, rows.Select(r => r.isAcquired));
            Assert.Equal(GachaResultData.ResultData.Type.Accessories, rows[3].type);
            // Ring's MRareId 6 is the highest rarity drawn.
            Assert.Equal(6, get.maxRare);
            // Only the direct hero 100 reaches the user, not the in-box 101 or type 3's 102.
            Assert.Equal(new int?[] { 100 }, user.GetTHeros().Select(h => h.Id));
            Assert.Equal(900, user.GetManaJewel());
            // Each of the three rewards carries 5 in-game money, and 10 matches the two reward
            // types that are listed.
            Assert.Equal(10, user.GetInGameMoney());
            Assert.Equal(3, user.GetTStackItems().Single(s => s.MStackItemId == 8).Quantity);
            // There is one presentation set per result row.
            Assert.Equal(rows.Count, get.capture.gachaSets.Length);
            // Tapping starts only once the first cut is running with no skip lock.
            Assert.True(Until(() => get.capture.cutNo == 0 && get.capture.skipLock == 0 && Skip(get.capture)));
            Assert.True(Until(() => !GachaCtrl.Instance.isGachaRunning));
            Assert.False(ui.isWindowShow);
            // The ten-draw is gacha 12, and its execution is counted in the local states.
            Assert.Equal(1, datas.tUserGachaStates.Single(s => s.MGachaId == 12).ExecCount);
        }

        /// <summary>Taps through the get scenes and cuts; the last cut ends when its clip leaves its state.</summary>
        static bool Skip(GachaCaptureController capture)
        {
            // The loop runs at most 300 frames with one tap each. last counts the frames spent on
            // cut 2, and after 5 of them the cut's animator is switched to End so the cut can
            // finish.
            for (int i = 0, last = 0; i < 300 && !capture.isEnd; i++)
            {
                Tap(capture);
                if (capture.cutNo == 2 && ++last > 5) capture.cutObjs[2].animator.Play("End");
                EngineHost.Step();
            }
            return capture.isEnd;
        }

        static void Tap(GachaCaptureController capture)
        {
            // The click goes straight to the Tap button's handler with no pointer data, bypassing
            // the event system.
            capture.transform.Find("Tap").GetComponent<UnityEngine.UI.Button>().OnPointerClick(null);
        }

        // From the visible single-draw button: each slot shows its item's tier, name, icon and (new items)
        // NEW with its get scene; the last cut's timeline drops the stars, plays the observer's jackpot voice and the
        // new hero's win motion on its model.
        [Fact]
        public void SingleDraw_ShowsPresentationAndPlaysTimeline()
        {
            // The trailing slash is needed because manifest and bundle names are appended directly
            // to this path.
            var ab = Path.Combine(dir, "ab") + "/";
            Directory.CreateDirectory(ab);
            string[] assets = { "se_gacha_starfall", "se_gacha_observerpreyjackpot.wav" };
            // The manifest lists one bundle per asset, named by ABNameRules.BundleName, with no
            // dependencies.
            File.WriteAllText(ab + AssetBundles.Utility.GetPlatformName() + ".manifest", "ManifestFileVersion: 0\nAssetBundleManifest:\n  AssetBundleInfos:\n"
                + string.Concat(assets.Select((a, i) => "    Info_" + i + ":\n      Name: " + AssetBundles.ABNameRules.BundleName(a) + "\n      Dependencies: {}\n")));
            AssetBundles.ABLoader.bundleBaseURL = ab;
            var cache = AssetBundles.ABLoaderCache.instance;
            // The two sounds are cached under their asset names with clips named fall and jackpot,
            // and the asserts check those names.
            cache.SetInQuestPolicy();
            cache.Entry(assets[0], new AudioClip { name = "fall" });
            cache.Entry(assets[1], new AudioClip { name = "jackpot" });
            var win = new AnimationClip { name = "hero3_win" };
            // Hero3's model prefab gets an override whose stub_win entry is the win clip checked
            // at the end.
            var prefab = Resources.Load<Animator>("ply0003_mdl");
            prefab.runtimeAnimatorController = new AnimatorOverrideController { ["stub_idle"] = new AnimationClip(), ["stub_win"] = win };
            cache.Entry("ply0003_mdl.prefab", prefab.gameObject);
            User();
            Open();
            // newId 3 marks Hero3 as new. Hero2 arrives as a direct hero and Hero3 as an in-box
            // one.
            Write("api/Gacha/Exec", "{\"GachaRewards\":[" + Reward(1, "\"Heroes\":[{\"Id\":120,\"MHeroId\":2}],\"InBoxHeroes\":[{\"Id\":121,\"MHeroId\":3}]", 3) + "]}");
            var button = Field<GachaUI.GachaTypes[]>(GachaUI.Instance, "nowGachaTypeses")[0].normalGachaButton;
            Assert.True(button.gameObject.activeSelf);
            Click(button.GetComponent<UIButton>());
            var get = GachaGetSceneCtrl.Instance;
            var capture = get.capture;
            Assert.True(Until(() => capture.isPlaying, 100));
            // Each slot's tier is read from the first object of each of its four groups, normal to
            // platinum.
            Func<GachaCaptureController.ActiveObj, bool[]> tiers = o => new[] { o.normalActiveObjects, o.silverActiveObjects, o.goldActiveObjects, o.platinumActiveObjects }.Select(t => t[0].activeSelf).ToArray();
            // Hero2 (rare 3) shows normal, Hero3 (rare 5) shows gold, and the highest-rarity
            // display is gold as well.
            Assert.Equal(new[] { true, false, false, false }, tiers(capture.activeObjs[0]));
            Assert.Equal(new[] { false, false, true, false }, tiers(capture.activeObjs[1]));
            Assert.Equal(new[] { false, false, true, false }, tiers(capture.maxRareActive));
            Assert.Equal(new[] { "Hero2", "Hero3", "Hero3" }, new[] { 0, 1, 21 }.Select(i => capture.titleMeshs[i].text));
            // Only the new Hero3 slot shows NEW.
            Assert.Equal(new[] { false, true }, capture.activeObjs.Take(2).Select(o => o.newItemActiveObjects[0].activeSelf));
            Assert.Null(capture.iconRenderers[0].sprite);
            Assert.Equal("hero3", capture.iconRenderers[1].sprite.name);
            // The test taps each frame until the last cut, number 2, is reached, within 200
            // frames.
            Assert.True(Until(() => { Tap(capture); return capture.cutNo == 2; }, 200));
            var sequencer = JaltaVan.uSequencerCtrl.Instance.sequencer;
            // The wait allows up to 600 frames for the timeline to run its full length, so that
            // all its events have fired.
            Assert.True(Until(() => sequencer.RunningTime >= sequencer.Duration, 600));
            Assert.Equal("fall", Field<AudioSource>(get, "seSource").clip.name);
            Assert.Equal("jackpot", SoundManager.VoiceSource.clip.name);
            // The timeline leaves the observer animator's State at 2.
            Assert.Equal(2, Field<Animator>(get, "observerAnimator").GetInteger("State"));
            var model = get.getCutSceneHeroObject.model.transform.GetChild(0);
            Assert.Equal("ply0003_mdl_root", model.name);
            // The win clip reaches uSequencerMotion through an override, which can take some
            // frames after the model appears.
            Assert.True(Until(() => model.GetComponentInChildren<Animator>().runtimeAnimatorController is AnimatorOverrideController o && o["uSequencerMotion"] == win, 100));
        }

        // A draw that gets no answer opens the game error; nothing is listed or paid and the top takes input again.
        [Fact]
        public void Draw_ConnectionError_OpensGameError()
        {
            var user = User();
            Open();
            // Only Exec goes to the server where nothing listens, since setup has already used the
            // Info file.
            ApiClient.Settings.GachaExec = Connection.Server;
            // The single-draw handler is called directly, with no button.
            GachaUI.Instance.OneGachaBtn(null);
            Assert.True(Until(() => DialogControler.Instance.isShowDialog));
            Assert.Equal(ErrorSettings.ERROR_TITLE, DialogControler.Instance.CurrentDialog.titleText.text);
            Assert.False(GachaCtrl.Instance.isGachaRunning);
            Assert.False(GachaUI.Instance.isWindowShow);
            Assert.Empty(GachaGetSceneCtrl.Instance.gachaResultData.dataList);
            // The jewels stay at User's 1000.
            Assert.Equal(1000, user.GetManaJewel());
        }

        // The hero pickup panel shows each slot's active skill at level 1 from the hero's battle data.
        [Fact]
        public void HeroPickup_ShowsActiveSkillFromBattleData()
        {
            // With DataPath at the test folder, the file written next is the battle data for hero
            // 1, the pickup hero.
            EngineHost.DataPath = dir;
            // Level 1 takes the first entry of each array, giving cost 30, cooldown 12 and damage
            // 100.
            Write("Resources/BattleData/Hero/1", "{\"skills\":[{\"id\":[11],\"cost\":[30,28],\"cooldown\":[12],\"damage\":[100,120]}]}");
            User();
            Open();
            var panel = Field<GachaUI.PickupItemInfo[]>(GachaUI.Instance, "pickupInfos")[0].activeSkillUI[0];
            // Waits up to 100 frames for the panel to show skill 11's name.
            Assert.True(Until(() => panel.name.text == "Slash", 100));
            Assert.Equal("30", panel.mp.text);
            Assert.Equal("12", panel.coolDown.text);
            Assert.Equal("Deals 100 damage", panel.description.text);
        }

        // During the tutorial the draw goes to TutorialFixing and its single reward is listed without type filter.
        [Fact]
        public void TutorialDraw_UsesTutorialFixing()
        {
            var user = User();
            Open();
            // The tutorial flow is added after Open, so setup ran without it.
            new GameObject("Tutorial").AddComponent<TutorialStartupFlow>();
            Write("api/Gacha/TutorialFixing", "{\"Reward\":" + Distribute("\"Heroes\":[{\"Id\":110,\"MHeroId\":1}]") + "}");
            // DoGacha is called directly with the group's current single draw.
            GachaCtrl.Instance.DoGacha(GachaDatas.Instance.NowSingleGacha());
            Assert.True(Until(() => GachaGetSceneCtrl.Instance.gachaResultData.dataList.Count == 1));
            Assert.Equal("Hero1", GachaGetSceneCtrl.Instance.gachaResultData.dataList[0].name);
            // The answer's InGameMoney of 5 is the only money the user receives.
            Assert.Equal(5, user.GetInGameMoney());
        }

        // Without the price the draw opens PaymentLessConfirmPopup: OK goes to the shop (whose store answers
        // unpaid), NG only closes; both destroy the popup.
        [Theory]
        [InlineData(true)]
        [InlineData(false)]
        public void PaymentLess_OkOpensShop_NgCloses(bool ok)
        {
            // 5 jewels fall short of the ten-draw's price of 100.
            User(jewels: 5);
            Open();
            // The flag is set first, so the NG case shows it being cleared while OK keeps it.
            GachaUI.Instance.isWindowShow = true;
            GachaCtrl.Instance.DoGacha(GachaDatas.Instance.NowTenGacha());
            // Instantiated copies carry Unity's "(Clone)" suffix, which singles out the popup the
            // draw opened.
            var popup = UnityEngine.Object.FindObjectsOfType<PaymentLessConfirmPopup>().Single(p => p.name.EndsWith("(Clone)"));
            Click(Field<UIButton>(popup, ok ? "okButton" : "ngButton"));
            Assert.True(Until(() => popup == null));
            var shop = UnityEngine.Object.FindObjectOfType<ShopIAPScene>();
            Assert.Equal(ok, shop != null);
            Assert.Equal(ok, GachaUI.Instance.isWindowShow);
            Assert.False(GachaCtrl.Instance.isGachaRunning);
            if (!ok) return;
            // The shop's store answers unpaid, so this purchase ends in a dialog.
            shop.Purchase("jewel_100");
            Assert.False(shop.lastPaid);
            Assert.True(DialogControler.Instance.isShowDialog);
        }

        // A tab switches the emission type and group, disables itself and shows that type's draw buttons.
        [Fact]
        public void WeaponTab_ShowsWeaponGroup()
        {
            User();
            var datas = Open();
            var ui = GachaUI.Instance;
            var tab = Field<UIButtonSwitch>(ui, "changeWeaponGachaButton");
            // Group 2 is the first group with emission type 2.
            Click(tab);
            Assert.Equal(2, datas.nowGachaEmissionType);
            Assert.Equal(2, datas.NowGachaGroup.Id);
            Assert.False(tab.enabled);
            Assert.True(Field<UIButtonSwitch>(ui, "changeHeroGachaButton").enabled);
            var types = Field<GachaUI.GachaTypes[]>(ui, "nowGachaTypeses");
            Assert.True(types[1].tenGachaButton.gameObject.activeSelf);
            Assert.False(types[0].tenGachaButton.gameObject.activeSelf);
            // 100 is the price of gacha 22, the ten-draw of group 2.
            Assert.Equal("100", Field<UnityEngine.UI.Text>(types[1].tenGachaButton, "useNumText").text);
        }

        // Step-up and box groups draw through their info panels ("STEP n/m", box "left/total"); a stack-item
        // draw shows that item's quantity instead of the price.
        [Fact]
        public void InfoPanels_StepUpBoxAndStackItemCost()
        {
            User();
            // Step 61 has been drawn once and box reward 501 is out.
            Info("[{\"MGachaId\":61,\"ExecCount\":1}]", "[{\"MGachaId\":71,\"MGachaBoxRewardId\":501}]");
            Open();
            var ui = GachaUI.Instance;
            ui.ChangeBannerGachaBtn(6);
            var stepUp = Field<GachaInfoStepUp>(ui, "gachaInfoStepUp");
            Assert.True(stepUp.gameObject.activeSelf);
            // The panel shows step 2 of 2 because 61 has been drawn.
            Assert.Equal("STEP 2/2", Field<UnityEngine.UI.Text>(Field<GachaButton>(stepUp, "gachaBtn"), "stepText").text);
            ui.ChangeBannerGachaBtn(7);
            var box = Field<GachaInfoBox>(ui, "gachaInfoBox");
            Assert.False(stepUp.gameObject.activeSelf);
            // One of the box's two rewards is left.
            Assert.Equal("1/2", Field<UnityEngine.UI.Text>(box, "stepNumText").text);
            ui.ChangeBannerGachaBtn(3);
            var button = Field<GachaUI.GachaTypes[]>(ui, "nowGachaTypeses")[2].normalGachaButton;
            // Gacha 31 shows its 5 stack items rather than its price of 10.
            Assert.Equal("5", Field<UnityEngine.UI.Text>(button, "useNumText").text);
            Assert.True(Field<UnityEngine.UI.Image>(button, "stackItemIcon").gameObject.activeSelf);
        }

        // A limited group counts down from the account's creation, minutes rounded up.
        [Fact]
        public void LimitedGroup_CountsDown()
        {
            User(1);
            var datas = Open();
            GachaUI.Instance.ChangeBannerGachaBtn(5);
            var text = Field<UnityEngine.UI.Text>(GachaUI.Instance, "limitedInfoText");
            Assert.True(Until(() => text.text.StartsWith("期間限定")));
            // One hour into group 5's 24-hour window leaves 23 hours 00 minutes.
            Assert.Equal("期間限定\nあと23時間00分", text.text);
            Assert.True(Field<GameObject>(GachaUI.Instance, "limitedGachaParent").activeSelf);
            // Flicked again, off the first countdown's beat, with another window: only the new countdown shows.
            EngineHost.Run(5);
            // The row from NowLimitedGacha is changed in place to a 2-hour window, which leaves 1
            // hour for an account 1 hour old.
            datas.NowLimitedGacha().PurchasabilityTimeFromAGameStart = 2;
            GachaUI.Instance.ChangeBannerGachaBtn(5);
            EngineHost.Run(20);
            var shown = new HashSet<string>();
            // The text is collected over 40 frames, so a countdown left from the first selection
            // would add its 23-hour text to the set.
            for (int i = 0; i < 40; i++, EngineHost.Step()) shown.Add(text.text);
            Assert.Equal(new[] { "期間限定\nあと1時間00分" }, shown);
        }

        // The rate button opens the rate page with the group's draw and the gacha type (1 step-up, 2 box, 0 else).
        [Theory]
        [InlineData(1, "normal_id=12&normal_ft=9&normal_fbc=1&gacha_type=0")]
        [InlineData(6, "normal_id=61&normal_ft=1&normal_fbc=0&gacha_type=1")]
        [InlineData(7, "normal_id=71&normal_ft=1&normal_fbc=0&gacha_type=2")]
        public void RateButton_OpensRatePage(int group, string query)
        {
            User();
            Open();
            // Group 1 reports its ten-draw 12 with FixedTurn 9 and FixedBorderCount 1. With
            // nothing drawn, groups 6 and 7 report 61 and 71.
            GachaUI.Instance.ChangeBannerGachaBtn(group);
            Click(Field<UIButton>(GachaUI.Instance, "rateShowButton"));
            var view = UnityEngine.Object.FindObjectsOfType<WebViewPopup>().Single(v => v.url != null);
            // version and domain follow the draw's query, and the domain is the ServerUrl set in
            // the constructor.
            Assert.Equal(WebUrlSettings.GACHARATE_URL + "?" + query + "&version=" + Application.version + "&domain=" + ApiClient.ServerUrl, view.url);
            Assert.StartsWith("http://127.0.0.1", view.url);
        }

        /// <summary>
        /// Each row gives the text between the markers, then the string with that text and the
        /// markers removed. That result is trimmed at the ends but keeps inner spaces, and with no
        /// closing marker the between text is "-" and the string is unchanged.
        /// </summary>
        [Theory]
        [InlineData("a[bc]d", "bc", "ad")]
        [InlineData(" a [bc] d ", "bc", "a  d")]
        [InlineData("a[bc", "-", "a[bc")]
        public void BetweenString_AndRemoveBetweenString(string s, string between, string removed)
        {
            // A bare GachaUI on a new object is all these string helpers need.
            var ui = new GameObject("ui").AddComponent<GachaUI>();
            Assert.Equal(between, ui.BetweenString("[", "]", s));
            Assert.Equal(removed, ui.RemoveBetweenString("[", "]", s));
        }

        // Rarity tiers below 4 normal, 4 silver, 5 gold, 6+ platinum.
        [Theory]
        [InlineData(3, 0)]
        [InlineData(4, 1)]
        [InlineData(5, 2)]
        [InlineData(7, 3)]
        public void RarityTier_ShowsOneGroup(int rare, int tier)
        {
            var capture = new GameObject("c").AddComponent<GachaCaptureController>();
            var obj = new GachaCaptureController.ActiveObj();
            var groups = new GameObject[4][];
            for (int i = 0; i < 4; i++) groups[i] = new[] { new GameObject("t" + i) };
            obj.normalActiveObjects = groups[0]; obj.silverActiveObjects = groups[1]; obj.goldActiveObjects = groups[2]; obj.platinumActiveObjects = groups[3];
            // Exactly one tier group is active: rare 3 is normal, 4 silver, 5 gold and 7 platinum.
            capture.ActiveObjProcess(obj, rare);
            Assert.Equal(Enumerable.Range(0, 4).Select(i => i == tier), groups.Select(g => g[0].activeSelf));
        }

        // Icon layouts by draw count (first and last slot); 0 or more than 10 use the ten-slot layout.
        [Theory]
        [InlineData(1, 0f, 1f, 1f, 0f, 1f, 1f)]
        [InlineData(3, -0.8f, 2.2f, 2.5f, 0f, 0.5f, 2.5f)]
        [InlineData(8, -1.6f, 4.4f, 6f, 0.8f, 0.7f, 6f)]
        [InlineData(10, -1.6f, 4.8f, 7f, 1.6f, 0.9f, 7f)]
        public void IconLayout_ByDrawCount(int n, float x0, float y0, float z0, float xl, float yl, float zl)
        {
            var capture = Capture(n);
            // StartEnable places the icon targets for gachaSets.Length items, and only the first
            // and last targets are checked.
            capture.StartEnable();
            Assert.Equal(new Vector3(x0, y0, z0), capture.iconPosTargetObjs[0].localPosition);
            Assert.Equal(new Vector3(xl, yl, zl), capture.iconPosTargetObjs[n - 1].localPosition);
        }

        /// <summary>
        /// Builds a controller with n sets of rarity 3, where set 0 is new if asked, ten icon
        /// targets and ten slots with empty object arrays. It also adds three cuts, each with an
        /// Animator that has no controller.
        /// </summary>
        static GachaCaptureController Capture(int n, bool newFirst = false)
        {
            var capture = new GameObject("capture").AddComponent<GachaCaptureController>();
            capture.gachaSets = Enumerable.Range(0, n).Select(i => new GachaSet { name = "i" + i, rareId = 3, isNew = newFirst && i == 0 }).ToArray();
            capture.iconPosTargetObjs = Enumerable.Range(0, 10).Select(i => new GameObject("p" + i).transform).ToArray();
            capture.activeObjs = Enumerable.Range(0, 10).Select(i => new GachaCaptureController.ActiveObj
            {
                lotteryActiveObjects = new GameObject[0], normalActiveObjects = new GameObject[0], silverActiveObjects = new GameObject[0],
                goldActiveObjects = new GameObject[0], platinumActiveObjects = new GameObject[0], newItemActiveObjects = new GameObject[0],
            }).ToArray();
            // maxRareActive is the same object as the tenth slot.
            capture.maxRareActive = capture.activeObjs[9];
            capture.cutObjs = Enumerable.Range(0, 3).Select(i =>
            {
                var cut = new GameObject("cut" + i);
                return new GachaCaptureController.CutObj { cutObj = cut, animator = cut.AddComponent<Animator>() };
            }).ToArray();
            return capture;
        }

        // Skips are dropped while a cut settles; a skip then ends the cut; on the last cut it seeks to the next
        // new item's stop instead; a changed state ends the last cut; a get scene pauses it and locks skips.
        [Fact]
        public void CutStateMachine_SkipSeekAndGetScene()
        {
            // There are two sets and set 0 is new. Its NEW object is the get scene, kept inactive
            // until shown.
            var capture = Capture(2, newFirst: true);
            var getObj = new GameObject("get");
            var getScene = getObj.AddComponent<GachaCaptureGetScene>();
            getScene.cont = capture;
            getScene.cutObj = new GameObject("getCut");
            getScene.animator = getScene.cutObj.AddComponent<Animator>();
            capture.activeObjs[0].newItemActiveObjects = new[] { getObj };
            getObj.SetActive(false);
            // One frame runs before start is set.
            EngineHost.Step();
            capture.start = true;
            Assert.True(capture.isPlaying && capture.cutObjs[0].cutObj.activeSelf);
            capture.skip = true;
            EngineHost.Step();
            EngineHost.Step();
            // Two frames after start, the early skip has not moved past cut 0, whose animator
            // stands at speed 0.
            Assert.Equal(0f, capture.cutObjs[0].animator.speed);
            EngineHost.Run(3);
            capture.skip = true;
            EngineHost.Step();
            Assert.False(capture.isGetScene);
            // The skip after three more frames ends cut 0 without a get scene and sets a skip lock
            // of about 30 frames, which Run(30) lets expire.
            Assert.InRange(capture.skipLock, 29, 30);
            EngineHost.Run(30);
            // Each skip then moves to the next cut, with three frames run between skips.
            for (int cut = 1; cut < 3; cut++)
            {
                capture.skip = true;
                EngineHost.Step();
                Assert.Equal(cut, capture.cutNo);
                EngineHost.Run(3);
            }
            Assert.Equal(2, capture.cutNo);
            capture.skip = true;
            EngineHost.Step();
            // On the last cut the skip does not end the presentation while a new item lies ahead,
            // so the cut seeks to that item's stop instead.
            Assert.False(capture.isEnd);
            var info = capture.cutObjs[2].animator.GetCurrentAnimatorStateInfo(0);
            Assert.InRange(info.normalizedTime, 2f, 2.1f);  // the stop of set 0, the new one
            // Moving the animator to another state ends the last cut.
            capture.cutObjs[2].animator.Play("Done");
            EngineHost.Step();
            Assert.True(capture.isEnd);
        }

        // NEW shows only on the first entry with a given name.
        [Theory]
        [InlineData(0, true)]
        [InlineData(1, false)]
        public void GetItemIsNew_OnlyFirstOfAName(int star, bool shown)
        {
            var get = GachaGetSceneCtrl.Instance;
            // Two sets share the name a and both are new. starNum picks which of them the NEW
            // marker checks.
            get.gachaSets = new[] { new GachaSet { name = "a", isNew = true }, new GachaSet { name = "a", isNew = true } };
            get.starNum = star;
            var isNew = new GameObject("new").AddComponent<GachaGetItemIsNew>();
            // One frame lets the new component read the current set.
            EngineHost.Step();
            Assert.Equal(shown, isNew.newImage.enabled);
        }

        // StarFall sounds only while stars remain; ObserverBow has its own voice, the others the jackpot one above
        // rarity 3, else the win one; the observer's state follows the timeline.
        [Theory]
        [InlineData(0, 3, "fall", USSEData.SEType.StarFall, "win")]
        [InlineData(1, 4, null, USSEData.SEType.StarFall, "jackpot")]
        [InlineData(1, 3, null, USSEData.SEType.ObserverBow, "bow")]
        public void GachaTimelineEvents(int star, int maxRare, string se, USSEData.SEType voiceType, string voice)
        {
            var get = GachaGetSceneCtrl.Instance;
            EngineHost.Step();
            // With one set, starNum 0 leaves a star to fall and starNum 1 leaves none.
            get.gachaSets = new[] { new GachaSet() };
            get.starNum = star;
            get.maxRare = maxRare;
            // There is one entry per SE type, and each voice entry carries a clip named like the
            // voice.
            get.SEs = new List<USSEData.USSE>
            {
                new USSEData.USSE { type = USSEData.SEType.StarFall, gachaSE = new AudioClip { name = "fall" } },
                new USSEData.USSE { type = USSEData.SEType.ObserverPreyWin, gachaVoice = Voice("win") },
                new USSEData.USSE { type = USSEData.SEType.ObserverPreyJackpot, gachaVoice = Voice("jackpot") },
                new USSEData.USSE { type = USSEData.SEType.ObserverBow, gachaVoice = Voice("bow") },
            };
            var go = new GameObject("timeline");
            var sePlay = go.AddComponent<JaltaVan.USSEPlay>();
            sePlay.type = USSEData.SEType.StarFall;
            sePlay.FireEvent();
            var voicePlay = go.AddComponent<JaltaVan.USVoicePlay>();
            voicePlay.type = voiceType;
            voicePlay.FireEvent();
            var anim = go.AddComponent<JaltaVan.USStarObserverAnim>();
            anim.stateNum = 3;
            anim.FireEvent();
            EngineHost.Step();
            var seClip = Field<AudioSource>(get, "seSource").clip;
            // A missing clip is compared as null, which is the no-SE row's expectation.
            Assert.Equal(se, seClip == null ? null : seClip.name);
            Assert.Equal(voice, SoundManager.VoiceSource.clip.name);
            Assert.Equal(3, Field<Animator>(get, "observerAnimator").GetInteger("State"));
        }

        // The star now falling (starNum) counts the item stops the last cut has passed.
        [Fact]
        public void StarNum_FollowsLastCut()
        {
            var get = GachaGetSceneCtrl.Instance;
            get.capture = Capture(3);
            // Three rarity-3 rows feed RefreshData, and the presentation then plays them.
            get.gachaResultData.dataList.AddRange(Enumerable.Range(0, 3).Select(i => new GachaResultData.ResultData { name = "i" + i, rareId = 3 }));
            get.RefreshData();
            EngineHost.Step();
            get.StartCoroutine(get.Play());
            // The test skips frame by frame, up to 20 frames, until the last cut.
            for (int i = 0; i < 20 && get.capture.cutNo < 2; i++)
            {
                get.capture.skip = true;
                EngineHost.Step();
            }
            Assert.Equal(0, get.starNum);
            // Jumping the last cut to normalized time 3.5 passes two item stops, so starNum
            // becomes 2.
            get.capture.cutObjs[2].animator.Play("Play", 0, 3.5f);
            EngineHost.Step();
            Assert.Equal(2, get.starNum);
        }

        // The get motion plays the drawn hero's stub_win clip through an override of the timeline's controller.
        [Fact]
        public void GachaGetMotion_PlaysDrawnHerosWinClip()
        {
            var get = GachaGetSceneCtrl.Instance;
            // Result row id 7 selects the animDataList entry with id 7, and the id 8 entry has to
            // be passed over.
            get.gachaResultData.dataList.Add(new GachaResultData.ResultData { id = 7 });
            get.getCutSceneHeroObject.model = new GameObject("model");
            var model = new GameObject("hero");
            model.transform.SetParent(get.getCutSceneHeroObject.model.transform);
            var animator = model.AddComponent<Animator>();
            var idle = new AnimationClip { name = "hero_idle" };
            // The model starts with an override mapping stub_idle, which the new override must
            // keep.
            animator.runtimeAnimatorController = new AnimatorOverrideController { ["stub_idle"] = idle };
            var win = new AnimationClip { name = "hero_win" };
            JaltaVan.uSequencerCtrl.Instance.animDataList.Add(new JaltaVan.uSequencerCtrl.AnimData { id = 7, animName = "stub_win", animClip = win });
            JaltaVan.uSequencerCtrl.Instance.animDataList.Add(new JaltaVan.uSequencerCtrl.AnimData { id = 8, animName = "stub_win", animClip = new AnimationClip() });
            var motion = new GameObject("event").AddComponent<JaltaVan.USGachaGetMotionPlay>();
            // The new override is built on top of this controller.
            motion.uanimCtrl = new RuntimeAnimatorController();
            motion.FireEvent();
            Assert.True(Until(() => animator.runtimeAnimatorController is AnimatorOverrideController, 100));
            var over = (AnimatorOverrideController)animator.runtimeAnimatorController;
            Assert.Same(win, over["uSequencerMotion"]);
            Assert.Same(motion.uanimCtrl, over.runtimeAnimatorController);
            Assert.Same(idle, over["stub_idle"]);
            // The event also sets EndMotion on the model's animator.
            Assert.True(animator.GetBool("EndMotion"));
        }

        /// <summary>
        /// Builds a voice type holding one voice whose clip has the same name, since the asserts
        /// match clips by name.
        /// </summary>
        static HeroSetting.VoiceTypeData Voice(string name)
        {
            var data = new HeroSetting.VoiceTypeData();
            data.voices.Add(new HeroSetting.VoiceData { name = name, clip = new AudioClip { name = name } });
            return data;
        }
    }
}
