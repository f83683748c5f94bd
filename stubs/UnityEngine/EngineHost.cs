// Stand-in for Unity's player loop (no Unity counterpart as an API): frames, messages, destroy, clone, scene-data placeholders, Time.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using UnityEngine.SceneManagement;

namespace UnityEngine
{
    public static partial class EngineHost
    {
        internal static readonly List<GameObject> objects = new List<GameObject>();
        internal static readonly List<(Object obj, double at)> destroyQueue = new List<(Object, double)>();
        internal static readonly List<Coroutine> coroutines = new List<Coroutine>();
        internal static readonly Dictionary<string, Action> scenes = new Dictionary<string, Action>();
        static readonly Dictionary<(Type, string), MethodInfo> messages = new Dictionary<(Type, string), MethodInfo>();
        static string dataPath;

        public static string DataPath
        {
            get => dataPath ??= System.IO.Path.GetFullPath(Environment.GetEnvironmentVariable("REALIZE_DATA_DIR") ?? "data");
            set { dataPath = value == null ? null : System.IO.Path.GetFullPath(value); PlayerPrefs.Clear(); }
        }
        public static bool QuitRequested { get; internal set; }
        /// <summary>Depth to which null serialized Object fields get blank placeholders (0 turns them off).</summary>
        public static int PlaceholderDepth { get; set; } = 2;

        /// <summary>Add-on stand-ins (Photon) hook in here: run at the start of each frame, and on Reset.</summary>
        internal static event Action FrameStarted, Resetting;

        public static void RegisterScene(string name, Action build) => scenes[name] = build;

        /// <summary>The player quits (Application.Quit, or the host ends its run): PlayerPrefs are written, as Unity does.</summary>
        public static void Quit() { QuitRequested = true; PlayerPrefs.Save(); }

        public static void Reset()
        {
            foreach (var g in objects.Where(g => g.transform.parent == null).ToList()) DestroyNow(g);
            objects.Clear(); destroyQueue.Clear(); coroutines.Clear();
            Time.Reset(); PlayerPrefs.Clear(); SceneManager.Reset(); Resources.Clear(); Random.InitState(0);
            QuitRequested = false;
            Resetting?.Invoke();
        }

        public static void Run(int frames) { for (int i = 0; i < frames; i++) Step(); }
        public static bool RunUntil(Func<bool> done, int maxFrames = 100000)
        {
            for (int i = 0; i < maxFrames; i++) { if (done()) return true; Step(); }
            return done();
        }

        public static void Step()
        {
            Time.Advance();
            SceneManager.ProcessLoads();
            FrameStarted?.Invoke();
            var live = objects.Where(g => g.activeInHierarchy).SelectMany(g => g.components.OfType<MonoBehaviour>()).ToList();
            foreach (var b in live)
                if (!b.started && b.isActiveAndEnabled) { b.started = true; var r = Send(b, "Start"); if (r is IEnumerator e) b.StartCoroutine(e); }
            foreach (var b in live) if (b.started && b.isActiveAndEnabled) Send(b, "Update");
            RunCoroutines(false);
            foreach (var b in live) if (b.started && b.isActiveAndEnabled) Send(b, "LateUpdate");
            RunCoroutines(true);
            foreach (var d in destroyQueue.Where(d => d.at <= Time.timeAsDouble).ToList()) { destroyQueue.Remove(d); DestroyNow(d.obj); }
        }

        internal static bool inEndOfFrame;
        static void RunCoroutines(bool endOfFrame)
        {
            inEndOfFrame = endOfFrame;
            foreach (var c in coroutines.ToList())
                if (!c.done && c.owner && c.owner.gameObject.activeInHierarchy) { if (c.Ready(endOfFrame)) c.Advance(); }
                else c.done = true;
            coroutines.RemoveAll(c => c.done);
            inEndOfFrame = false;
        }

        /// <summary>Calls a Unity message (Awake, Start, Update ...) declared on the object's class or a base class below MonoBehaviour.</summary>
        internal static object Send(Object target, string message)
        {
            var type = target.GetType();
            if (!messages.TryGetValue((type, message), out var m))
            {
                for (var t = type; m == null && t != typeof(Object); t = t.BaseType)
                    m = t.GetMethod(message, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly, null, Type.EmptyTypes, null);
                messages[(type, message)] = m;
            }
            if (m == null) return null;
            try { return m.Invoke(target, null); }
            catch (TargetInvocationException e) { Debug.LogException(e.InnerException); return null; }
        }

