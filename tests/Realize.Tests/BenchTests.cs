/*
 * Exercises a benchmark flow and its helper components inside a simulated engine host. A bench run
 * builds a grid of cube clones between two corners, counts down, collects timer reports into the
 * shared BenchResult, and returns to the menu scene. The collected reports become population
 * statistics that are mailed as a JSON attachment to a local SMTP receiver. The menu itself drives
 * a whole run and then mails the report. The remaining tests cover the UI helpers: mask motion and
 * material, waiting on an animation, an icon following a target, a header singleton and a record
 * popup. EngineHost, BenchResult.Instance and BenchMailSetting.port are static state shared by
 * every test.
 */
using System.Text;
using System.Text.RegularExpressions;
using Newtonsoft.Json.Linq;
using UnityEngine.SceneManagement;

namespace Realize.Tests
{
    /// <summary>
    /// Tests in the same xUnit collection never run in parallel, which matters because the host,
    /// the result singleton and the mail port are static and each test rewrites them.
    /// </summary>
    [Collection("Engine")]
    public class BenchTests
    {
        /// <summary>
        /// xUnit builds a new instance per test, so the host is reset before each one; both scenes
        /// get empty builders so the bench can load its scene and later return to the menu.
        /// </summary>
        public BenchTests()
        {
            EngineHost.Reset();
            EngineHost.RegisterScene("_BenchTestScene", () => { });
            EngineHost.RegisterScene(Bench.menuSceneName, () => { });
        }

        /// <summary>
        /// With these corners a 3-row, 2-column grid spreads z from 0 to 10 in steps of 10/(3-1)=5
        /// and x over 0 and 20, all at y 0, as the first test checks.
        /// </summary>
        static BenchMeasureSettingsData Setting(int rows, int cols, int count, int frames = 3, int skip = 0)
        {
            var s = ScriptableObject.CreateInstance<BenchMeasureSettingsData>();
            s.topLeft = new Vector3(0f, 1f, 10f);
            s.bottomRight = new Vector3(20f, 0f, 0f);
            s.zRowNum = rows; s.xColNum = cols; s.measureCount = count; s.measureFrameNum = frames; s.skipMeasureNum = skip;
            return s;
        }

        /// <summary>
        /// Collects the world positions of the grid clones, found by their instantiated name.
        /// </summary>
        static List<Vector3> Placed() =>
            UnityEngine.Object.FindObjectsOfType<Transform>().Where(t => t.name == "BenchCube(Clone)").Select(t => t.position).ToList();

        // The grid is built, the countdown runs 2 s, measureCount reports are collected, then the menu scene.
        [Fact]
        public void BenchRun_BuildsGrid_CountsDown_CollectsReports_AndGoesBackToMenu()
        {
            BenchTestObjectBuilder.CreateAndStartBench("grid", new BenchAssetData { assetName = "BenchCube" }, Setting(3, 2, 3));
            // Step budgets in RunUntil bound each wait so a stalled run fails instead of hanging.
            Assert.True(EngineHost.RunUntil(() => Placed().Count > 0, 100));
            var expected = new[] { 0f, 5f, 10f }.SelectMany(z => new[] { 0f, 20f }.Select(x => new Vector3(x, 0f, z)));
            // Both sides are sorted by z then x, so the order in which the grid is instantiated
            // does not matter.
            Assert.Equal(expected.OrderBy(v => v.z).ThenBy(v => v.x), Placed().OrderBy(v => v.z).ThenBy(v => v.x));
            Assert.NotNull(GameObject.Find("FloorPlane"));

            // The countdown is timed from the frame the grid appeared; the 1.9–2.2 s window allows
            // for frame granularity around the 2 s wait.
            float built = Time.time;
            Assert.True(EngineHost.RunUntil(() => GameObject.Find("BenchSceneMain") != null, 200));
            Assert.InRange(Time.time - built, 1.9f, 2.2f);
            Assert.False(GameObject.Find("BenchSceneMain").GetComponent<BenchSceneMain>().showGUI);

            // Returning to the menu marks the end of measuring, after which the "grid" entry holds
            // exactly measureCount reports.
            Assert.True(EngineHost.RunUntil(() => SceneManager.GetActiveScene().name == Bench.menuSceneName, 200));
            var timer = BenchResult.Instance.GetTimerRawData()["grid"];
            Assert.Equal(3, timer.reportList.Count);
            // Total time includes update time, so each report's total must be at least its update
            // value.
            Assert.All(timer.reportList, r => Assert.True(r.msecValues[BenchCategories.T9_Total] >= r.msecValues[BenchCategories.T0_Update]));
            // One more frame lets the scene change destroy the clones and the builder object.
            EngineHost.Step();
            Assert.Empty(Placed());
            Assert.Null(GameObject.Find("BenchTestObjectBuilder"));
        }

