/*
 * Tests the asset bundle layer: bundle naming rules, the loader cache and its policies, load
 * operations, the loaders for weapons, accessories, masks, voices, monsters and stages, the
 * character attacher, animator sequence states and the example components. xUnit builds a new
 * instance for each test, so each test gets its own temporary folder, and ABLoader.bundleBaseURL
 * points at it. Init writes a manifest there and runs ABLoader.Init, while Prefab and Cached put
 * assets straight into the shared ABLoaderCache.instance. Coroutines advance frame by frame
 * through EngineHost, either through Run or through RunUntil on something an example component
 * produces. The constructor and Dispose reset static loader state.
 */
using AssetBundles;
using AssetImport;
using Realize.MapChip;
using Realize.UI.Banner;
using UnityEngine.SceneManagement;
using static Realize.Tests.TestSupport;

namespace Realize.Tests
{
    /// <summary>
    /// The bundles are those a text manifest in a temporary folder (ABLoader.bundleBaseURL) lists; their assets
    /// are the stand-in's blank ones. A model with import data is a prefab asset put in the loader cache beforehand.
    /// </summary>
    [Collection("Engine")]
    public class AssetBundleTests : IDisposable
    {
        /// <summary>
        /// Empty component that only exists to host coroutines started by Run.
        /// </summary>
        public class Host : MonoBehaviour { }

        /// <summary>
        /// A new Guid for every instance keeps tests from sharing files. The trailing slash lets
        /// the tests build paths by plain concatenation, as in dir + "late" or dir + f.
        /// </summary>
        readonly string dir = Path.Combine(Path.GetTempPath(), "ab_" + Guid.NewGuid().ToString("N")) + "/";

        /// <summary>
        /// Resets the engine host and the shared cache before every test. ForgetAll drops entries
        /// left by earlier tests, and SetDefaultPolicy undoes any SetInQuestPolicy call that Prefab
        /// or Cached made in an earlier test.
        /// </summary>
        public AssetBundleTests()
        {
            EngineHost.Reset();
            Directory.CreateDirectory(dir);
            ABLoader.bundleBaseURL = dir;
            ABLoaderCache.instance.ForgetAll();
            ABLoaderCache.instance.SetDefaultPolicy();
        }

        /// <summary>
        /// Puts back the static values that tests change: the base URL and the retry-popup flag. It
        /// also deletes the folder along with every file a test wrote into it.
        /// </summary>
        public void Dispose()
        {
            ABLoader.bundleBaseURL = null;
            AssetBundleManager.isDisplayRetryPop = false;
            Directory.Delete(dir, true);
        }

        /// <summary>Writes the manifest listing one bundle per asset (named by ABNameRules) and runs ABLoader.Init.</summary>
        void Init(params string[] assets)
        {
            // The manifest is named after the platform and lists one Info_i entry per asset, with
            // an empty dependency map. Calling Init() with no assets writes a manifest with no
            // bundles, which tests use when every asset they need is already in the cache.
            File.WriteAllText(dir + Utility.GetPlatformName() + ".manifest", "ManifestFileVersion: 0\nAssetBundleManifest:\n  AssetBundleInfos:\n"
                + string.Concat(assets.Select((a, i) => "    Info_" + i + ":\n      Name: " + ABNameRules.BundleName(a) + "\n      Dependencies: {}\n")));
            Run(ABLoader.Init());
        }

        /// <summary>A prefab asset with the component T, cached under key as if loaded before.</summary>
        static T Prefab<T>(string key) where T : Component
        {
            // The prefab is found by its bare file name, so "ply0001_a00_body00_mdl.prefab" loads
            // the resource "ply0001_a00_body00_mdl", while the cache key keeps the full name.
            var prefab = Resources.Load<T>(Path.GetFileNameWithoutExtension(key));
            // QuestPolicyCachesEverythingDefaultOnlyItsGroups shows that the default policy drops
            // entries outside its groups, so the policy is switched first to make sure the entry
            // is kept.
            ABLoaderCache.instance.SetInQuestPolicy();
            ABLoaderCache.instance.Entry(key, prefab.gameObject);
            return prefab;
        }

        /// <summary>A text asset (a map chip table), cached as if loaded before.</summary>
        static void Cached(string name, string text)
        {
            // Same reason as in Prefab: without the in-quest policy the default policy could
            // refuse the entry.
            ABLoaderCache.instance.SetInQuestPolicy();
            ABLoaderCache.instance.Entry(name, new TextAsset(text) { name = name });
        }

        /// <summary>
        /// Drives one coroutine to completion and fails the test if it is still running after
        /// maxFrames frames (3000 by default).
        /// </summary>
        static void Run(IEnumerator routine, int maxFrames = 3000)
        {
            bool done = false;
            // Each call makes a new host object. The callback given to Then is what sets done, and
            // RunUntil polls done every frame.
            new GameObject("host").AddComponent<Host>().StartCoroutine(Then(routine, () => done = true));
            Assert.True(EngineHost.RunUntil(() => done, maxFrames));
        }

        /// <summary>
        /// Creates an example component on its own GameObject, named after the type. setup runs
        /// right after AddComponent, so fields such as assetName are assigned before the host steps
        /// a single frame.
        /// </summary>
        static T Example<T>(Action<T> setup) where T : MonoBehaviour
        {
            var c = new GameObject(typeof(T).Name).AddComponent<T>();
            setup(c);
            return c;
        }

        /// <summary>
        /// Character model used by several tests. Its bundle name and cache key both come from this
        /// full file name.
        /// </summary>
        const string Char = "ply0001_a00_body00_mdl.prefab";

        /// <summary>
        /// The bundle path is the folder taken from the name's prefix, then the bundle name, then
        /// ".assetbundle" and the platform suffix. "Voice_A.wav" expects the name lowercased,
        /// placed under snd and prefixed with snd_. Weapon names need no file extension.
        /// </summary>
        [Theory]
        [InlineData("ply0001_a00_body00_mdl.prefab", "ply/ply0001_a00_body00_mdl.assetbundle.linux")]
        [InlineData("mot_a.wav", "mot/mot_a.assetbundle.linux")]
        [InlineData("Voice_A.wav", "snd/snd_voice_a.assetbundle.linux")]
        [InlineData("wpn_1hs_3001_a00_mdl", "wpn/wpn_1hs_3001_a00_mdl.assetbundle.linux")]
        public void BundleNameHasFolderAndPlatform(string asset, string bundle)
        {
            Assert.Equal(bundle, ABNameRules.BundleName(asset));
        }