        internal static Component Attach(GameObject go, Type type, int depth)
        {
            if (type.IsAbstract || !typeof(Component).IsAssignableFrom(type)) throw new ArgumentException("Can't add component of type " + type);
            var c = (Component)Activator.CreateInstance(type, true);
            c.go = go;
            if (c is Transform t && go.transform != null)
            {
                if (type.IsInstanceOfType(go.transform)) return go.transform;
                var old = go.transform;
                (t.parentValue, t.children, t.localPosition, t.localRotation, t.localScale) = (old.parentValue, old.children, old.localPosition, old.localRotation, old.localScale);
                foreach (var ch in t.children) ch.parentValue = t;
                t.parentValue?.children.Insert(t.parentValue.children.IndexOf(old), t);
                t.parentValue?.children.Remove(old);
                go.components[go.components.IndexOf(old)] = t;
                go.transform = t;
                old.destroyed = true;
                return t;
            }
            foreach (RequireComponent r in type.GetCustomAttributes(typeof(RequireComponent), true))
                if (go.GetComponent(r.m_Type0) == null) Attach(go, r.m_Type0, depth);
            go.components.Add(c);
            Fill(c, depth);
            if (go.activeInHierarchy) Wake(c);
            return c;
        }

        internal static void Wake(Component c)
        {
            if (!c.awoken) { c.awoken = true; Send(c, "Awake"); }
            if (c is Behaviour b && b.enabled && !c.destroyed) Send(c, "OnEnable");
        }

        /// <summary>A blank asset of a type: a prefab (outside every scene, never awake) for GameObject and Component types, else a new object; null when it can't be made.</summary>
        internal static Object BlankAsset(Type type, string name, int depth = 0)
        {
            if (type.IsAbstract || type.GetConstructor(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic, null, Type.EmptyTypes, null) == null) return null;
            if (type != typeof(GameObject) && !typeof(Component).IsAssignableFrom(type)) return NewAsset(type, name, depth);
            var g = new GameObject(name) { isPrefab = true };
            objects.Remove(g);
            if (type == typeof(GameObject)) return g;
            return Attach(g, type, depth);
        }

        internal static Object NewAsset(Type type, string name, int depth)
        {
            var a = (Object)Activator.CreateInstance(type, true);
            a.name = name;
            Fill(a, depth);
            if (a is ScriptableObject) { Send(a, "Awake"); Send(a, "OnEnable"); }
            return a;
        }

        /// <summary>Applies a change of active state to a subtree, sending OnEnable/OnDisable (and a first Awake) where activeInHierarchy changed.</summary>
        internal static void ChangeActivity(GameObject root, Action change)
        {
            var before = root.transform.SelfAndDescendants().Select(t => (t.gameObject, t.gameObject.activeInHierarchy)).ToList();
            change();
            foreach (var (g, was) in before)
            {
                if (g.activeInHierarchy == was) continue;
                foreach (var c in g.components.ToList())
                    if (was) { if (c is Behaviour b && b.enabled && c.awoken) Send(c, "OnDisable"); }
                    else Wake(c);
            }
        }

        internal static void DestroyNow(Object obj)
        {
            if (ReferenceEquals(obj, null) || obj.destroyed) return;
            if (obj is GameObject g)
            {
                foreach (var t in g.transform.SelfAndDescendants().Reverse().ToList()) Dispose(t.gameObject);
                g.transform.parentValue?.children.Remove(g.transform);
                g.transform.parentValue = null;
            }
            else if (obj is Transform t) DestroyNow(t.gameObject);
            else if (obj is Component c) { Dispose(c); c.go?.components.Remove(c); }
            else obj.destroyed = true;
        }

        static void Dispose(GameObject g)
        {
            bool active = g.activeInHierarchy;
            foreach (var c in g.components.ToList()) { if (active) DisposeActive(c); else Dispose(c); }
            g.destroyed = true;
            objects.Remove(g);
        }
        static void DisposeActive(Component c)
        {
            if (c is Behaviour b && b.enabled && c.awoken) Send(c, "OnDisable");
            if (c.awoken) Send(c, "OnDestroy");
            c.destroyed = true;
        }
        static void Dispose(Component c)
        {
            if (c.go != null && c.go.activeInHierarchy) { DisposeActive(c); return; }
            if (c.awoken) Send(c, "OnDestroy");
            c.destroyed = true;
        }

