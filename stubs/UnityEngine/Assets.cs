// Stand-in for Unity's assets and their loading: Resources, AssetBundle, WWW, TextAsset, textures, materials, meshes, audio, animation, renderers, cameras. Loads give blank assets; nothing is drawn or played.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;

namespace UnityEngine
{
    public static partial class Resources
    {
        static readonly Dictionary<(string, Type), Object> cache = new Dictionary<(string, Type), Object>();
        public static T Load<T>(string path) where T : Object => (T)Load(path, typeof(T));
        public static Object Load(string path) => Load(path, typeof(Object));
        /// <summary>A TextAsset is read from DataPath/Resources/&lt;path&gt;.* (null when there is no such file); any other type is a blank asset.</summary>
        public static Object Load(string path, Type type)
        {
            if (cache.TryGetValue((path, type), out var hit) && hit) return hit;
            var dir = Path.Combine(EngineHost.DataPath, "Resources", Path.GetDirectoryName(path) ?? "");
            var file = Directory.Exists(dir) ? Directory.GetFiles(dir, Path.GetFileName(path) + ".*").OrderBy(f => f).FirstOrDefault() : null;
            Object asset;
            if (type == typeof(TextAsset) || type == typeof(Object)) asset = file == null ? null : new TextAsset(File.ReadAllBytes(file)) { name = Path.GetFileName(path) };
            else asset = EngineHost.BlankAsset(type, Path.GetFileName(path));
            if (asset) cache[(path, type)] = asset;
            return asset;
        }
        public static ResourceRequest LoadAsync<T>(string path) where T : Object => LoadAsync(path, typeof(T));
        public static ResourceRequest LoadAsync(string path, Type type) { var r = new ResourceRequest { asset = Load(path, type) }; r.Complete(); return r; }
        public static AsyncOperation UnloadUnusedAssets() { var op = new AsyncOperation(); op.Complete(); return op; }
        internal static void Clear() => cache.Clear();
    }
    public partial class ResourceRequest : AsyncOperation { public Object asset { get; internal set; } }

    public partial class TextAsset : Object
    {
        public TextAsset() : this("") { }
        public TextAsset(string text) { bytes = System.Text.Encoding.UTF8.GetBytes(text); }
        internal TextAsset(byte[] data) { bytes = data; }
        public byte[] bytes { get; }
        public string text => System.Text.Encoding.UTF8.GetString(bytes);
        public override string ToString() => text;
    }

    /// <summary>A bundle holds nothing: every asset asked of it is a blank asset of the asked type.</summary>
    public partial class AssetBundle : Object
    {
        public Object LoadAsset(string name) => LoadAsset(name, typeof(Object));
        public T LoadAsset<T>(string name) where T : Object => (T)LoadAsset(name, typeof(T));
        public Object LoadAsset(string name, Type type) => EngineHost.BlankAsset(type == typeof(Object) ? typeof(GameObject) : type, Path.GetFileNameWithoutExtension(name));
        public AssetBundleRequest LoadAssetAsync(string name, Type type) { var r = new AssetBundleRequest { asset = LoadAsset(name, type) }; r.allAssets = new[] { r.asset }; r.Complete(); return r; }
        public AssetBundleRequest LoadAssetAsync<T>(string name) where T : Object => LoadAssetAsync(name, typeof(T));
        public AssetBundleRequest LoadAllAssetsAsync() { var r = new AssetBundleRequest { allAssets = new Object[0] }; r.Complete(); return r; }
        public void Unload(bool unloadAllLoadedObjects) => destroyed = true;
    }
    public partial class AssetBundleRequest : AsyncOperation { public Object asset { get; internal set; } public Object[] allAssets { get; internal set; } }
    public partial class AssetBundleManifest : Object
    {
        public Hash128 GetAssetBundleHash(string assetBundleName) => Hash128.Parse(assetBundleName);
    }
    public partial struct Hash128
    {
        string value;
        public bool isValid => !string.IsNullOrEmpty(value);
        public static Hash128 Parse(string s) => new Hash128 { value = s };
        public override string ToString() => value ?? "00000000000000000000000000000000";
    }

