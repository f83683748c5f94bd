/*
 * Tests the title's login chain, new-user creation, scene changes, the tutorial helpers and the
 * program's exit codes against fake JSON answers. The constructor copies the shipped answer files
 * into a temp folder unique to each test. It then points ApiClient at that folder, so Write can
 * replace one answer for one test without touching the shipped files. It also registers small
 * scene builders, and Dispose puts back every setting it changed and deletes the folder. Run and
 * Until drive coroutines by pumping engine frames.
 */
using Assets.API.User;
using Assets.Game.Common;
using Assets.Game.MainMenu.Login;
using Assets.Game.Tutorial;
using Assets.Game.Tutorial.BehaviourTree;
using Assets.UI.Button;
using Assets.UI.Dialog;
using Assets.UI.MoveScene;
using Realize.Net.Api;
using Realize.Net.Master;
using UnityEngine.SceneManagement;
using static Realize.Tests.TestDb;
using static Realize.Tests.TestSupport;

namespace Realize.Tests
{
    /// <summary>The title's login chain, a new user, scene control (FakeResponse files in a temp folder).</summary>
    [Collection("Engine")]
    public class StartTests : IDisposable
    {
        /// <summary>
        /// A bare component that only hosts coroutines for Run and for the dialog-24 test.
        /// </summary>
        class Host : MonoBehaviour { }
        /// <summary>
        /// A scene controller with no code of its own, built for GachaTopScene by the constructor.
        /// </summary>
        class GachaScene : SceneControlerBase { }
        /// <summary>
        /// Throws from Start, so the program test has an exception escape a frame.
        /// </summary>
        class Throwing : MonoBehaviour { void Start() { throw new InvalidOperationException("thrown in Start"); } }

        /// <summary>
        /// xUnit builds a new class instance for each test, so each test gets its own answer folder
        /// under the temp path.
        /// </summary>
        readonly string fake = Path.Combine(Path.GetTempPath(), "start-tests-" + Guid.NewGuid().ToString("N"));
        /// <summary>
        /// Field initializers run before the constructor body, so these hold the values from before
        /// the constructor redirects ApiClient; Dispose restores them.
        /// </summary>
        readonly string savedFolder = ApiClient.FakeResponseFolder, savedUrl = ApiClient.ServerUrl;

        /// <summary>
        /// The copy must read from the current FakeResponseFolder before it is reassigned to the
        /// still-empty temp folder.
        /// </summary>
        public StartTests()
        {
            EngineHost.Reset();
            foreach (var f in Directory.GetFiles(ApiClient.FakeResponseFolder, "*.json", SearchOption.AllDirectories))
            {
                // The relative path keeps subfolders such as api/User, so a shipped answer lands
                // at the same path under the temp folder.
                Write(Path.GetRelativePath(ApiClient.FakeResponseFolder, f), File.ReadAllText(f));
            }
            ApiClient.FakeResponseFolder = fake;
            ApiClient.ServerUrl = "http://127.0.0.1:9";  // nothing listens: Connection.Server gives a connection error
            // Every login-chain endpoint starts on fake answers; a test switches one back to
            // Server to get a connection error from the unreachable URL.
            SetConnection(Connection.FakeResponse);
            EngineHost.RegisterScene(ErrorSettings.GO_TO_TITLE_SCENE, () => new GameObject("Title").AddComponent<TitleSceneControler>());
            EngineHost.RegisterScene("MyroomScene", () =>
            {
                new GameObject("Myroom").AddComponent<MyroomSceneControler>();
                new GameObject("MenuUI").AddComponent<MyroomUIObject>();
                // Only index 4 names a scene, GachaTopScene; the null entries give the other
                // button ids no scene to change to.
                new GameObject("Menu").AddComponent<MainMenuControler>().sceneNames = new[] { null, null, null, null, "GachaTopScene" };
            });
            EngineHost.RegisterScene("GachaTopScene", () => new GameObject("Gacha").AddComponent<GachaScene>());
        }