        internal static Object Clone(Object original, Transform parent, bool worldPositionStays)
        {
            if (ReferenceEquals(original, null) || original.destroyed) throw new ArgumentException("The Object you want to instantiate is null.");
            var src = original as GameObject ?? (original as Component)?.gameObject;
            if (src == null)
            {
                // A plain object is copied field by field with MemberwiseClone, so arrays, lists
                // and other reference fields stay shared with the original, unlike Unity, whose
                // Instantiate gives the copy its own serialized data.
                var a = (Object)CloneFields(original);
                a.NewId();
                a.name = original.name + "(Clone)";
                return a;
            }
            var map = new Dictionary<Object, Object>();
            var copy = CloneTree(src, map, parent);
            copy.name = src.name + "(Clone)";
            foreach (var c in map.Values.OfType<Component>()) Remap(c, map);
            if (parent == null || worldPositionStays) { copy.transform.position = src.transform.position; copy.transform.rotation = src.transform.rotation; }
            foreach (var t in copy.transform.SelfAndDescendants().ToList())
                if (t.gameObject.activeInHierarchy) foreach (var c in t.gameObject.components.ToList()) Wake(c);
            return map[original];
        }

        static GameObject CloneTree(GameObject src, Dictionary<Object, Object> map, Transform parent)
        {
            var g = (GameObject)CloneFields(src);
            g.components = new List<Component>();
            g.NewId();
            g.isPrefab = false;
            g.sceneValue = SceneManager.GetActiveScene();
            g.dontDestroyOnLoad = false;
            map[src] = g;
            objects.Add(g);
            foreach (var c in src.components)
            {
                var k = c is Transform ? (Component)CloneFields(c) : (Component)Activator.CreateInstance(c.GetType(), true);
                if (!(c is Transform)) CopyState(c, k);
                k.go = g; k.awoken = false; k.NewId();
                if (k is MonoBehaviour m) m.started = false;
                if (k is Transform t) { t.children = new List<Transform>(); t.parentValue = null; g.transform = t; }
                g.components.Add(k);
                map[c] = k;
            }
            if (parent != null) { g.transform.parentValue = parent; parent.children.Add(g.transform); g.sceneValue = parent.gameObject.sceneValue; }
            foreach (var ch in src.transform.children) CloneTree(ch.gameObject, map, g.transform);
            return g;
        }

        static readonly MethodInfo memberwiseClone = typeof(object).GetMethod("MemberwiseClone", BindingFlags.Instance | BindingFlags.NonPublic);
        static object CloneFields(object o) => memberwiseClone.Invoke(o, null);

        static IEnumerable<FieldInfo> Fields(Type type)
        {
            for (var t = type; t != null && t.Assembly != typeof(EngineHost).Assembly; t = t.BaseType)
                foreach (var f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly)) yield return f;
        }