    /// <summary>Completes at once: a local path or file:// URL is read; an asset bundle download gives a blank bundle; other URLs fail.</summary>
    public partial class WWW : IDisposable
    {
        public WWW(string url)
        {
            this.url = url;
            var path = url.StartsWith("file://") ? url.Substring(7) : url;
            if (!url.Contains("://") || url.StartsWith("file://"))
            {
                if (File.Exists(path)) bytes = File.ReadAllBytes(path);
                else error = "Couldn't open file " + path;
            }
            else error = "Cannot connect to destination host";
        }
        WWW() { }
        public static WWW LoadFromCacheOrDownload(string url, Hash128 hash, uint crc) =>
            new WWW { url = url, assetBundle = new AssetBundle { name = Path.GetFileName(url) } };
        public static WWW LoadFromCacheOrDownload(string url, int version) => LoadFromCacheOrDownload(url, default, 0);
        public string url { get; private set; }
        public bool isDone => true;
        public float progress => 1f;
        public string error { get; private set; }
        public byte[] bytes { get; private set; } = new byte[0];
        public string text => System.Text.Encoding.UTF8.GetString(bytes);
        public AssetBundle assetBundle { get; private set; }
        public void Dispose() { }
    }

    public partial class Texture : Object { public virtual int width { get; set; } = 2; public virtual int height { get; set; } = 2; public TextureWrapMode wrapMode { get; set; } }
    public enum TextureWrapMode { Repeat, Clamp }
    public enum TextureFormat { Alpha8 = 1, RGB24 = 3, RGBA32 = 4, ARGB32 = 5 }
    public partial class Texture2D : Texture
    {
        public Texture2D() { }
        public Texture2D(int width, int height) { this.width = width; this.height = height; }
        public Texture2D(int width, int height, TextureFormat format, bool mipChain) : this(width, height) { }
        public bool LoadImage(byte[] data) => data != null && data.Length > 0;
    }
    public partial class RenderTexture : Texture { public RenderTexture(int width, int height, int depth) { this.width = width; this.height = height; } }
    public partial class Sprite : Object
    {
        public Texture2D texture { get; internal set; } = new Texture2D();
        public Rect rect => new Rect(0, 0, texture.width, texture.height);
        public static Sprite Create(Texture2D texture, Rect rect, Vector2 pivot) => new Sprite { texture = texture, name = texture?.name ?? "" };
    }
    public partial class Font : Object { }
    public partial class Shader : Object
    {
        public static Shader Find(string name) => new Shader { name = name };
    }
    public partial class Material : Object
    {
        readonly Dictionary<string, object> props = new Dictionary<string, object>();
        readonly HashSet<string> keywords = new HashSet<string>();
        public Material(Shader shader) { this.shader = shader; }
        public Material(Material source) { shader = source.shader; color = source.color; props = new Dictionary<string, object>(source.props); keywords = new HashSet<string>(source.keywords); }
        protected Material() { }
        public Shader shader { get; set; }
        public Color color { get; set; } = Color.white;
        public Texture mainTexture { get; set; }
        public void SetColor(string n, Color v) => props[n] = v;
        public void SetVector(string n, Vector4 v) => props[n] = v;
        public void SetFloat(string n, float v) => props[n] = v;
        public float GetFloat(string n) => props.TryGetValue(n, out var v) ? (float)v : 0f;
        public void SetInt(string n, int v) => props[n] = v;
        public int GetInt(string n) => props.TryGetValue(n, out var v) ? (int)v : 0;
        public void SetTexture(string n, Texture v) => props[n] = v;
        public Texture GetTexture(string n) => props.TryGetValue(n, out var v) ? (Texture)v : null;
        public void EnableKeyword(string k) => keywords.Add(k);
    }
    public partial class Mesh : Object
    {
        public Vector3[] vertices { get; set; } = new Vector3[0];
        public int[] triangles { get; set; } = new int[0];
        public Vector3[] normals { get; set; } = new Vector3[0];
        public void RecalculateNormals() => normals = new Vector3[vertices.Length];
    }