        /// <summary>
        /// The type comes from the name. "mot_ply_tex" expects AnimationClip even though it ends in
        /// _tex, so the mot_ prefix takes priority over the suffix. A weapon model matches none of
        /// the rules and falls back to UnityEngine.Object.
        /// </summary>
        [Theory]
        [InlineData("mot_ply_tex", typeof(AnimationClip))]
        [InlineData("a/material/ply001", typeof(Material))]
        [InlineData("ply001_tex", typeof(Texture2D))]
        [InlineData("ply001_mdl", typeof(GameObject))]
        [InlineData("herosetting_ply001", typeof(ScriptableObject))]
        [InlineData("scechap_01", typeof(ScriptableObject))]
        [InlineData("ui_icon_1", typeof(Sprite))]
        [InlineData("areamap_1", typeof(Sprite))]
        [InlineData("wpn_1hs_3001_a00_mdl", typeof(UnityEngine.Object))]
        public void AssetTypeByName(string path, Type type)
        {
            Assert.Equal(type, ABNameRules.GetAssetType(path));
        }

        /// <summary>
        /// FileName is expected to accept backslashes as separators. RemoveBundleExtensions removes
        /// both the folder and ".assetbundle.android", so the platform suffix does not need to
        /// match the current platform.
        /// </summary>
        [Fact]
        public void PathUtilNormalizesAndRemovesExtension()
        {
            Assert.Equal("a/b/c", AssetPathUtil.RemoveExtension("a/b/c.png"));
            Assert.Equal("c.png", AssetPathUtil.FileName("a\\b\\c.png"));
            Assert.Equal("ply001_mdl", ABNameRules.RemoveBundleExtensions("dir/ply001_mdl.assetbundle.android"));
        }

        /// <summary>
        /// Of the five files only x/ply_b.prefab matches. The Test folder is excluded by
        /// excludeString, ply_c.mat has the wrong extension, acc_d does not start with "ply", and
        /// ply_e.PREFAB fails because the extension comparison is case-sensitive.
        /// </summary>
        [Fact]
        public void LabelSettingExcludesByPathAndMatchesPrefixAndExactExtension()
        {
            foreach (var f in new[] { "Test/ply_a.prefab", "x/ply_b.prefab", "x/ply_c.mat", "x/acc_d.prefab", "x/ply_e.PREFAB" })
            {
                Directory.CreateDirectory(Path.GetDirectoryName(dir + f));
                File.WriteAllText(dir + f, "");
            }
            var label = new LabelSetting { folderPath = dir, prefix = "ply", extension = ".prefab", excludeString = "Test" };
            Assert.True(label.isValid);
            Assert.Equal(new[] { dir + "x/ply_b.prefab" }, label.GetMatchFiles());
        }

        /// <summary>
        /// The include pattern matches ui_a.png and ui_a_old.png, and the .meta file is expected
        /// not to count. An empty regex would match every name, so the "" row checks that an empty
        /// exclude pattern removes nothing (2 files), while "_old" removes one (1 file).
        /// </summary>
        [Theory]
        [InlineData("", 2)]
        [InlineData("_old", 1)]
        public void InternalAssetSettingEmptyExcludeExcludesNothing(string exclude, int count)
        {
            File.WriteAllText(dir + "ui_a.png", "");
            File.WriteAllText(dir + "ui_a_old.png", "");
            File.WriteAllText(dir + "ui_a.png.meta", "");
            var setting = new LabelInternalAssetSetting();
            // These fields are private, so the test sets them through reflection by name. Renaming
            // one breaks this test at run time, not at compile time.
            foreach (var (field, value) in new[] { ("folderPath", dir), ("includePattern", "ui_.*\\.png"), ("excludePattern", exclude), ("format", "{0}") })
                typeof(LabelInternalAssetSetting).GetField(field, System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance).SetValue(setting, value);
            Assert.Equal(count, setting.GetMatchFiles().Length);
        }

        /// <summary>
        /// The hold type comes from the style token after "wpn_": 1hs, dsw, glv and shd each map to
        /// their own type. A name that is not a weapon gives Unknown.
        /// </summary>
        [Theory]
        [InlineData("wpn_1hs_3001_a00_mdl", WeaponHoldType.Single)]
        [InlineData("wpn_dsw_0001_a00_mdl", WeaponHoldType.TwoSword)]
        [InlineData("wpn_glv_0001_a00_mdl", WeaponHoldType.Grove)]
        [InlineData("wpn_shd_0001_a00_mdl", WeaponHoldType.LeftHand)]
        [InlineData("acc0001_00_mdl", WeaponHoldType.Unknown)]
        public void WeaponHoldTypeByStyle(string name, WeaponHoldType type)
        {
            Assert.Equal(type, AssetNameRules.GetWeaponHoldType(name));
        }

        /// <summary>
        /// The loop stores eight entries, stepping a frame after each one. Fetching ply0000 then
        /// makes it the most recently used entry, so storing a ninth entry is expected to evict
        /// ply0001, the oldest entry left, while keeping ply0000.
        /// </summary>
        [Fact]
        public void CacheEvictsTheLeastRecentlyFetched()
        {
            var cache = new ABLoaderCache();
            for (int i = 0; i < 8; i++)
            {
                cache.Entry(string.Format("ply{0:0000}_a00_body00_mdl", i), new GameObject());
                EngineHost.Step();
            }
            Assert.NotNull(cache.FetchCache("ply0000_a00_body00_mdl"));
            EngineHost.Step();
            cache.Entry("ply0008_a00_body00_mdl", new GameObject());
            Assert.True(cache.HasCache("ply0000_a00_body00_mdl"));
            Assert.False(cache.HasCache("ply0001_a00_body00_mdl"));
            Assert.True(cache.HasCache("ply0008_a00_body00_mdl"));
        }