        public void Dispose()
        {
            // Sets the seven endpoints back to Server; GachaInfo is not among them and is reset by
            // its own test.
            SetConnection(Connection.Server);
            // Clears the master DB path that the seed test sets, so later tests do not read a DB
            // inside the deleted folder.
            Environment.SetEnvironmentVariable(MasterData.DbSetting, null);
            ApiClient.FakeResponseFolder = savedFolder;
            ApiClient.ServerUrl = savedUrl;
            // The engine is reset before the folder is deleted.
            EngineHost.Reset();
            Directory.Delete(fake, true);
        }

        static void SetConnection(Connection c)
        {
            ApiClient.Settings.SecurityKeyGet = ApiClient.Settings.UserCreateToken = ApiClient.Settings.UserLogin = c;
            ApiClient.Settings.UserEntry = ApiClient.Settings.MyRoomIndex = ApiClient.Settings.MissionActives = ApiClient.Settings.BoxIndex = c;
        }

        /// <summary>
        /// Appends .json when missing, so "api/Box" writes fake/api/Box.json and replaces the
        /// copied answer; parent folders are created as needed.
        /// </summary>
        void Write(string path, string json)
        {
            string file = Path.Combine(fake, path.EndsWith(".json") ? path : path + ".json");
            Directory.CreateDirectory(Path.GetDirectoryName(file));
            File.WriteAllText(file, json);
        }

        /// <summary>
        /// Each call adds a new host object; Then sets the flag once the routine ends, and the flag
        /// is returned, so false means it did not finish while Until waited.
        /// </summary>
        static bool Run(IEnumerator routine)
        {
            bool finished = false;
            new GameObject("host").AddComponent<Host>().StartCoroutine(Then(routine, () => finished = true));
            Until(() => finished);
            return finished;
        }

        static ChangeNextScene Changer { get { return ChangeNextScene.Instance; } }
        static DialogControler Dialogs { get { return DialogControler.Instance; } }

        /// <summary>
        /// All three must hold: the name alone can match while the scene is still setting up or
        /// changing.
        /// </summary>
        static bool SceneReady(string name)
        {
            return Changer.CurrentSceneName == name && Changer.IsSetupEnd && !Changer.IsChanging;
        }

        /// <summary>
        /// Transform.Find searches by child name; a missing child makes GetComponent throw a
        /// NullReferenceException.
        /// </summary>
        static T Child<T>(Component c, string name) where T : Component
        {
            return c.transform.Find(name).GetComponent<T>();
        }

        // Saved UUID -> keys, token, login, my room -> MyroomScene set up with its back stack cleared.
        [Fact]
        public void Title_LogsIn_AndOpensMyroomScene()
        {
            // A saved UUID under this key sends the title straight into login instead of the entry
            // form.
            PlayerPrefs.SetString("UUIDTEST", "uuid-1");
            SceneManager.LoadScene(ErrorSettings.GO_TO_TITLE_SCENE);

            Assert.True(Until(() => SceneReady("MyroomScene")));
            Assert.Empty(Changer.PrevStack);
            Assert.True(ApiUser.Instance.isLoginFlow);
            Assert.Equal("P0000001", ApiUser.Instance.GetPublicId());
            Assert.Equal("P0000001", PartyTrackManager.Instance.UserId);
            Assert.Equal("uuid-1", RealizeSmartBeatManager.Instance.Uuid);
            Assert.False(Dialogs.isShowDialog);
            // The box asked after login (the shipped api/Box.json) fills ApiUser.
            Assert.Equal(new int?[] { 1, 2 }, ApiUser.Instance.GetTHeros().Select(h => h.Id));
            Assert.Equal(1, ApiUser.Instance.GetTWeapons().Single().MWeaponId);
            // The asset loader started at boot, for the screens that load models.
            Assert.NotNull(GameObject.Find("ABLoader"));
        }