    public partial class Renderer : Component
    {
        Material mat;
        Material[] mats;
        public bool enabled { get; set; } = true;
        public Material sharedMaterial { get; set; }
        /// <summary>As in Unity: reading material gives this renderer its own copy of the shared material.</summary>
        public Material material
        {
            get { if (mat == null) { mat = sharedMaterial != null ? new Material(sharedMaterial) : new Material((Shader)null); mat.name = (sharedMaterial?.name ?? "Default") + " (Instance)"; } return mat; }
            set { mat = value; sharedMaterial = value; }
        }
        public Material[] sharedMaterials { get => mats ?? (sharedMaterial != null ? new[] { sharedMaterial } : new Material[0]); set { mats = value; sharedMaterial = value.FirstOrDefault(); } }
        public Material[] materials { get => sharedMaterials; set => sharedMaterials = value; }
        public int sortingOrder { get; set; }
        public string sortingLayerName { get; set; } = "Default";
        public bool isVisible => enabled && gameObject.activeInHierarchy;
    }
    public partial class MeshRenderer : Renderer { }
    public partial class SpriteRenderer : Renderer { public Sprite sprite { get; set; } public Color color { get; set; } = Color.white; }
    public partial class MeshFilter : Component { public Mesh mesh { get; set; } }
    public partial class TextMesh : Component { public string text { get; set; } = ""; public Color color { get; set; } = Color.white; public int fontSize { get; set; } }

    public partial class Camera : Behaviour
    {
        public static Camera main => FindObjectsOfType<Camera>().FirstOrDefault(c => c.CompareTag("MainCamera")) ?? FindObjectOfType<Camera>();
        public float depth { get; set; }
        public float fieldOfView { get; set; } = 60f;
        public bool orthographic { get; set; }
        public float orthographicSize { get; set; } = 5f;
        /// <summary>The viewport rectangle (the menu character's camera sets it).</summary>
        public Rect rect { get; set; }
        /// <summary>A plain pinhole projection onto a Screen-sized view (z is the distance along the view axis).</summary>
        public Vector3 WorldToScreenPoint(Vector3 p)
        {
            var v = Quaternion.Inverse(transform.rotation) * (p - transform.position);
            if (orthographic) return new Vector3(Screen.width / 2f + v.x * Screen.height / (2 * orthographicSize), Screen.height / 2f + v.y * Screen.height / (2 * orthographicSize), v.z);
            var f = Screen.height / 2f / Mathf.Tan(fieldOfView * Mathf.Deg2Rad / 2);
            return v.z == 0 ? new Vector3(Screen.width / 2f, Screen.height / 2f, 0) : new Vector3(Screen.width / 2f + v.x * f / v.z, Screen.height / 2f + v.y * f / v.z, v.z);
        }
    }

    public partial class Collider : Component { public bool enabled { get; set; } = true; }

    public partial class LightmapData { public Texture2D lightmapColor { get; set; } }
    public enum LightmapsMode { NonDirectional = 0, CombinedDirectional = 1 }
    public static partial class LightmapSettings
    {
        public static LightmapData[] lightmaps { get; set; } = new LightmapData[0];
        public static LightmapsMode lightmapsMode { get; set; }
    }

    public partial class AudioClip : Object { public float length { get; set; } public static AudioClip Create(string name, int lengthSamples, int channels, int frequency, bool stream) => new AudioClip { name = name, length = (float)lengthSamples / frequency }; }
    /// <summary>Keeps what is set; plays nothing (isPlaying stays false).</summary>
    public partial class AudioSource : Behaviour
    {
        public AudioClip clip { get; set; }
        public bool loop { get; set; }
        public bool playOnAwake { get; set; } = true;
        public bool isPlaying => false;
        public float time { get; set; }
        public void Play() { }
        public void Stop() { }
        public void Pause() { }
        public void PlayOneShot(AudioClip clip) { }
        public void PlayOneShot(AudioClip clip, float volumeScale) { }
    }