        // One row and one column sit on the min corner (no divide by zero); measureCount 0 never ends the run.
        [Fact]
        public void SingleCell_SitsAtMinCorner_AndZeroMeasureCountNeverEnds()
        {
            // measureCount 0 with one frame per report: the run keeps producing reports and never
            // returns to the menu.
            BenchTestObjectBuilder.CreateAndStartBench("one", new BenchAssetData { assetName = "BenchCube" }, Setting(1, 1, 0, 1));
            EngineHost.Run(200);
            Assert.Equal(new[] { new Vector3(0f, 0f, 0f) }, Placed());
            // With one frame per report, 200 frames yield well over 100 reports while the bench
            // scene stays active.
            Assert.True(BenchTimer.Instance.reportList.Count > 100);
            Assert.Equal("_BenchTestScene", SceneManager.GetActiveScene().name);
        }

        // Nothing on the grid (an empty asset, no rows, or a scene asset, loaded whole): no floor, no clones, yet the
        // countdown and the measuring still run.
        [Theory]
        [InlineData("", 2, false)]
        [InlineData("BenchCube", 0, false)]
        [InlineData("BenchStage", 2, true)]
        public void NoGrid_StillMeasures(string asset, int rows, bool isScene)
        {
            // The stage scene's builder creates a "Stage" object, so its presence shows whether
            // the asset was loaded as a whole scene.
            EngineHost.RegisterScene("BenchStage", () => new GameObject("Stage"));
            BenchTestObjectBuilder.CreateAndStartBench("nogrid", new BenchAssetData { assetName = asset, isScene = isScene }, Setting(rows, 2, 1));
            Assert.True(EngineHost.RunUntil(() => GameObject.Find("BenchSceneMain") != null, 300));
            Assert.Equal(isScene, GameObject.Find("Stage") != null);
            Assert.Null(GameObject.Find("FloorPlane"));
            Assert.Empty(Placed());
            Assert.True(EngineHost.RunUntil(() => SceneManager.GetActiveScene().name == Bench.menuSceneName, 300));
            // measureCount 1 leaves exactly one report, even with no grid at all.
            Assert.Single(BenchResult.Instance.GetTimerRawData()["nogrid"].reportList);
        }

        // Population variance and the report line.
        [Fact]
        public void Statistics_PopulationVariance_AndReportLine()
        {
            // For 1, 2 and 3 the mean is 2, the squared deviations 1, 0 and 1 sum to 2, and
            // dividing by n=3 rather than n-1 gives 0.667.
            var st = new BenchStatistics(new[] { 1f, 2f, 3f });
            Assert.Equal(2f / 3f, st.var, 5);
            Assert.Equal(Math.Sqrt(2.0 / 3.0), st.stddev, 5);
            // The report line holds the average, the count, the min and max, and the variance,
            // each to two decimals.
            Assert.Equal(string.Format("{0:f2} n 3 r {1:f2} {2:f2} v {3:f2}", 2f, 1f, 3f, 0.67f), st.ToReport());
            // An empty input sets num to 0 but leaves the previous average of 2 in place.
            st.Calc(new float[0]);
            Assert.Equal(0, st.num);
            Assert.Equal(2f, st.ave);
        }