        [Fact]
        public void Title_BoxError_OpensTheGameError_AndStaysOnTheTitle()
        {
            // Only this test sees the error answer for the box request, because it is written over
            // the copy in its own folder.
            Write("api/Box", "{\"ErrorCode\": \"E1001\"}");
            PlayerPrefs.SetString("UUIDTEST", "uuid-1");
            SceneManager.LoadScene(ErrorSettings.GO_TO_TITLE_SCENE);

            Assert.True(Until(() => Dialogs.isShowDialog));
            Assert.Equal("E1001", Dialogs.CurrentDialog.messageText.text);
            Assert.Equal(ErrorSettings.GO_TO_TITLE_SCENE, Changer.CurrentSceneName);
            // The failed box request leaves the hero list empty.
            Assert.Empty(ApiUser.Instance.GetTHeros());
        }

        [Fact]
        public void LoginSession_ReportsEachStep_ThenSucceeded()
        {
            var session = new LoginSession();
            var steps = new List<string>();
            // onRequest receives the name of each step as it is sent, giving the order checked
            // below.
            session.onRequest.AddListener(steps.Add);
            session.onSucceeded.AddListener(s => steps.Add("succeeded " + s));

            // The security key is fetched first; Login then runs token, login and my room in turn.
            Assert.True(Run(session.RequestSecuritKeyGet()));
            Assert.True(Run(session.Login()));

            Assert.Equal(new[] { "Token", "Login", "Myroom", "succeeded Login" }, steps);
            Assert.True(session.isLoginSucceeded);
        }

        // Dialog 24: close retries with a fresh request, cancel goes back to the title and stops.
        [Theory]
        [InlineData(false)]
        [InlineData(true)]
        public void ConnectionError_OpensDialog24(bool cancel)
        {
            // Only the my-room request goes to the unreachable server, so the dialog appears after
            // the token and login have succeeded.
            ApiClient.Settings.MyRoomIndex = Connection.Server;
            var session = new LoginSession();
            bool finished = false;
            new GameObject("host").AddComponent<Host>().StartCoroutine(Then(session.Login(), () => finished = true));

            Assert.True(Until(() => Dialogs.isShowDialog));
            var dialog = Dialogs.CurrentDialog;
            Assert.Equal(24, dialog.Id);
            // Switched back before the click, so a retry from the close button succeeds.
            ApiClient.Settings.MyRoomIndex = Connection.FakeResponse;
            Click(cancel ? dialog.cancelButton : dialog.okButton);

            Assert.True(Until(() => finished));
            Assert.Equal(!cancel, session.isLoginSucceeded);
            // On cancel the change to the title has already begun when the routine ends; otherwise
            // no change is started.
            Assert.Equal(cancel, Changer.IsChanging);
            if (cancel) Assert.True(Until(() => SceneReady(ErrorSettings.GO_TO_TITLE_SCENE)));
        }

        // UA00001 marks an OAuth error silently; any other error (or no home data) opens the game error and stops.
        [Theory]
        [InlineData("api/User/Login", "{\"ErrorCode\": \"UA00001\"}", true)]
        [InlineData("api/User/Login", "{\"ErrorCode\": \"E1001\"}", false)]
        [InlineData("api/MyRoom", "null", false)]
        public void ServerError_StopsTheChain(string path, string answer, bool oauth)
        {
            Write(path, answer);
            // The flag shows whether the error path removes it: it is gone after the OAuth error
            // and kept after the others.
            PlayerPrefs.SetInt("takeoverFlg", 1);
            var session = new LoginSession();

            Assert.True(Run(session.Login()));

            Assert.False(session.isLoginSucceeded);
            Assert.Equal(oauth, session.isOAuthError);
            Assert.Equal(!oauth, PlayerPrefs.HasKey("takeoverFlg"));
            Assert.Equal(!oauth, Dialogs.isShowDialog);
            if (!oauth) Assert.Equal(ErrorSettings.ERROR_TITLE, Dialogs.CurrentDialog.titleText.text);
        }