        /// <summary>Fields a clone takes over: the serialized ones of project classes and the state of stand-in classes; runtime UnityEvent listeners stay behind, as in Unity.</summary>
        static IEnumerable<FieldInfo> Copied(Type type)
        {
            for (var t = type; t != typeof(Component); t = t.BaseType)
                foreach (var f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
                    if (t.Assembly == typeof(EngineHost).Assembly ? !f.IsInitOnly && f.Name != "started" : Serialized(f)) yield return f;
        }

        static void CopyState(Component from, Component to)
        {
            foreach (var f in Copied(from.GetType()))
            {
                var v = f.GetValue(from);
                if (v is Events.UnityEventBase) continue;
                if (v is Array a) v = a.Clone();
                else if (v is IList l && v.GetType().IsGenericType && v.GetType().GetGenericTypeDefinition() == typeof(List<>)) v = Activator.CreateInstance(v.GetType(), l);
                else if (v != null && !(v is Object) && v.GetType().IsClass && v.GetType().IsDefined(typeof(SerializableAttribute), false) && v.GetType().Assembly != typeof(object).Assembly) v = CloneFields(v);
                f.SetValue(to, v);
            }
        }

        /// <summary>Points a clone's references to objects inside the cloned tree at their clones.</summary>
        static void Remap(Component c, Dictionary<Object, Object> map)
        {
            foreach (var f in Copied(c.GetType()))
            {
                var v = f.GetValue(c);
                if (v is Object o && map.TryGetValue(o, out var n)) f.SetValue(c, n);
                else if (v is IList l && !(v is Array arr && !typeof(Object).IsAssignableFrom(arr.GetType().GetElementType())))
                    for (int i = 0; i < l.Count; i++) if (l[i] is Object e && map.TryGetValue(e, out var ne)) l[i] = ne;
            }
        }

        static bool Serialized(FieldInfo f) => !f.IsInitOnly && !f.IsDefined(typeof(NonSerializedAttribute)) && (f.IsPublic || f.IsDefined(typeof(SerializeField)));

        /// <summary>Gives null serialized fields what a scene would have set: blank Objects (to PlaceholderDepth), "" strings, empty arrays and lists, new [Serializable] objects.</summary>
        static void Fill(object target, int depth)
        {
            if (target is Transform) return;
            foreach (var f in Fields(target.GetType()))
            {
                if (!Serialized(f) || f.GetValue(target) != null) continue;
                var v = Blank(f.FieldType, f.Name, target as Component, depth);
                if (v != null) f.SetValue(target, v);
            }
        }

        static object Blank(Type t, string name, Component owner, int depth)
        {
            if (t == typeof(string)) return "";
            if (t.IsArray && t.GetArrayRank() == 1) return Array.CreateInstance(t.GetElementType(), 0);
            if (t.IsGenericType && t.GetGenericTypeDefinition() == typeof(List<>)) return Activator.CreateInstance(t);
            if (t.IsAbstract || t.IsInterface || t.ContainsGenericParameters) return null;
            if (typeof(Object).IsAssignableFrom(t))
            {
                // Unity leaves an unassigned Object field null; here it gets a new object while
                // depth is below PlaceholderDepth. With the default of 2, a component attached at
                // depth 0 gets placeholders, a placeholder component made at depth 1 gets its own,
                // and one made at depth 2 keeps null fields.
                if (depth >= PlaceholderDepth) return null;
                if (owner == null && (t == typeof(GameObject) || typeof(Component).IsAssignableFrom(t))) return BlankAsset(t, name, depth + 1);
                if (t == typeof(GameObject) || typeof(Component).IsAssignableFrom(t))
                {
                    if (IsSingleton(t) && Object.FindObjectOfType(t) is Object existing) return existing;
                    if (t != typeof(GameObject) && t.GetConstructor(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic, null, Type.EmptyTypes, null) == null) return null;
                    var g = new GameObject(name, typeof(RectTransform).IsAssignableFrom(t) ? new[] { typeof(RectTransform) } : null);
                    if (owner?.go != null) { g.transform.parentValue = owner.transform; owner.transform.children.Add(g.transform); g.sceneValue = owner.go.sceneValue; }
                    if (t == typeof(GameObject)) return g;
                    if (typeof(Transform).IsAssignableFrom(t)) return g.transform;
                    return Attach(g, t, depth + 1);
                }
                return t.GetConstructor(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic, null, Type.EmptyTypes, null) == null ? null : NewAsset(t, name, depth + 1);
            }
            if (t.IsClass && t.IsDefined(typeof(SerializableAttribute), false) && depth < PlaceholderDepth + 3 && t.Assembly != typeof(object).Assembly && t.GetConstructor(Type.EmptyTypes) != null)
            {
                var o = Activator.CreateInstance(t);
                Fill(o, depth + 1);
                return o;
            }
            return null;
        }

        static bool IsSingleton(Type t)
        {
            for (; t != null; t = t.BaseType) if (t.IsGenericType && t.Name.StartsWith("SingletonMonoBehaviour")) return true;
            return false;
        }
    }

    public static partial class Time
    {
        const double Frame = 1.0 / 30;
        static double now, unscaled;
        /// <summary>
        /// Every frame lasts a fixed 1/30 s, so deltaTime is always 1/30 × timeScale (about 0.0333
        /// at scale 1, 0 at scale 0), unlike Unity, which measures each frame's real duration.
        /// </summary>
        public static float deltaTime => (float)(Frame * timeScale);
        public static float timeScale { get; set; } = 1f;
        public static float time => (float)now;
        /// <summary>
        /// realtimeSinceStartup grows by exactly 1/30 per Step whatever the wall clock does: after
        /// 90 steps it is 3 even if they ran in a millisecond, unlike Unity, which reports real
        /// elapsed time.
        /// </summary>
        public static float realtimeSinceStartup => (float)unscaled;
        public static int frameCount { get; private set; }
        public static double timeAsDouble => now;
        /// <summary>
        /// Time moves only when the host calls Step. With timeScale 0.5, ten steps give time about
        /// 0.1667 while realtimeSinceStartup is about 0.3333.
        /// </summary>
        internal static void Advance() { frameCount++; now += Frame * timeScale; unscaled += Frame; }
        internal static void Reset() { frameCount = 0; now = unscaled = 0; timeScale = 1f; }
    }
}
