/*
 * Keeps one process-wide map from string keys to sprites so banner images can be reused, storing
 * entries only on devices reporting more than 1024 MB of system memory. Every lookup goes through
 * HasCache, which also drops entries whose sprite has been destroyed.
 */
using System.Collections.Generic;
using UnityEngine;

namespace Realize.UI.Banner
{
    public class BannerCache
    {
        private static BannerCache varInstance = null;

        public static bool AllowCaching
        {
            get
            {
                // systemMemorySize is in megabytes, so a device reporting exactly 1024 gets no
                // caching.
                return SystemInfo.systemMemorySize > 1024;
            }
        }

        public static BannerCache instance
        {
            get
            {
                if (varInstance == null)
                {
                    varInstance = new BannerCache();
                }
                return varInstance;
            }
        }

        private Dictionary<string, Sprite> cache = new Dictionary<string, Sprite>();

        public void Clear()
        {
            cache.Clear();
            // The map's references are dropped first so UnloadUnusedAssets can free sprites
            // nothing else still uses.
            Resources.UnloadUnusedAssets();
        }

        public bool HasCache(string key)
        {
            if (cache.ContainsKey(key))
            {
                // Unity's equality reports a destroyed sprite as null; removing that stale entry
                // lets a later Entry store a fresh sprite under the same key.
                if (cache[key] == null)
                {
                    cache.Remove(key);
                    return false;
                }
                return true;
            }
            return false;
        }

        public void Entry(string key, Sprite obj)
        {
            if (!AllowCaching)
            {
                return;
            }
            // A live entry is kept and the new sprite is ignored, not swapped in.
            if (HasCache(key))
            {
                return;
            }
            cache.Add(key, obj);
        }

        public void Unload(string key)
        {
            if (!HasCache(key))
            {
                return;
            }
            cache.Remove(key);
        }

        public Sprite Get(string key)
        {
            if (HasCache(key))
            {
                return cache[key];
            }
            // Callers get null alike for a missing key and for one whose sprite was destroyed.
            return null;
        }
    }
}