        /// <summary>
        /// Each value becomes one report because measureFrameNum is 1; update is half the total, so
        /// totals 9, 2 and 4 give updates 4.5, 1 and 2.
        /// </summary>
        static BenchTimer Timer(params float[] totals)
        {
            var t = new BenchTimer { dumpLog = false };
            t.SetMeasureFrameNum(1);
            foreach (var v in totals) { t.Add(BenchCategories.T9_Total, v); t.Add(BenchCategories.T0_Update, v / 2); t.EndFrame(); }
            return t;
        }

        /// <summary>
        /// The reporter reads the measure setting from measureSetting.data, which lets a test pass
        /// a wrong ScriptableObject type.
        /// </summary>
        static BenchConfig Config(ScriptableObject data) { var c = new BenchConfig(); c.measureSetting.data = data; return c; }

        /// <summary>
        /// Takes the MIME part after the data.json headers, from the blank line up to the next
        /// boundary, removes the base64 line breaks and decodes it as UTF-8.
        /// </summary>
        static string Attachment(string mail)
        {
            var m = Regex.Match(mail, "name=data.json.*?\r\n\r\n(.*?)\r\n--", RegexOptions.Singleline);
            return Encoding.UTF8.GetString(Convert.FromBase64String(m.Groups[1].Value.Replace("\r\n", "")));
        }

        // The JSON report (name, the three tables, skipped reports) arrives by STARTTLS mail at the receiver.
        [Fact]
        public void Report_MailsJsonTables_ToTheReceiver()
        {
            // The revision is read from Resources/svn_revision.txt under the data path, so a
            // temporary directory stands in for it; the trailing newline does not reach the name
            // "rev1234".
            string dir = Directory.CreateTempSubdirectory().FullName, dataPath = EngineHost.DataPath;
            Directory.CreateDirectory(Path.Combine(dir, "Resources"));
            File.WriteAllText(Path.Combine(dir, "Resources", "svn_revision.txt"), "1234\n");
            var result = new BenchResult();
            // With skipMeasureNum 1 set below, the first report (total 9) is dropped, leaving
            // totals 2 and 4.
            result.AddTimerData("t1", Timer(9f, 2f, 4f));
            try
            {
                EngineHost.DataPath = dir;
                using (var rx = new SmtpReceiver.SmtpReceiver())
                {
                    // The reporter sends to whatever port this static field holds, so each test
                    // points it at its own receiver.
                    BenchMailSetting.port = rx.Port;
                    new BenchSpreadSheetReporter().Report(result, "cfgA", Config(Setting(3, 2, 3, 5, 1)));
                    var mail = Assert.Single(rx.mails);
                    Assert.True(mail.tls);
                    Assert.Equal("bench-report@mail.example", mail.from);
                    Assert.Equal(new[] { "bench-report+bench@mail.example" }, mail.to);
                    Assert.Matches("Subject: rev1234 .*: Realize Bench", mail.data);

                    var json = JObject.Parse(Attachment(mail.data));
                    Assert.Equal("rev1234/cfgA", (string)json["name"]);
                    var tables = json["tables"].ToDictionary(t => (string)t["name"], t => t["body"].Select(r => r["values"].Select(v => (string)v).ToArray()).ToList());
                    Assert.Equal(new[] { "basic information", "summary", "detail" }, tables.Keys);
                    Assert.Contains(new[] { "revision", "rev1234" }, tables["basic information"]);
                    Assert.Contains(new[] { "skipMeasureNum", "1" }, tables["basic information"]);
                    // The summary row gives the average (2+4)/2=3, an empty cell, then min 2 and
                    // max 4.
                    Assert.Equal(new[] { new[] { "summary" }, new[] { "t1", "3", "", "2", "4" } }, tables["summary"]);
                    var detail = tables["detail"];
                    Assert.Equal(14, detail.Count);
                    Assert.Equal(new[] { new[] { "detail" }, new string[0], new[] { "t1" } }, detail.Take(3));
                    // Update values 1 and 2 give an average of 1.5, min 1 and max 2.
                    Assert.Equal(new[] { "T0_Update", "1.5", "", "1", "2" }, detail[3]);
                    // A category row with no samples reports zeros.
                    Assert.Equal(new[] { "4", "0", "", "0", "0" }, detail[7]);
                    Assert.Equal(new[] { "T9_Total", "3", "", "2", "4" }, detail[12]);
                }
            }
            finally { EngineHost.DataPath = dataPath; Directory.Delete(dir, true); }
        }