        // No saved UUID -> the entry form; a created user's UUID is kept and used for the login.
        [Fact]
        public void Title_NewUser_CreatesAccount_ThenLogsIn()
        {
            SceneManager.LoadScene(ErrorSettings.GO_TO_TITLE_SCENE);
            Assert.True(Until(() => TutorialStartupFlow.Instance != null));
            // With no UUID saved, the title shows this form.
            var form = UnityEngine.Object.FindObjectOfType<UserCreate>();
            Assert.True(form.gameObject.activeSelf);

            Click(Child<UIButton>(form, "Button"));

            Assert.True(Until(() => SceneReady("MyroomScene")));
            Assert.True(Uuid.hasUuid);
            // The UUID saved by a successful entry parses as a GUID.
            Assert.True(Guid.TryParse(PlayerPrefs.GetString("UUIDTEST"), out _));
        }

        [Fact]
        public void UserCreate_TakeOver_PassesTheTypedUuid()
        {
            var form = new GameObject("form").AddComponent<UserCreate>();
            form.Setup();
            string taken = null;
            form.onUuidTakeOver = u => taken = u;
            var field = Child<UnityEngine.UI.InputField>(form, "Field");
            var takeOver = Child<UIButton>(form, "uuidTakeOverButton");

            // An empty field calls no take-over callback; the spaced value below arrives trimmed.
            field.text = "";
            Click(takeOver);
            Assert.Null(taken);
            field.text = " 1234-abcd ";
            Click(takeOver);

            Assert.Equal("1234-abcd", taken);
        }

        // The name is trimmed on each change; an empty name disables the button and greys it.
        [Theory]
        [InlineData("   ", false)]
        [InlineData(" ab ", true)]
        public void UserCreate_Name_EnablesButton(string typed, bool enabled)
        {
            var form = new GameObject("form").AddComponent<UserCreate>();
            form.Setup();
            var field = Child<UnityEngine.UI.InputField>(form, "Field");
            var button = Child<UIButton>(form, "Button");

            // Setting "x" first makes the typed value a change from a non-empty name, whatever its
            // content.
            field.text = "x";
            field.text = typed;

            Assert.Equal(typed.Trim(), field.text);
            Assert.Equal(enabled, button.enabled);
            // A greyed button has a material set; an enabled one has none.
            Assert.Equal(enabled, button.image.material == null);
        }

        // A connection error on entry: close retries with the same UUID, nothing is saved until it succeeds.
        [Fact]
        public void UserCreate_ConnectionError_RetriesWithTheSameUuid()
        {
            // The entry request goes to the unreachable server, so the first attempt fails with a
            // connection error.
            ApiClient.Settings.UserEntry = Connection.Server;
            var form = new GameObject("form").AddComponent<UserCreate>();
            form.Setup();
            form.Create();

            Assert.True(Until(() => Dialogs.isShowDialog));
            // Nothing is saved while the entry has failed.
            Assert.False(Uuid.hasUuid);
            ApiClient.Settings.UserEntry = Connection.FakeResponse;
            Click(Dialogs.CurrentDialog.okButton);

            Assert.True(Until(() => form.isDone));
            Assert.True(Uuid.hasUuid);
        }

        // A tap on create while the retried entry is on its way starts no second entry (no second account).
        [Fact]
        public void UserCreate_TapDuringRetry_SendsOneEntry()
        {
            // The server is not started yet, so the first entry still fails; its answer is
            // registered before it starts.
            using var server = new TestServer(start: false);
            ApiClient.Settings.UserEntry = Connection.Server;
            var form = new GameObject("form").AddComponent<UserCreate>();
            form.Setup();
            form.Create();
            Assert.True(Until(() => Dialogs.isShowDialog));
            server.Answer("api/User/Entry", File.ReadAllText(Path.Combine(fake, "api/User/Entry.json")));
            server.Start();
            Click(Dialogs.CurrentDialog.okButton);
            // A second tap right after the retry begins, while the retried entry is still on its
            // way.
            form.Create();

            // Sleeps a millisecond at each check, so frames do not spin while the request is in
            // flight.
            Assert.True(Until(() => { System.Threading.Thread.Sleep(1); return form.isDone; }));
            // More frames give any second entry time to reach the server before the requests are
            // counted.
            EngineHost.Run(20);
            var entries = server.Requests.FindAll(r => r.Path == "/api/User/Entry");
            Assert.Single(entries);
            // The single entry carries the UUID that was saved, so the retry reused it.
            Assert.Contains(PlayerPrefs.GetString("UUIDTEST"), entries[0].Body);
        }

