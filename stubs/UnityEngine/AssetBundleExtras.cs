// Stand-in for Unity's asset bundles and downloads: AssetBundle, AssetBundleRequest, AssetBundleManifest, Hash128, WWW (a file or an http URL on this machine).
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net.Http;
using System.Security.Cryptography;
using System.Text;

namespace UnityEngine
{
    /// <summary>
    /// A bundle file is UTF-8 text, one asset a line: "&lt;name.ext&gt;[ &lt;type&gt;...][ | &lt;text&gt;]". Its assets are blank:
    /// component types give a GameObject with those components, another type gives that asset, else the extension
    /// does (.prefab GameObject, .wav AudioClip, .png Texture2D, .anim AnimationClip, .mat Material, .txt TextAsset).
    /// "| text" is a TextAsset's text ("\n" for new lines). In the manifest bundle a line is "&lt;bundle&gt;[ &lt;dependency&gt;...]".
    /// </summary>
    public partial class AssetBundle : Object
    {
        internal readonly List<string[]> lines = new List<string[]>();
        readonly List<Object> loadedAssets = new List<Object>();

        public static AssetBundle LoadFromMemory(byte[] binary)
        {
            var bundle = new AssetBundle();
            foreach (var raw in Encoding.UTF8.GetString(binary).Split('\n'))
            {
                var line = raw.Trim();
                if (line.Length == 0 || line.StartsWith("#")) continue;
                var bar = line.IndexOf('|');
                var head = (bar < 0 ? line : line.Substring(0, bar)).Split(new[] { ' ', '\t' }, StringSplitOptions.RemoveEmptyEntries);
                bundle.lines.Add(bar < 0 ? head : head.Concat(new[] { "|" + line.Substring(bar + 1).Trim() }).ToArray());
            }
            return bundle;
        }

        public string[] GetAllAssetNames() => lines.Select(l => l[0].ToLower()).ToArray();

        public Object LoadAsset(string name, Type type)
        {
            if (type == typeof(AssetBundleManifest)) return new AssetBundleManifest(lines) { name = "AssetBundleManifest" };
            var key = Path.GetFileNameWithoutExtension(name).ToLower();
            var line = lines.FirstOrDefault(l => Path.GetFileNameWithoutExtension(l[0]).ToLower() == key);
            if (line == null) return null;
            var asset = Create(line, type);
            if (asset != null) loadedAssets.Add(asset);
            return asset;
        }

        public AssetBundleRequest LoadAssetAsync(string name, Type type)
        {
            var request = new AssetBundleRequest { asset = LoadAsset(name, type) };
            request.allAssets = request.asset != null ? new[] { request.asset } : new Object[0];
            request.Complete();
            return request;
        }

        public AssetBundleRequest LoadAllAssetsAsync()
        {
            var all = lines.Select(l => Create(l, typeof(Object))).Where(a => a != null).ToArray();
            loadedAssets.AddRange(all);
            var request = new AssetBundleRequest { allAssets = all, asset = all.FirstOrDefault() };
            request.Complete();
            return request;
        }

        /// <summary>The bundle can load no more; with unloadAllLoadedObjects its loaded assets are destroyed too.</summary>
        public void Unload(bool unloadAllLoadedObjects)
        {
            if (unloadAllLoadedObjects) foreach (var a in loadedAssets) DestroyImmediate(a);
            loadedAssets.Clear();
            lines.Clear();
        }

        static Object Create(string[] line, Type asked)
        {
            var assetName = Path.GetFileNameWithoutExtension(line[0]);
            var text = line.FirstOrDefault(t => t.StartsWith("|"));
            var types = line.Skip(1).Where(t => !t.StartsWith("|")).Select(FindType).Where(t => t != null).ToList();
            var components = types.Where(t => typeof(Component).IsAssignableFrom(t)).ToList();
            var type = components.Count > 0 ? typeof(GameObject) : types.FirstOrDefault() ?? (text != null ? typeof(TextAsset) : ByExtension(line[0], asked));
            if (!asked.IsAssignableFrom(type) || type.IsAbstract) return null;
            if (type == typeof(GameObject))
            {
                var go = new GameObject(assetName);
                foreach (var c in components) go.AddComponent(c);
                return go;
            }
            var asset = EngineHost.NewAsset(type, assetName, EngineHost.PlaceholderDepth);
            if (asset is TextAsset ta && text != null) ta.SetText(text.Substring(1).Replace("\\n", "\n"));
            return asset;
        }

        static Type ByExtension(string file, Type asked)
        {
            switch (Path.GetExtension(file).ToLower())
            {
                case ".prefab": return typeof(GameObject);
                case ".wav": case ".ogg": case ".mp3": return typeof(AudioClip);
                case ".png": case ".tga": case ".exr": case ".jpg": return asked == typeof(Sprite) ? typeof(Sprite) : typeof(Texture2D);
                case ".anim": case ".fbx": return typeof(AnimationClip);
                case ".mat": return typeof(Material);
                case ".txt": case ".bytes": case ".json": case ".csv": return typeof(TextAsset);
                default: return asked == typeof(Object) ? typeof(GameObject) : asked;
            }
        }