        /// <summary>
        /// Under the default policy "stage_object_a" is not kept. Under the in-quest policy it is
        /// kept and can be found as "dir/stage_object_a", so lookups ignore the folder part.
        /// Switching back to the default policy drops the entry again.
        /// </summary>
        [Fact]
        public void QuestPolicyCachesEverythingDefaultOnlyItsGroups()
        {
            var cache = new ABLoaderCache();
            cache.Entry("stage_object_a", new GameObject());
            Assert.False(cache.HasCache("stage_object_a"));
            cache.SetInQuestPolicy();
            cache.Entry("stage_object_a", new GameObject());
            Assert.True(cache.HasCache("dir/stage_object_a"));
            cache.SetDefaultPolicy();
            Assert.False(cache.HasCache("stage_object_a"));
        }

        /// <summary>
        /// Object.Destroy takes effect at the end of the frame, which is why the test steps once
        /// before checking. BannerCache keeps the first sprite stored under a key and ignores the
        /// second Entry. Both caches are expected to report a destroyed asset as missing.
        /// </summary>
        [Fact]
        public void DestroyedAssetsMissInBothCaches()
        {
            var cache = new ABLoaderCache();
            var go = new GameObject();
            cache.Entry("ui_icon_1", go);
            var first = new Sprite();
            BannerCache.instance.Entry("banner", first);
            BannerCache.instance.Entry("banner", new Sprite());
            Assert.Same(first, BannerCache.instance.Get("banner"));
            UnityEngine.Object.Destroy(go);
            UnityEngine.Object.Destroy(first);
            EngineHost.Step();
            Assert.False(cache.HasCache("ui_icon_1"));
            Assert.False(BannerCache.instance.HasCache("banner"));
        }

        /// <summary>
        /// The operation is not done before any frame runs. After Run it holds an active instance
        /// named without the extension, at the position passed to LoadAndInstantiateAsset, with no
        /// error message.
        /// </summary>
        [Fact]
        public void LoadInstantiatesFromTheBundleFolder()
        {
            Init(Char);
            var op = ABLoader.instance.LoadAndInstantiateAsset("ply0001_a00_body00_mdl.prefab", new Vector3(1, 2, 3), Quaternion.identity);
            Assert.False(op.IsDone());
            Run(op);
            var go = op.GetAsset<GameObject>();
            Assert.Equal("ply0001_a00_body00_mdl", go.name);
            Assert.True(go.activeInHierarchy);
            Assert.Equal(new Vector3(1, 2, 3), go.transform.position);
            Assert.Null(op.ErrorMessage());
        }

        /// <summary>
        /// Once the first load has put the sprite in the cache, a second load finishes at once and
        /// returns the same object. The unlisted name checks a different path: Exec alone completes
        /// the operation, and the event delivers null.
        /// </summary>
        [Fact]
        public void CachedAssetFinishesAtOnceAndMissingBundleGivesNull()
        {
            Init("ui_icon_1.png");
            var first = ABLoader.instance.LoadAsset("ui_icon_1.png");
            Run(first);
            var again = ABLoader.instance.LoadAsset("ui_icon_1.png");
            Assert.True(again.IsDone());
            Assert.Same(first.GetAsset<Sprite>(), again.GetAsset<Sprite>());

            // received starts as a non-null object, so the later null assertion also proves the
            // listener actually ran.
            UnityEngine.Object received = new GameObject();
            var missing = new ABOperationLoadAsset("nothing.prefab");
            missing.onAbLoaderEvent.AddListener(o => received = o);
            missing.Exec();
            Assert.True(missing.IsDone());
            Assert.Null(received);
        }

        /// <summary>
        /// The registered builder runs when the scene loads, so finding stage01_root proves that
        /// the scene came from its listed bundle.
        /// </summary>
        [Fact]
        public void SceneLoadsFromItsBundle()
        {
            EngineHost.RegisterScene("stage01", () => new GameObject("stage01_root"));
            Init("stage01.unity");
            var op = ABLoader.instance.LoadScene("stage01", true);
            Run(op);
            Assert.Null(op.ErrorMessage());
            Assert.NotNull(GameObject.Find("stage01_root"));
        }

        /// <summary>
        /// With the retry popup enabled, each Update on a missing file counts a retry, giving 2
        /// after two updates. Once the file exists, two more updates finish the download with no
        /// error and one more retry counted, for a total of 3.
        /// </summary>
        [Fact]
        public void DownloaderRetriesUntilTheFileIsThere()
        {
            AssetBundleManager.isDisplayRetryPop = true;
            var d = Downloader.Download(dir + "late");
            d.Update();
            d.Update();
            Assert.Equal(2, d.retryCount);
            Assert.False(d.isDone);
            File.WriteAllText(dir + "late", "x");
            d.Update();
            d.Update();
            Assert.True(d.isDone);
            Assert.Null(d.error);
            Assert.Equal(3, d.retryCount);
        }

        /// <summary>
        /// Get matches only the exact name it was enqueued under, extension included, so
        /// "ui_icon_2" returns null. Dequeue hands back assets in the order they were enqueued.
        /// </summary>
        [Fact]
        public void UtilityGetsByTheExactNameAndDequeuesInOrder()
        {
            Init("ui_icon_1.png", "ui_icon_2.png");
            var utility = new ABLoaderUtility();
            utility.Enqueue("ui_icon_1.png");
            utility.Enqueue("ui_icon_2.png");
            Run(utility.Sync());
            Assert.Equal("ui_icon_2", utility.Get<Sprite>("ui_icon_2.png").name);
            Assert.Null(utility.Get<Sprite>("ui_icon_2"));
            Assert.Equal("ui_icon_1", utility.Dequeue<Sprite>().name);
        }