        // The report fails before anything is sent: a setting that is no BenchMeasureSettingsData, every report skipped,
        // or a receiver whose certificate is not trusted (the code accepts no policy error).
        [Theory]
        [InlineData(0)]
        [InlineData(1)]
        [InlineData(2)]
        public void Report_Fails_AndNothingIsReceived(int fault)
        {
            var result = new BenchResult();
            result.AddTimerData("t", Timer(1f, 2f));
            // Fault 0 passes a plain ScriptableObject; fault 1 skips 2 of only 2 reports; fault 2
            // keeps a valid setting but uses a receiver whose certificate is not trusted.
            var cfg = Config(fault == 0 ? ScriptableObject.CreateInstance<ScriptableObject>() : Setting(1, 1, 2, 1, fault == 1 ? 2 : 0));
            using (var rx = new SmtpReceiver.SmtpReceiver(trust: fault != 2))
            {
                BenchMailSetting.port = rx.Port;
                var e = Record.Exception(() => new BenchSpreadSheetReporter().Report(result, "x", cfg));
                // The expected exception type is picked from the array by the fault index.
                Assert.IsType(new[] { typeof(InvalidCastException), typeof(InvalidOperationException), typeof(System.Security.Authentication.AuthenticationException) }[fault], e);
                Assert.Empty(rx.mails);
            }
        }

        // As the program starts them: the menu scene starts its unfinished run, is back once it is measured, and
        // with every run done mails the report instead of starting one again.
        [Fact]
        public void BenchMenu_RunsItsRun_ThenMailsTheReport()
        {
            // Registers the program's real menu builder in place of the empty one from the
            // constructor, so the menu starts the bench itself.
            EngineHost.RegisterScene(Bench.menuSceneName, Realize.Start.Scenes.Builders[Bench.menuSceneName]);
            // Clearing the stored results makes the menu see its run as unfinished and start it.
            BenchResult.Instance.GetTimerRawData().Clear();
            using (var rx = new SmtpReceiver.SmtpReceiver())
            {
                BenchMailSetting.port = rx.Port;
                SceneManager.LoadScene(Bench.menuSceneName);
                Assert.True(EngineHost.RunUntil(() => rx.mails.Count > 0, 400));
                Assert.Equal(5, BenchResult.Instance.GetTimerRawData()["grid 5x5"].reportList.Count);
                // The mailed name ends with the menu's configuration name after the revision
                // prefix.
                Assert.EndsWith("/small", (string)JObject.Parse(Attachment(rx.mails[0].data))["name"]);
                // After mailing, a few more frames show the menu stays put instead of starting
                // another run.
                EngineHost.Run(10);
                Assert.Equal(Bench.menuSceneName, SceneManager.GetActiveScene().name);
            }
        }

        /// <summary>
        /// The 0.01 tolerance absorbs float error from interpolation and screen projection.
        /// </summary>
        static bool Near(Vector3 a, Vector3 b) => (a - b).magnitude < 0.01f;

