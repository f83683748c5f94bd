// Stand-in for Unity's UnityEngine.SceneManagement: scenes are built by builders registered with EngineHost.RegisterScene.
using System;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine.SceneManagement
{
    public enum LoadSceneMode { Single, Additive }

    public partial struct Scene : IEquatable<Scene>
    {
        internal int handle;
        public string name => SceneManager.names.TryGetValue(handle, out var n) ? n : null;
        public bool isLoaded => SceneManager.loaded.Contains(this);
        public bool IsValid() => handle != 0;
        /// <summary>
        /// Built from a fixed folder and the scene name, where Unity returns the scene asset's real
        /// path.
        /// </summary>
        public string path => name == null ? "" : "Assets/Scenes/" + name + ".unity";
        public GameObject[] GetRootGameObjects()
        {
            var h = handle;
            return EngineHost.objects.Where(g => g.transform.parent == null && g.scene.handle == h).ToArray();
        }
        public bool Equals(Scene o) => handle == o.handle;
        public override bool Equals(object o) => o is Scene s && Equals(s);
        public override int GetHashCode() => handle;
        public static bool operator ==(Scene a, Scene b) => a.handle == b.handle;
        public static bool operator !=(Scene a, Scene b) => a.handle != b.handle;
    }

    public static partial class SceneManager
    {
        internal static readonly Dictionary<int, string> names = new Dictionary<int, string>();
        internal static readonly List<Scene> loaded = new List<Scene>();
        static readonly List<(string name, LoadSceneMode mode, AsyncOperation op, bool unload)> pending = new List<(string, LoadSceneMode, AsyncOperation, bool)>();
        static int nextHandle;
        static Scene active;
        internal static readonly Scene ddolScene = New("DontDestroyOnLoad");

        public static event Action<Scene, LoadSceneMode> sceneLoaded;
        public static event Action<Scene> sceneUnloaded;
        public static event Action<Scene, Scene> activeSceneChanged;

        static Scene New(string name) { var s = new Scene { handle = ++nextHandle }; names[s.handle] = name; return s; }
        internal static void Reset()
        {
            loaded.Clear(); pending.Clear();
            // The starting scene here has an empty name, unlike Unity, where the first scene
            // carries its asset name.
            active = New("");
            loaded.Add(active);
        }
        static SceneManager() => Reset();

        public static int sceneCount => loaded.Count;
        public static Scene GetActiveScene() => active;
        public static bool SetActiveScene(Scene scene)
        {
            if (!scene.isLoaded) return false;
            var old = active; active = scene;
            if (old != scene) activeSceneChanged?.Invoke(old, scene);
            return true;
        }
        public static Scene GetSceneAt(int index) => loaded[index];
        public static Scene GetSceneByName(string name) => loaded.FirstOrDefault(s => s.name == name);

        /// <summary>The load happens at the start of the next frame (EngineHost.Step), as in Unity.</summary>
        public static void LoadScene(string sceneName) => LoadScene(sceneName, LoadSceneMode.Single);
        public static void LoadScene(string sceneName, LoadSceneMode mode) => pending.Add((sceneName, mode, new AsyncOperation(), false));
        public static AsyncOperation LoadSceneAsync(string sceneName) => LoadSceneAsync(sceneName, LoadSceneMode.Single);
        public static AsyncOperation LoadSceneAsync(string sceneName, LoadSceneMode mode)
        {
            var op = new AsyncOperation();
            pending.Add((sceneName, mode, op, false));
            return op;
        }
        public static AsyncOperation UnloadSceneAsync(string sceneName)
        {
            var op = new AsyncOperation();
            pending.Add((sceneName, LoadSceneMode.Additive, op, true));
            return op;
        }
        public static AsyncOperation UnloadSceneAsync(Scene scene) => UnloadSceneAsync(scene.name);

        internal static void ProcessLoads()
        {
            foreach (var p in pending.ToList())
            {
                if (!p.op.allowSceneActivation) break;
                pending.Remove(p);
                if (p.unload) { var s = GetSceneByName(p.name); if (s.IsValid()) Unload(s); }
                else Load(p.name, p.mode);
                p.op.Complete();
            }
        }

        static void Unload(Scene s)
        {
            foreach (var g in s.GetRootGameObjects()) EngineHost.DestroyNow(g);
            loaded.Remove(s);
            sceneUnloaded?.Invoke(s);
            if (active == s && loaded.Count > 0) SetActiveScene(loaded[0]);
        }

        static void Load(string name, LoadSceneMode mode)
        {
            if (mode == LoadSceneMode.Single)
                foreach (var s in loaded.ToList()) Unload(s);
            var scene = New(name);
            loaded.Add(scene);
            var previous = active;
            active = scene;
            if (EngineHost.scenes.TryGetValue(name, out var build)) build();
            else Debug.LogWarning("Scene '" + name + "' has no builder registered with EngineHost.RegisterScene: loaded empty.");
            if (mode == LoadSceneMode.Additive && previous.isLoaded) active = previous;
            else activeSceneChanged?.Invoke(previous, scene);
            sceneLoaded?.Invoke(scene, mode);
        }
    }
}