        /// <summary>
        /// Times are summed element-wise within the "ply" group, and the shorter array counts as
        /// zero: {1,2} plus {1,2,4} gives {2,4,4}. count is 2 assets. The expected GetTime(1) of 2
        /// equals the summed 4 at index 1 over that count of 2.
        /// </summary>
        [Fact]
        public void StatisticsSumTimesByGroupAndAsset()
        {
            var s = new ABStatistics();
            s.Add("ply0001_mdl", new[] { 1f, 2f }, new[] { 1, 1 });
            s.Add("ply0002_mdl", new[] { 1f, 2f, 4f }, new[] { 1, 2, 3 });
            Assert.Equal(new[] { 2f, 4f, 4f }, s.allData["ply"].time);
            Assert.Equal(2, s.allData["ply"].count);
            Assert.Equal(2, s.allAssetData.Count);
            Assert.Equal(2f, s.allData["ply"].GetTime(1));
            s.Add("npc0001_mdl", new[] { 1f, 2f }, new[] { 1, 1 });
            s.Add("npc0002_mdl", new[] { 1f, 1f }, new[] { 1, 1 });
            // Each asset keeps its own times. npc0001 stays {1,2} even after npc0002 has been
            // added to the same group.
            Assert.Equal(new[] { 1f, 2f }, s.allAssetData["npc0001_mdl"].time); // the group's sum is not the first asset's
        }

        /// <summary>
        /// Every model here comes from the cache. A two-sword style loads two weapons from a single
        /// name. A glove also loads its "_l_" left-hand model, so the second load returns both
        /// names in that order. Dispose runs between the two loads.
        /// </summary>
        [Fact]
        public void WeaponLoaderCopiesTwoSwordsAndLoadsTheGloveLeftHand()
        {
            Init();
            foreach (var w in new[] { "wpn_dsw_0001_a00_mdl", "wpn_glv_0002_a00_mdl", "wpn_glv_0002_a00_l_mdl" })
                Prefab<ImportDataWeapon>(w + ".prefab");
            var loader = new ABWeaponLoader();
            Run(loader.Load("wpn_dsw_0001_a00_mdl", 0));
            Assert.Equal(2, loader.weapons.Length);
            Assert.Equal(WeaponHoldType.TwoSword, loader.loadWeaponHoldType);
            loader.Dispose();
            Run(loader.Load("wpn_glv_0002_a00_mdl", 0));
            Assert.Equal(new[] { "wpn_glv_0002_a00_mdl", "wpn_glv_0002_a00_l_mdl" }, loader.weapons.Select(w => w.name));
        }

        /// <summary>
        /// Numbers and variations are paired by index, and names take the form
        /// acc{number}_{variation}_mdl. Number 4 with variation 0 has no cached prefab and is
        /// expected to be left out, leaving two accessories.
        /// </summary>
        [Fact]
        public void AccessoryLoaderLoadsByNumberAndVariation()
        {
            Init();
            Prefab<ImportDataAccessory>("acc0001_00_mdl.prefab");
            Prefab<ImportDataAccessory>("acc0003_02_mdl.prefab");
            var loader = new ABAccessoryLoader();
            Run(loader.Load(new[] { 1, 3, 4 }, new[] { 0, 2, 0 }));
            Assert.Equal(new[] { "acc0001_00_mdl", "acc0003_02_mdl" }, loader.accessories.Select(a => a.name));
        }

        /// <summary>
        /// The b01 variation of ply0001 is loadable because its texture bundle is listed and the
        /// a00 base model is too. c02 has no bundle, so CanLoad is false. Loading b01 instantiates
        /// the a00 prefab and records "b01" as the requested variation.
        /// </summary>
        [Fact]
        public void PrefabLoaderLoadsAVariationThroughItsBaseModel()
        {
            Init(Char, "ply0001_b01_body00_tex.png");
            Assert.True(ABPrefabLoader.CanLoad("ply0001_b01_body00_mdl"));
            Assert.False(ABPrefabLoader.CanLoad("ply0001_c02_body00_mdl"));
            var loader = new ABPrefabLoader();
            Run(loader.LoadAndInstantiateAsset("ply0001_b01_body00_mdl"));
            Assert.Equal("b01", loader.requestedVariationName);
            Assert.Equal("ply0001_a00_body00_mdl", loader.DequeuePrefab().name);
        }

        /// <summary>
        /// Three mask bundles are listed, but only the two that belong to ply0001 are loaded, and
        /// they start hidden. Asking for mouth 1, which was not listed, returns null.
        /// </summary>
        [Fact]
        public void MaskLoaderLoadsTheCharactersMasksHidden()
        {
            Init("ply0001_eye04_mdl", "ply0001_mouth05_mdl", "ply0002_eye01_mdl");
            var masks = new ABMaskModelLoader();
            Run(masks.LoadAllMask("ply0001_a00_body00_mdl"));
            Assert.True(masks.isDone);
            Assert.Equal(2, masks.allChachedObjects.Count());
            Assert.False(masks.GetEyeModel(4).activeSelf);
            Assert.NotNull(masks.GetMouthModel(5));
            Assert.Null(masks.GetMouthModel(1));
        }

        /// <summary>
        /// Load fills the clip only for voices that have an asset. vo_none keeps a null clip. After
        /// the first clip is cleared, LoadSlow is expected to fill it again.
        /// </summary>
        [Fact]
        public void VoiceLoaderFillsTheClipsThatExist()
        {
            Init("vo_ply0001_atk.wav");
            ABLoaderCache.instance.SetInQuestPolicy();
            ABLoaderCache.instance.Entry("vo_ply0001_atk.wav", Resources.Load<AudioClip>("vo_ply0001_atk"));
            var voices = new List<HeroSetting.VoiceData> { new HeroSetting.VoiceData { name = "vo_ply0001_atk" }, new HeroSetting.VoiceData { name = "vo_none" } };
            var loader = new ABVoiceLoader();
            Run(loader.Load(voices));
            Assert.NotNull(voices[0].clip);
            Assert.Null(voices[1].clip);
            voices[0].clip = null;
            Run(loader.LoadSlow());
            Assert.NotNull(voices[0].clip);
        }