        // A game error on entry: the error dialog; the tutorial ends, and closing goes to the title, unless MErrors.Type is 1.
        [Theory]
        [InlineData(1, false)]
        [InlineData(2, true)]
        public void UserCreate_GameError_EndsTheTutorialUnlessType1(int type, bool ends)
        {
            // The error's Type row in the master DB decides whether the tutorial ends.
            Table(MasterDb(Path.Combine(fake, "master.db")), new MErrors { Id = 1, ErrorCode = "E2001", Type = type });
            Write("api/User/Entry", "{\"ErrorCode\": \"E2001\"}");
            new GameObject("flow").AddComponent<TutorialStartupFlow>();
            var form = new GameObject("form").AddComponent<UserCreate>();
            form.Setup();
            form.Create();

            Assert.True(Until(() => Dialogs.isShowDialog));
            // Unity destroys objects at the end of a frame, so one step lets a destroyed flow
            // compare equal to null.
            EngineHost.Step();
            Assert.Equal(ends, TutorialStartupFlow.Instance == null);
            Click(Dialogs.CurrentDialog.okButton);
            Assert.Equal(ends, Changer.IsChanging);
            // A game error never marks the form done.
            Assert.False(form.isDone);
        }

        [Fact]
        public void TutorialSkip_ConfirmsBeforeSkipping()
        {
            var skip = new GameObject("skip").AddComponent<TutorialSkip>();
            bool skipped = false;
            skip.onSkipCallback = () => skipped = true;
            // Init builds the children looked up below.
            skip.Init();
            var skipBtn = Child<UnityEngine.UI.Button>(skip, "skipBtn");
            var root = skip.transform.Find("skipConfirmRoot").gameObject;
            var confirm = skip.transform.Find("skipConfirmObj").gameObject;

            skipBtn.onClick.Invoke();
            Assert.True(confirm.activeSelf);
            // The NG button closes the confirm box without calling the skip callback.
            Click(Child<UIButton>(skip, "ngBtn"));
            Assert.False(confirm.activeSelf);
            Assert.False(skipped);

            skipBtn.onClick.Invoke();
            Click(Child<UIButton>(skip, "okBtn"));
            Assert.True(skipped);
            Assert.False(confirm.activeSelf);
            // After a confirmed skip the confirm box is hidden, but its root stays active.
            Assert.True(root.activeSelf);
        }

        [Fact]
        public void TutorialTasks_SwitchTheGuard_AndPressButtons()
        {
            var flow = new GameObject("flow").AddComponent<TutorialStartupFlow>();
            var guard = flow.transform.Find("guard").gameObject;

            // GuardClose and GuardOpen switch the flow's guard child off and on.
            var close = new GuardClose();
            close.OnStart();
            Assert.Equal(BehaviorDesigner.Runtime.Tasks.TaskStatus.Success, close.OnUpdate());
            Assert.False(guard.activeSelf);
            var open = new GuardOpen();
            open.OnStart();
            open.OnUpdate();
            Assert.True(guard.activeSelf);

            // InvokeButtonProgram presses the named UI's button each update and always succeeds.
            int clicks = 0;
            var target = new GameObject("StartButton", typeof(RectTransform)).AddComponent<UnityEngine.UI.Button>();
            target.onClick.AddListener(() => clicks++);
            var invoke = new InvokeButtonProgram { targetButtonUiName = "StartButton" };
            invoke.OnStart();
            Assert.Equal(BehaviorDesigner.Runtime.Tasks.TaskStatus.Success, invoke.OnUpdate());
            Assert.Equal(1, clicks);
        }