        // The mask glides corner to corner, 2 s a leg, each pick avoiding the last two picks.
        [Fact]
        public void MaskMove_GlidesToCorners_AvoidingTheLastTwoPicks()
        {
            var t = new GameObject("mask").AddComponent<MaskObjMove>().transform;
            EngineHost.Run(30);
            // After 30 steps the mask sits at the midpoint between the origin and the (-250, 530)
            // corner.
            Assert.True(Near(new Vector3(-125f, 265f, 0f), t.localPosition));
            var corners = new[] { new Vector3(-250, 530, 0), new Vector3(250, 530, 0), new Vector3(-250, -530, 0), new Vector3(250, -530, 0) };
            var hits = new List<int>();
            for (int i = 0; i < 60 * 16; i++)
            {
                EngineHost.Step();
                int c = Array.FindIndex(corners, v => Near(v, t.localPosition));
                // A corner is recorded only when it is reached and differs from the last one
                // recorded, so frames spent resting on a corner count once.
                if (c >= 0 && (hits.Count == 0 || hits[hits.Count - 1] != c)) hits.Add(c);
            }
            Assert.True(hits.Count >= 12);
            // Each recorded corner, from the fourth on, must differ from the two before it.
            for (int i = 3; i < hits.Count; i++) Assert.DoesNotContain(hits[i], new[] { hits[i - 1], hits[i - 2] });
        }

        // The mask's position (local or world), size and shader switches.
        [Fact]
        public void MaskObj_PlacesSizesAndSwitchesNineSlice()
        {
            var parent = new GameObject("p");
            parent.transform.position = new Vector3(10f, 20f, 5f);
            var go = new GameObject("m", typeof(MeshRenderer));
            go.transform.SetParent(parent.transform, false);
            var mask = go.AddComponent<MaskObj>();
            // With true the offset is applied locally, so the parent at (10, 20, 5) plus (1, 2)
            // gives (11, 22, 5); with false it becomes the world position (1, 2, 0).
            mask.SetTransform(new Vector2(1f, 2f), true);
            Assert.Equal(new Vector3(11f, 22f, 5f), go.transform.position);
            mask.SetTransform(new Vector2(1f, 2f), false);
            Assert.Equal(new Vector3(1f, 2f, 0f), go.transform.position);
            mask.SetSize(3f, 4f);
            // Reading material gives the renderer's own material, which the mask's setters also
            // change.
            var mat = go.GetComponent<MeshRenderer>().material;
            Assert.Equal(new Vector2(3f, 4f), mask.GetSize());
            mask.SetNineSlice(true);
            Assert.Equal(1, mat.GetInt("_NineSlice"));
            mask.SetNineSlice(false);
            Assert.Equal(0, mat.GetInt("_NineSlice"));
            mat.SetTexture("_MainTex", new Texture2D(64, 32));
            // The source size is the main texture's pixel size, 64 by 32 here.
            Assert.Equal(new Vector2(64f, 32f), mask.GetTextruSrcSize());
        }

        // A coroutine waits while the layer keeps its state and the state has not run to its end (1 s here).
        [Theory]
        [InlineData(5f, 1f)]
        [InlineData(0.3f, 0.3f)]
        public void WaitForAnimation_EndsAtStateEnd_OrAtOnceOnAnotherState(float changeAt, float endsAt)
        {
            var anim = new GameObject("a").AddComponent<Animator>();
            anim.Play("Attack", 0, 0f);
            float done = -1f;
            // The local iterator records the time at which the wait ended, and -1 means it has not
            // ended yet.
            IEnumerator Wait() { yield return new WaitForAnimation(anim, 0); done = Time.time; }
            // MaskObj only serves as a MonoBehaviour host for the coroutine.
            anim.gameObject.AddComponent<MaskObj>().StartCoroutine(Wait());
            // In the first case the state ends at 1 s, long before the switch at 5 s; in the
            // second, the switch to Idle at 0.3 s ends the wait at once.
            EngineHost.RunUntil(() => Time.time >= changeAt || done >= 0f);
            anim.Play("Idle", 0, 0f);
            EngineHost.RunUntil(() => done >= 0f, 100);
            // The 0.1 s margin allows for the frame on which the coroutine resumes.
            Assert.InRange(done, endsAt, endsAt + 0.1f);
        }