        /// <summary>
        /// Monster 12 is expected to load mon0012_a00_body00_mdl as the last child of the proxy's
        /// object. The monster view then shares the proxy's animator, gets a sound emitter, and has
        /// its AI switched on.
        /// </summary>
        [Fact]
        public void MonsterProxyBuildsTheMonsterAndGivesItsViewTheAnimator()
        {
            Init("mon0012_a00_body00_mdl.prefab");
            var go = new GameObject("monster", typeof(Realize.Battle.View.Monster), typeof(Realize.Battle.View.BehaviourTreeAIControl));
            var proxy = go.AddComponent<ABMonsterModelProxy>();
            Run(proxy.Load(12, null));
            var monster = go.GetComponent<Realize.Battle.View.Monster>();
            Assert.Equal("mon0012_a00_body00_mdl", go.transform.GetChild(go.transform.childCount - 1).name);
            Assert.Same(proxy.loadedAnimator, monster.animator);
            Assert.NotNull(monster.seEmitter);
            Assert.True(go.GetComponent<Realize.Battle.View.BehaviourTreeAIControl>().isAIEnabled);
        }

        /// <summary>
        /// ABStageEffect is added after the stage loads, and Unload is expected to destroy it. The
        /// extra Step lets the deferred destruction happen, and effect == null relies on Unity's
        /// equality check for destroyed objects. Unload also clears lastLoadedEnvName to an empty
        /// string.
        /// </summary>
        [Fact]
        public void StageLoadsASceneAndUnloadRemovesItsEffects()
        {
            EngineHost.RegisterScene("field01", () => new GameObject("field01_root"));
            Init();
            Run(ABStageLoader.Load("field01"));
            Assert.Equal("field01", ABStageLoader.lastLoadedEnvName);
            Assert.Equal("field01", SceneManager.GetActiveScene().name);
            Run(ABStageLoader.Load("field01")); // already open: activated and kept as the last loaded
            Assert.Equal("field01", ABStageLoader.lastLoadedEnvName);
            var effect = new GameObject("fx").AddComponent<ABStageEffect>();
            Run(ABStageLoader.Unload());
            EngineHost.Step();
            Assert.Equal(string.Empty, ABStageLoader.lastLoadedEnvName);
            Assert.True(effect == null);
        }

        /// <summary>
        /// The table has four cells, one of them -1, and the test expects three chips under the
        /// builder. The cell at 1,1 lands at (2,0,2). Unload is expected to destroy the builder,
        /// clear isMapchipBuilding and unload the navmesh base scene.
        /// </summary>
        [Fact]
        public void MapChipTableBuildsChipsOnTheNavMeshPlane()
        {
            EngineHost.RegisterScene(ABStageLoader.navMeshBaseScene, () => new GameObject("navmesh"));
            Init("map0001_01_chip");
            Cached("map0001_01_chip", "0,1\n-1,4");
            Run(ABStageLoader.Load("map0001_01_chip"));
            var builder = ABStageLoader.lastMapchipBuilder;
            Assert.True(ABStageLoader.isMapchipBuilding);
            Assert.Equal(3, builder.transform.childCount);
            Assert.Equal(new Vector3(2, 0, 2), builder.transform.Find("chip_1_1_HalfHalf").localPosition);
            Run(ABStageLoader.Unload());
            EngineHost.Step();
            Assert.False(ABStageLoader.isMapchipBuilding);
            Assert.True(builder == null);
            Assert.False(SceneManager.GetSceneByName(ABStageLoader.navMeshBaseScene).isLoaded);
        }

        /// <summary>
        /// The counters prove that a second Load of pvp01 does not build it again and only
        /// reactivates the root the test had hidden. A different PVP stage loaded while pvp01 is
        /// open is built once and becomes the last loaded stage.
        /// </summary>
        [Fact]
        public void PvpSceneLoadsOnceThenIsOnlyReactivated()
        {
            int builds = 0;
            EngineHost.RegisterScene("pvp01", () => { builds++; new GameObject("pvp01_root"); });
            int otherBuilds = 0;
            EngineHost.RegisterScene("pvp02", () => { otherBuilds++; });
            Init("pvp01.unity", "pvp02.unity");
            Run(ABStageLoader.Load("pvp01"));
            var root = GameObject.Find("pvp01_root");
            root.SetActive(false);
            Run(ABStageLoader.Load("pvp01"));
            Assert.Equal(1, builds);
            Assert.True(root.activeSelf);
            Assert.Equal("pvp01", ABStageLoader.lastLoadedEnvName);
            Run(ABStageLoader.Load("pvp02")); // another PVP stage while pvp01 is open is loaded
            Assert.Equal((1, "pvp02"), (otherBuilds, ABStageLoader.lastLoadedEnvName));
        }

        /// <summary>
        /// Bare weapon with only a hold type set, for the attacher tests.
        /// </summary>
        static ImportDataWeapon Weapon(WeaponHoldType type = WeaponHoldType.Single)
        {
            var w = new GameObject("w").AddComponent<ImportDataWeapon>();
            w.weaponHoldType = type;
            return w;
        }

        /// <summary>
        /// Of three weapons only two are equipped: the first on the right hand and the second on
        /// the left. Both take weaponEquipCorrect as their local position and weaponScale on every
        /// axis. UnequipWeapon returns the two and detaches them from their parents.
        /// </summary>
        [Fact]
        public void AttacherEquipsTwoWeaponsAtMostRightThenLeft()
        {
            var ch = new GameObject("char").AddComponent<ImportDataChar>();
            ch.GetConfig().weaponEquipCorrect = new Vector3(0, 1, 0);
            ch.GetConfig().weaponScale = 0.5f;
            var ws = new[] { Weapon(), Weapon(), Weapon() };
            var attacher = new CharacterAttacher(ch);
            attacher.EquipWeapon(ws);
            Assert.Same(ch.rightWeapon, ws[0].transform.parent);
            Assert.Same(ch.leftWeapon, ws[1].transform.parent);
            Assert.Null(ws[2].transform.parent);
            Assert.Equal(new Vector3(0, 1, 0), ws[0].transform.localPosition);
            Assert.Equal(new Vector3(0.5f, 0.5f, 0.5f), ws[1].transform.localScale);
            Assert.Equal(2, attacher.UnequipWeapon().Length);
            Assert.Null(ws[0].transform.parent);
        }