        static Type FindType(string name) =>
            AppDomain.CurrentDomain.GetAssemblies().Select(a => a.GetType(name) ?? a.GetType("UnityEngine." + name)).FirstOrDefault(t => t != null && typeof(Object).IsAssignableFrom(t));
    }

    public partial class AssetBundleRequest : AsyncOperation
    {
        public Object asset { get; internal set; }
        public Object[] allAssets { get; internal set; }
    }

    public partial class AssetBundleManifest : Object
    {
        readonly Dictionary<string, string[]> dependencies = new Dictionary<string, string[]>();
        readonly Dictionary<string, Hash128> hashes = new Dictionary<string, Hash128>();

        internal AssetBundleManifest(IEnumerable<string[]> lines)
        {
            foreach (var l in lines)
            {
                dependencies[l[0]] = l.Skip(1).ToArray();
                hashes[l[0]] = Hash128.Compute(string.Join(" ", l));
            }
        }

        public string[] GetAllAssetBundles() => dependencies.Keys.ToArray();
        public string[] GetAllDependencies(string assetBundleName) =>
            dependencies.TryGetValue(assetBundleName, out var d) ? d.SelectMany(x => new[] { x }.Concat(GetAllDependencies(x))).Distinct().ToArray() : new string[0];
        public Hash128 GetAssetBundleHash(string assetBundleName) => hashes.TryGetValue(assetBundleName, out var h) ? h : default;
    }

    public partial struct Hash128 : IEquatable<Hash128>
    {
        readonly ulong u0, u1;
        public Hash128(ulong u0, ulong u1) { this.u0 = u0; this.u1 = u1; }
        public bool isValid => u0 != 0 || u1 != 0;
        public static Hash128 Compute(string data)
        {
            var h = MD5.HashData(Encoding.UTF8.GetBytes(data));
            return new Hash128(BitConverter.ToUInt64(h, 0), BitConverter.ToUInt64(h, 8));
        }
        public static Hash128 Parse(string hashString) =>
            new Hash128(Convert.ToUInt64(hashString.Substring(0, 16), 16), Convert.ToUInt64(hashString.Substring(16, 16), 16));
        public override string ToString() => u0.ToString("x16") + u1.ToString("x16");
        public bool Equals(Hash128 other) => u0 == other.u0 && u1 == other.u1;
        public override bool Equals(object obj) => obj is Hash128 h && Equals(h);
        public override int GetHashCode() => HashCode.Combine(u0, u1);
        public static bool operator ==(Hash128 a, Hash128 b) => a.Equals(b);
        public static bool operator !=(Hash128 a, Hash128 b) => !a.Equals(b);
    }

    /// <summary>
    /// Reads its URL at once: "file://" or a plain path from disk, "http(s)://" from a server (this machine's).
    /// LoadFromCacheOrDownload keeps the bytes per URL and hash, as Unity's bundle cache does.
    /// </summary>
    public partial class WWW : IDisposable
    {
        static readonly HttpClient http = new HttpClient { Timeout = TimeSpan.FromSeconds(10) };
        static readonly Dictionary<string, byte[]> bundleCache = new Dictionary<string, byte[]>();
        AssetBundle bundle;

        public string url { get; }
        public byte[] bytes { get; private set; }
        public string error { get; private set; }
        public bool isDone { get; private set; }
        public float progress => isDone ? 1f : 0f;
        public string text => bytes != null ? Encoding.UTF8.GetString(bytes) : string.Empty;
        public AssetBundle assetBundle => bundle ?? (bytes != null && error == null ? bundle = AssetBundle.LoadFromMemory(bytes) : null);

        public WWW(string url) : this(url, null) { }

        WWW(string url, byte[] cached)
        {
            this.url = url;
            bytes = cached ?? Fetch(url);
            isDone = true;
        }

        public static WWW LoadFromCacheOrDownload(string url, Hash128 hash, uint crc)
        {
            var key = url + "#" + hash;
            if (bundleCache.TryGetValue(key, out var cached)) return new WWW(url, cached);
            var www = new WWW(url);
            if (www.error == null) bundleCache[key] = www.bytes;
            return www;
        }

        byte[] Fetch(string address)
        {
            try
            {
                if (address.StartsWith("http://") || address.StartsWith("https://")) return http.GetByteArrayAsync(address).GetAwaiter().GetResult();
                return File.ReadAllBytes(address.StartsWith("file://") ? new Uri(address).LocalPath : address);
            }
            catch (Exception e)
            {
                error = e.Message;
                return null;
            }
        }

        public void Dispose() { bytes = null; }
    }
}