        // The icon follows its target on the screen, in its parent's space, scaled down with the target's depth.
        [Fact]
        public void IconName_FollowsTarget_ScaledByDepth()
        {
            var canvas = new GameObject("canvas", typeof(RectTransform));
            canvas.transform.position = new Vector3(5f, 5f, 0f);
            var icon = new GameObject("icon", typeof(RectTransform));
            icon.transform.SetParent(canvas.transform, false);
            var follow = icon.AddComponent<GetIconName>();
            var root = new GameObject("root");
            // The target's world position is root (0, 0, 7) plus its local (1, 2, 0), so adding
            // the offset gives (1, 3, 7), the point projected below.
            root.transform.localPosition = new Vector3(0f, 0f, 7f);
            var target = new GameObject("target");
            target.transform.SetParent(new GameObject("mid").transform, false);
            target.transform.parent.SetParent(root.transform, false);
            target.transform.localPosition = new Vector3(1f, 2f, 0f);
            follow.targetTrans = target.transform;
            follow.offset = new Vector3(0f, 1f, 0f);
            follow.uiCamera = new GameObject("cam").AddComponent<Camera>();
            // One step lets the follower's per-frame update run once.
            EngineHost.Step();
            var screen = follow.uiCamera.WorldToScreenPoint(new Vector3(1f, 3f, 7f));
            // The screen point is taken into the canvas's local space, which is where the icon's
            // local position is set.
            Assert.True(Near((Vector2)canvas.transform.InverseTransformPoint(screen), icon.transform.localPosition));
            // At a depth of 7 the icon is scaled to 0.85.
            Assert.True(Near(Vector3.one * 0.85f, icon.transform.localScale));
        }

        // The header object is reached through the accessor's single instance.
        [Fact]
        public void HeaderAccessor_GivesTheSceneHeader()
        {
            var header = new GameObject("Header").AddComponent<HeaderAccessor>();
            header.obj = new GameObject("HeaderRoot");
            Assert.Same(header, SingletonMonoBehaviour<HeaderAccessor>.Instance);
            Assert.Equal("HeaderRoot", HeaderAccessor.Instance.obj.name);
        }

        // The battle record popup: texts filled from the record (anew on each Init), shown from scale zero, gone once closed.
        [Fact]
        public void BattleRecordPopup_FillsRecord_OpensAndIsDestroyedOnClose()
        {
            var popup = new GameObject("popup").AddComponent<Realize.UI.MainMenu.PlayerStatus.BattleRecordPopup>();
            var texts = new[] { "Wins {win}", "{win}/{battle}" }.Select(t => { var x = new GameObject("t").AddComponent<UnityEngine.UI.Text>(); x.text = t; return x; }).ToArray();
            var strings = popup.GetComponentInChildren<Realize.UI.MainMenu.PlayerStatus.PlayerStatusReplaceStrings>();
            // The private text array is set by reflection so that the popup's replace strings fill
            // these texts.
            strings.GetType().GetField("battleRecordTexts", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance).SetValue(strings, texts);
            var param = new Realize.UI.MainMenu.PlayerStatus.PlayerStatusReplaceStrings.Param();
            param.values["win"] = "3"; param.values["battle"] = "5";
            popup.Init(param);
            param.values["win"] = "4";
            // The second Init still finds the placeholders, so the texts are rebuilt from their
            // templates rather than from the text left by the first Init.
            popup.Init(param);
            Assert.Equal(new[] { "Wins 4", "4/5" }, texts.Select(t => t.text));
            var window = popup.GetComponentInChildren<WindowController>();
            // Ten frames let the window grow from scale zero to full size.
            EngineHost.Run(10);
            Assert.Equal(Vector3.one, window.transform.localScale);
            window.StartCloseWindow();
            EngineHost.Run(10);
            // Unity's overloaded equality makes a destroyed object compare equal to null, which
            // shows the popup was destroyed on close.
            Assert.True(popup == null);
        }
    }
}