        /// <summary>
        /// For LeftHand weapons the order is reversed: the first goes to the left hand and the
        /// second to the right.
        /// </summary>
        [Fact]
        public void LeftHandWeaponTakesTheLeftHandFirstThenTheRight()
        {
            var ch = new GameObject("char").AddComponent<ImportDataChar>();
            var ws = new[] { Weapon(WeaponHoldType.LeftHand), Weapon(WeaponHoldType.LeftHand) };
            new CharacterAttacher(ch).EquipWeapon(ws);
            Assert.Same(ch.leftWeapon, ws[0].transform.parent);
            Assert.Same(ch.rightWeapon, ws[1].transform.parent);
        }

        /// <summary>
        /// The scale comes from the character's accessoryScale times the accessory's attach scale
        /// for the character's body size: 1.2 × 0.5 = 0.6. The accessory is parented to the point
        /// named after its position.
        /// </summary>
        [Fact]
        public void AccessoryScaleIsCharScaleTimesAttachScale()
        {
            var ch = new GameObject("char").AddComponent<ImportDataChar>();
            ch.GetConfig().accessoryScale = 1.2f;
            ch.GetConfig().bodyScaleType = BodySizeType.L;
            var acc = new GameObject("acc").AddComponent<ImportDataAccessory>();
            acc.GetConfig().position = AccessoryPosition.acc_c_head_top;
            acc.GetConfig().attachScales[(int)BodySizeType.L] = 0.5f;
            new CharacterAttacher(ch).AttachAccessory(acc);
            Assert.Equal("acc_c_head_top", acc.transform.parent.name);
            Assert.Equal(0.6f, acc.transform.localScale.x, 4);
        }

        /// <summary>
        /// Expected cases: dont_hide never conflicts. An acc_point and a hat conflict at the same
        /// position. Two acc_points at different positions do not conflict. Two hats conflict even
        /// at different positions. A hat and a mask at the same position do not.
        /// </summary>
        [Theory]
        [InlineData(AccessoryCategory.dont_hide, AccessoryPosition.acc_c_head_top, AccessoryCategory.dont_hide, AccessoryPosition.acc_c_head_top, false)]
        [InlineData(AccessoryCategory.acc_point, AccessoryPosition.acc_c_head_top, AccessoryCategory.hat, AccessoryPosition.acc_c_head_top, true)]
        [InlineData(AccessoryCategory.acc_point, AccessoryPosition.acc_c_head_top, AccessoryCategory.acc_point, AccessoryPosition.acc_c_hip_b, false)]
        [InlineData(AccessoryCategory.hat, AccessoryPosition.acc_c_head_top, AccessoryCategory.hat, AccessoryPosition.acc_c_hip_b, true)]
        [InlineData(AccessoryCategory.hat, AccessoryPosition.acc_c_head_top, AccessoryCategory.mask, AccessoryPosition.acc_c_head_top, false)]
        public void AccessoryConflicts(AccessoryCategory c, AccessoryPosition p, AccessoryCategory bc, AccessoryPosition bp, bool conflict)
        {
            Assert.Equal(conflict, CharacterAttacher.IsConflict(c, p, bc, bp));
        }

        /// <summary>
        /// On entering the sequence, the start behaviour clears gotoSeqLoop. After 31 frames it
        /// sets the flag again. The end behaviour resets transitTo to 0 and clears both flags, and
        /// the loop behaviour is expected to keep normalizedTime below 1.
        /// </summary>
        [Fact]
        public void SequenceStatesGoFromStartToLoopAndTheEndClearsThem()
        {
            var animator = new GameObject("a").AddComponent<Animator>();
            animator.Play("seq", 0, 0f);
            animator.SetBool("gotoSeqLoop", true);
            var start = ScriptableObject.CreateInstance<BaseAnimatorEventCharSeqStart>();
            start.OnStateEnter(animator, animator.GetCurrentAnimatorStateInfo(0), 0);
            start.OnStateUpdate(animator, animator.GetCurrentAnimatorStateInfo(0), 0);
            Assert.False(animator.GetBool("gotoSeqLoop"));
            EngineHost.Run(31);
            start.OnStateUpdate(animator, animator.GetCurrentAnimatorStateInfo(0), 0);
            Assert.True(animator.GetBool("gotoSeqLoop"));

            animator.SetInteger("transitTo", 2);
            animator.SetBool("gotoSeqEnd", true);
            ScriptableObject.CreateInstance<BaseAnimatorEventCharSeqEnd>().OnStateUpdate(animator, animator.GetCurrentAnimatorStateInfo(0), 0);
            Assert.Equal(0, animator.GetInteger("transitTo"));
            Assert.False(animator.GetBool("gotoSeqLoop") || animator.GetBool("gotoSeqEnd"));

            ScriptableObject.CreateInstance<BaseAnimatorEventCharLoopState>().OnStateUpdate(animator, animator.GetCurrentAnimatorStateInfo(0), 0);
            Assert.True(animator.GetCurrentAnimatorStateInfo(0).normalizedTime < 1f);
        }

        /// <summary>
        /// The position is set after the component is created but before any frame runs, and the
        /// loaded model is expected to take it.
        /// </summary>
        [Fact]
        public void LoadExamplePlacesTheModelAtItsPosition()
        {
            Init(Char);
            var ex = Example<AssetBundleLoadExample>(e => e.assetName = "ply0001_a00_body00_mdl.prefab");
            ex.transform.position = new Vector3(4, 0, 0);
            Assert.True(EngineHost.RunUntil(() => GameObject.Find("ply0001_a00_body00_mdl") != null, 300));
            Assert.Equal(new Vector3(4, 0, 0), GameObject.Find("ply0001_a00_body00_mdl").transform.position);
        }

        /// <summary>
        /// The instance is expected under a parent named after the asset with "(Proxy)" added.
        /// </summary>
        [Fact]
        public void ProxyExampleGetsTheInstanceUnderItsProxy()
        {
            Init(Char);
            Example<AssetBundleProxyExample>(e => e.assetName = "ply0001_a00_body00_mdl.prefab");
            Assert.True(EngineHost.RunUntil(() => GameObject.Find("ply0001_a00_body00_mdl") != null, 300));
            Assert.Equal("ply0001_a00_body00_mdl(Proxy)", GameObject.Find("ply0001_a00_body00_mdl").transform.parent.name);
        }