        // A main menu button hands its eBtnList id to the menu, which changes to that scene and stacks the one it leaves.
        [Fact]
        public void MainMenu_Button_OpensTheSceneOfItsId()
        {
            // The constructor's builder makes the room, its menu UI and the main menu.
            SceneManager.LoadScene("MyroomScene");
            Assert.True(Until(() => SceneReady("MyroomScene")));
            var ui = UnityEngine.Object.FindObjectOfType<MyroomUIObject>();

            Click(ui.Shop_Btn);  // no scene for this id: stays
            Assert.False(Changer.IsChanging);
            Click(ui.Gatya_Btn);

            Assert.True(Until(() => SceneReady("GachaTopScene")));
            // Leaving MyroomScene pushed it on the back stack.
            Assert.Equal(new[] { "MyroomScene" }, Changer.PrevStack);
            // Going to the title clears the back stack.
            UIControler.Instance.ChangeNextSceneTitle();
            Assert.Empty(Changer.PrevStack);
        }

        // The seed shipped with the code becomes the master DB (REALIZE_MASTER_DB) that the gacha scene reads.
        [Fact]
        public void MasterSeed_BuildsTheDbTheGachaSceneReads()
        {
            // The seed DB is built inside the temp folder, so Dispose removes it along with the
            // folder.
            Environment.SetEnvironmentVariable(MasterData.DbSetting, Path.Combine(fake, "seed", "master.db"));
            Realize.Start.MasterSeed.Build();
            // GachaInfo is outside SetConnection, so it is switched here and restored in the
            // finally block.
            ApiClient.Settings.GachaInfo = Connection.FakeResponse;
            try
            {
                // Replaces the constructor's empty gacha scene with the real builder that reads
                // the seeded DB.
                EngineHost.RegisterScene("GachaTopScene", Realize.Start.GachaScene.Build);
                PlayerPrefs.SetString("UUIDTEST", "uuid-1");
                SceneManager.LoadScene(ErrorSettings.GO_TO_TITLE_SCENE);
                Assert.True(Until(() => SceneReady("MyroomScene")));
                Changer.ChangeNext("GachaTopScene");
                Assert.True(Until(() => SceneReady("GachaTopScene")));
                Assert.Equal(1, GachaDatas.Instance.NowGachaGroup.Id);
                Assert.Equal(new[] { 1, 2 }, GachaDatas.Instance.gachaList.Select(g => g.Id));
                Assert.Equal("ユーグ", GachaDatas.Instance.pickupItems.Single().name);
            }
            finally
            {
                ApiClient.Settings.GachaInfo = Connection.Server;
            }
        }

        // The program: a run exits 1 when the --then scene has no builder, or when an exception escaped a frame; the
        // run's end writes PlayerPrefs, so the new user's UUID is there for the next run.
        [Fact]
        public void Program_ExitsOne_OnNoBuilderOrAnException_AndSavesPlayerPrefs()
        {
            string savedData = EngineHost.DataPath;
            // The throwing builder is removed in the finally block, so no other test finds it.
            Realize.Start.Scenes.Builders["Throwing"] = () => new GameObject("x").AddComponent<Throwing>();
            try
            {
                // No builder exists for the --then scene, so the run returns 1.
                Assert.Equal(1, Realize.Start.Program.Main(new[] { "--then", "NoSuchScene" }));
                // The run keeps its data in the temp folder and is capped at 300 frames; the
                // exception from Start makes it return 1.
                Assert.Equal(1, Realize.Start.Program.Main(new[] { "--data", fake, "--then", "Throwing", "--frames", "300" }));
                // Pointing DataPath at the run's folder reads the PlayerPrefs that the run saved
                // there.
                EngineHost.DataPath = fake;
                Assert.True(Guid.TryParse(PlayerPrefs.GetString("UUIDTEST"), out _));
            }
            finally
            {
                Realize.Start.Scenes.Builders.Remove("Throwing");
                EngineHost.DataPath = savedData;
            }
        }
    }
}