    public enum WrapMode { Once = 1, Loop = 2, PingPong = 4, Default = 0, ClampForever = 8 }
    public partial class Motion : Object { }
    public partial class AnimationClip : Motion { public float length { get; set; } = 1f; public WrapMode wrapMode { get; set; } }
    public partial class RuntimeAnimatorController : Object { }
    public partial class AnimatorOverrideController : RuntimeAnimatorController
    {
        readonly Dictionary<string, AnimationClip> overrides = new Dictionary<string, AnimationClip>();
        public AnimatorOverrideController() { }
        public AnimatorOverrideController(RuntimeAnimatorController controller) { runtimeAnimatorController = controller; }
        public RuntimeAnimatorController runtimeAnimatorController { get; set; }
        /// <summary>A clip not overridden here is the one the base override gives.</summary>
        public AnimationClip this[string name] { get => overrides.TryGetValue(name, out var c) ? c : (runtimeAnimatorController as AnimatorOverrideController)?[name]; set => overrides[name] = value; }
        public AnimationClip this[AnimationClip clip] { get => this[clip.name]; set => this[clip.name] = value; }
    }
    public partial struct AnimatorStateInfo
    {
        internal string stateName;
        internal float time, len;
        public int fullPathHash => Animator.StringToHash(stateName ?? "");
        public int shortNameHash => Animator.StringToHash(stateName ?? "");
        public float normalizedTime => len <= 0 ? 0 : time / len;
        public float length => len;
        public bool loop => false;
        public bool IsName(string name) => stateName == name || (stateName != null && stateName.EndsWith("." + name)) || Animator.StringToHash(stateName ?? "") == Animator.StringToHash(name);
    }
    /// <summary>Keeps parameters and the played state; a state's normalizedTime runs with game time over a 1 s length (no clips are evaluated).</summary>
    public partial class Animator : Behaviour
    {
        readonly Dictionary<string, object> parameters = new Dictionary<string, object>();
        string state;
        double stateStart;
        public RuntimeAnimatorController runtimeAnimatorController { get; set; }
        public float speed { get; set; } = 1f;
        public bool applyRootMotion { get; set; }
        public static int StringToHash(string name) { unchecked { int h = 17; foreach (var c in name) h = h * 31 + c; return h; } }
        public void Play(string stateName) => Play(stateName, -1, 0f);
        public void Play(string stateName, int layer) => Play(stateName, layer, 0f);
        public void Play(string stateName, int layer, float normalizedTime) { state = stateName; stateStart = Time.timeAsDouble - normalizedTime; }
        public void Play(int stateNameHash, int layer, float normalizedTime) { stateStart = Time.timeAsDouble - normalizedTime; }
        public AnimatorStateInfo GetCurrentAnimatorStateInfo(int layerIndex) => new AnimatorStateInfo { stateName = state, time = (float)((Time.timeAsDouble - stateStart) * speed), len = 1f };
        public void SetBool(string n, bool v) => parameters[n] = v;
        public bool GetBool(string n) => parameters.TryGetValue(n, out var v) && (bool)v;
        public void SetInteger(string n, int v) => parameters[n] = v;
        public int GetInteger(string n) => parameters.TryGetValue(n, out var v) ? (int)v : 0;
        public void SetFloat(string n, float v) => parameters[n] = v;
        public float GetFloat(string n) => parameters.TryGetValue(n, out var v) ? (float)v : 0f;
        public void SetTrigger(string n) => parameters[n] = true;
        public void Update(float deltaTime) { }
    }
    public partial class Animation : Behaviour { public bool Play() => true; public bool Play(string animation) => true; public bool isPlaying => false; public void Stop() { } }

    public partial struct Keyframe { public float time, value; public Keyframe(float time, float value) { this.time = time; this.value = value; } }
    [Serializable]
    public partial class AnimationCurve
    {
        public Keyframe[] keys { get; set; }
        public AnimationCurve(params Keyframe[] keys) { this.keys = keys ?? new Keyframe[0]; }
        public static AnimationCurve Linear(float t0, float v0, float t1, float v1) => new AnimationCurve(new Keyframe(t0, v0), new Keyframe(t1, v1));
        /// <summary>Linear between keys (a curve with no keys is 0).</summary>
        public float Evaluate(float t)
        {
            if (keys.Length == 0) return 0;
            if (t <= keys[0].time) return keys[0].value;
            for (int i = 1; i < keys.Length; i++)
                if (t <= keys[i].time) return Mathf.LerpUnclamped(keys[i - 1].value, keys[i].value, (t - keys[i - 1].time) / (keys[i].time - keys[i - 1].time));
            return keys[keys.Length - 1].value;
        }
    }

}