        [Fact]
        public void SceneExampleLoadsTheScene()
        {
            EngineHost.RegisterScene("stage02", () => new GameObject("stage02_root"));
            Init("stage02.unity");
            Example<AssetBundleSceneExample>(e => { e.sceneName = "stage02"; e.isAdditive = true; });
            Assert.True(EngineHost.RunUntil(() => GameObject.Find("stage02_root") != null, 300));
        }

        /// <summary>
        /// The icon name without its extension is expected to be the sprite's name.
        /// </summary>
        [Fact]
        public void IconExampleSetsTheSprite()
        {
            Init("ui_icon_hero_1.png");
            var ex = Example<LoadIconExample>(e => e.spriteAssetName = "ui_icon_hero_1.png");
            Assert.True(EngineHost.RunUntil(() => ex.image.sprite != null, 300));
            Assert.Equal("ui_icon_hero_1", ex.image.sprite.name);
        }

        /// <summary>
        /// The second model in the list is expected at local x 0.5, one step to the right of the
        /// first.
        /// </summary>
        [Fact]
        public void VariationExampleLinesModelsUpByXStep()
        {
            Init(Char, "ply0001_b01_body00_tex.png");
            var ex = Example<ModelVariationExample>(e => e.prefabNameList = new[] { "ply0001_a00_body00_mdl", "ply0001_b01_body00_mdl" });
            Assert.True(EngineHost.RunUntil(() => ex.transform.childCount == 2, 300));
            Assert.Equal(new Vector3(0.5f, 0, 0), ex.transform.GetChild(1).localPosition);
        }

        /// <summary>
        /// The character and the weapon come from the cache. The wait ends once the weapon has a
        /// parent, and that parent must be the character's right-hand point.
        /// </summary>
        [Fact]
        public void EquipExampleHoldsTheWeaponInTheRightHand()
        {
            Init();
            Prefab<ImportDataChar>(Char);
            Prefab<ImportDataWeapon>("wpn_1hs_3001_a00_mdl.prefab");
            Example<LoadAndEquipExample>(e => { e.charAssetName = "ply0001_a00_body00_mdl"; e.weaponAssetName = "wpn_1hs_3001_a00_mdl"; });
            Assert.True(EngineHost.RunUntil(() => GameObject.Find("wpn_1hs_3001_a00_mdl")?.transform.parent != null, 300));
            var ch = GameObject.Find("ply0001_a00_body00_mdl").GetComponent<ImportDataChar>();
            Assert.Same(ch.rightWeapon, GameObject.Find("wpn_1hs_3001_a00_mdl").transform.parent);
        }

        /// <summary>
        /// Accessory number 1 with no variations given is expected to load acc0001_00_mdl and
        /// attach it at acc_c_head_b.
        /// </summary>
        [Fact]
        public void AttachExamplePutsAccessoriesOnTheirPoints()
        {
            Init();
            Prefab<ImportDataChar>(Char);
            Prefab<ImportDataAccessory>("acc0001_00_mdl.prefab");
            Example<LoadAndAttachAccessoryExample>(e => { e.charAssetName = "ply0001_a00_body00_mdl"; e.loadAccessoryNumbers = new[] { 1 }; });
            Assert.True(EngineHost.RunUntil(() => GameObject.Find("acc0001_00_mdl")?.transform.parent != null, 300));
            Assert.Equal("acc_c_head_b", GameObject.Find("acc0001_00_mdl").transform.parent.name);
        }

        /// <summary>
        /// shownMasks counts every eye and mouth object of ply0001 in the scene. The first example
        /// leaves 2. The second adds eyes 4 and 5 and mouth 5 for a total of 4, and after 400 more
        /// frames the count drops back to 2.
        /// </summary>
        [Fact]
        public void MaskExamplesShowTheChosenMasksThenHideThem()
        {
            Init("ply0001_eye04_mdl", "ply0001_eye05_mdl", "ply0001_mouth05_mdl");
            Prefab<ImportDataChar>(Char);
            Func<int> shownMasks = () => GameObject.FindObjectsOfType<Transform>().Count(t => t.name.StartsWith("ply0001_eye") || t.name.StartsWith("ply0001_mouth"));
            Example<LoadMaskModelExample>(e => e.characterAssetName = "ply0001_a00_body00_mdl");
            Assert.True(EngineHost.RunUntil(() => shownMasks() == 2, 300));
            Example<LoadMaskModelMoreExample>(e => { e.characterAssetName = "ply0001_a00_body00_mdl"; e.eyeIdList = new[] { 4, 5 }; e.mouthIdList = new[] { 5 }; });
            EngineHost.Run(30);
            Assert.Equal(4, shownMasks());
            EngineHost.Run(400);
            Assert.Equal(2, shownMasks());
        }

        /// <summary>
        /// Once the NPC model exists, its animator should switch to transitTalk with the talk-loop
        /// clip placed in the "stub_talk" slot of the override controller, and later set
        /// gotoSeqEnd.
        /// </summary>
        [Fact]
        public void NpcExampleAlternatesTalkAndIdle()
        {
            Init("npc0000_a00_body00_mdl.prefab", "mot_npc0000_ev_idle", "mot_npc0000_ev_talk_loop");
            Example<Npc0000Example>(e => { });
            Assert.True(EngineHost.RunUntil(() => GameObject.Find("npc0000_a00_body00_mdl") != null, 300));
            var animator = GameObject.Find("npc0000_a00_body00_mdl").GetComponent<Animator>();
            Assert.True(EngineHost.RunUntil(() => animator.GetInteger("transitTo") == AnimatorEventChar.transitTalk, 300));
            Assert.Equal("mot_npc0000_ev_talk_loop", ((AnimatorOverrideController)animator.runtimeAnimatorController)["stub_talk"].name);
            Assert.True(EngineHost.RunUntil(() => animator.GetBool("gotoSeqEnd"), 300));
        }

        /// <summary>
        /// Weapons are shown one at a time. While the first weapon is shown the second does not
        /// exist yet, and the bow appears later. The animator must reach transitTalk, and in the
        /// end the character root and its accessories are destroyed.
        /// </summary>
        [Fact]
        public void CharacterFactoryExampleShowsWeaponsInTurnThenDisposes()
        {
            Init("mot_1hs_fm_cute_bt_idle", "mot_common_both_ev_talk_loop");
            Prefab<ImportDataChar>(Char);
            foreach (var w in new[] { "wpn_1hs_3001_a00_mdl", "wpn_1hs_3002_a00_mdl", "wpn_1hs_3004_a00_mdl", "wpn_bow_0000_a00_mdl" })
                Prefab<ImportDataWeapon>(w + ".prefab");
            foreach (var a in new[] { "acc0001_00_mdl", "acc0003_00_mdl", "acc0004_00_mdl" })
                Prefab<ImportDataAccessory>(a + ".prefab");
            Example<CharacterFactoryExample>(e => { });
            Assert.True(EngineHost.RunUntil(() => GameObject.Find("wpn_1hs_3001_a00_mdl") != null, 300));
            Assert.NotNull(GameObject.Find("ply0001_a00_body00_mdl_root"));
            Assert.Null(GameObject.Find("wpn_1hs_3002_a00_mdl"));
            Assert.Equal("acc_c_head_b", GameObject.Find("acc0001_00_mdl").transform.parent.name);
            Assert.True(EngineHost.RunUntil(() => GameObject.Find("wpn_bow_0000_a00_mdl") != null, 600));
            var animator = GameObject.Find("ply0001_a00_body00_mdl").GetComponent<Animator>();
            Assert.True(EngineHost.RunUntil(() => animator.GetInteger("transitTo") == AnimatorEventChar.transitTalk, 60));
            Assert.True(EngineHost.RunUntil(() => GameObject.Find("ply0001_a00_body00_mdl_root") == null, 600));
            Assert.Null(GameObject.Find("acc0004_00_mdl"));
        }

        /// <summary>
        /// A one-line table builds chip_1_0_Floor2x2. After 160 more frames the example is expected
        /// to have destroyed it.
        /// </summary>
        [Fact]
        public void MapChipExampleBuildsThenDestroysAfterFiveSeconds()
        {
            Init("map0002_01_chip");
            Cached("map0002_01_chip", "1,1");
            Example<LoadMapChipTableExample>(e => e.loadMapChipTableName = "map0002_01_chip");
            Assert.True(EngineHost.RunUntil(() => GameObject.Find("chip_1_0_Floor2x2") != null, 300));
            EngineHost.Run(160);
            Assert.Null(GameObject.Find("chip_1_0_Floor2x2"));
        }

        /// <summary>
        /// The pool is found by its object name and is expected to end up with 11 children, report
        /// ready, and emit the example fireball.
        /// </summary>
        [Fact]
        public void EffectPoolExampleFillsThePool()
        {
            Example<EffectPoolExample>(e => { });
            Assert.True(EngineHost.RunUntil(() => GameObject.Find("I am an effect pool.") != null, 10));
            var pool = GameObject.Find("I am an effect pool.").GetComponent<Realize.Effect.EffectPool>();
            Assert.True(EngineHost.RunUntil(() => pool.transform.childCount == 11, 300));
            Assert.True(pool.isReady);
            Assert.NotNull(pool.Emit("ef_example_fireball"));
        }

        /// <summary>
        /// DataPath points at the test folder so the example reads the two JSON files written here.
        /// The finally block restores it so later tests see the original path. The quest's
        /// conditional player (masterId 3, level 5) is expected to lead to CharSetting 3, whose
        /// baseHeroId is 11.
        /// </summary>
        [Fact]
        public void LevelMapExampleLoadsTheQuestMapAndItsForcedPlayer()
        {
            var dataPath = EngineHost.DataPath;
            EngineHost.DataPath = dir;
            try
            {
                Directory.CreateDirectory(dir + "Resources/Battle/LevelMap");
                Directory.CreateDirectory(dir + "Resources/Battle/CharSetting");
                File.WriteAllText(dir + "Resources/Battle/LevelMap/quest_7.json", "{\"conditionalPlayer\":{\"masterId\":3,\"level\":5}}");
                File.WriteAllText(dir + "Resources/Battle/CharSetting/3.json", "{\"baseHeroId\":11}");
                Init();
                var ex = Example<BattleLevelMapLoadExample>(e => e.loadQuestId = 7);
                // Reads the example's private fields by name through reflection, so renaming a
                // field breaks this test at run time.
                Func<string, object> field = name => typeof(BattleLevelMapLoadExample).GetField(name, System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance).GetValue(ex);
                Assert.True(EngineHost.RunUntil(() => field("condCharSetting") != null, 300));
                Assert.Equal(5, ((Realize.Battle.Controller.LevelMap)field("levelMap")).conditionalPlayer.level);
                Assert.Equal(11, ((Realize.Battle.Controller.BattleCharSettingData)field("condCharSetting")).baseHeroId);
            }
            finally
            {
                EngineHost.DataPath = dataPath;
            }
        }

        /// <summary>
        /// With a single stage and a one-second interval, the last loaded name is expected to
        /// become "field02" and later return to empty.
        /// </summary>
        [Fact]
        public void StageExampleCyclesTheStages()
        {
            EngineHost.RegisterScene("field02", () => new GameObject("field02_root"));
            Init();
            Example<StageLoaderExample>(e => { e.envNames = new[] { "field02" }; e.intervalSec = 1; });
            Assert.True(EngineHost.RunUntil(() => ABStageLoader.lastLoadedEnvName == "field02", 300));
            Assert.True(EngineHost.RunUntil(() => ABStageLoader.lastLoadedEnvName == string.Empty, 300));
        }

        /// <summary>
        /// A cached weapon is expected to become the example's only child, under its own name.
        /// </summary>
        [Fact]
        public void ExhibitionExampleParentsTheWeapon()
        {
            Init();
            Prefab<ImportDataWeapon>("wpn_1hs_3001_a00_mdl.prefab");
            var ex = Example<ExhibitionFactoryExample>(e => e.accOrWpnModelName = "wpn_1hs_3001_a00_mdl");
            Assert.True(EngineHost.RunUntil(() => ex.transform.childCount == 1, 300));
            Assert.Equal("wpn_1hs_3001_a00_mdl", ex.transform.GetChild(0).name);
        }
    }
}
