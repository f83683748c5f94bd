/*
 * Shows a banner sprite on the sibling Image: a path already in BannerCache is used directly,
 * otherwise it is downloaded, turned into a sprite, cached under the path and shown. onLoaded
 * reports success, and loadedPath keeps the last path that loaded.
 */
using System;
using System.Collections;
using Assets.Game.Common;
using UnityEngine;
using UnityEngine.UI;

namespace Realize.UI.Banner
{
    /// <summary>
    /// An image that shows a banner from its address (relative ones under the API server), cached in BannerCache.
    /// </summary>
    [RequireComponent(typeof(Image))]
    public class BannerImage : MonoBehaviour
    {
        public string loadedPath { get; private set; }

        public void LoadWWWAsync(string path, Action<bool> onLoaded)
        {
            StartCoroutine(Load(path, onLoaded));
        }

        IEnumerator Load(string path, Action<bool> onLoaded)
        {
            bool ok = false;
            if (!string.IsNullOrEmpty(path))
            {
                var cache = BannerCache.instance;
                if (!cache.HasCache(path))
                {
                    // A path with a scheme is used as is; any other is joined to the API base, so
                    // "img/a.png" and "/img/a.png" both end in the same "/img/a.png" after
                    // BASE_API_URL.
                    string url = path.Contains("://") ? path : WebUrlSettings.BASE_API_URL + "/" + path.TrimStart('/');
                    var www = new WWW(url);
                    yield return new WaitUntil(() => www.isDone);
                    if (string.IsNullOrEmpty(www.error))
                    {
                        // The 2x2 size is only a starting size; LoadImage resizes the texture to
                        // the downloaded image.
                        var texture = new Texture2D(2, 2) { name = path };
                        texture.LoadImage(www.bytes);
                        var sprite = Sprite.Create(texture, new Rect(0, 0, texture.width, texture.height), new Vector2(0.5f, 0.5f));
                        cache.Entry(path, sprite);
                        GetComponent<Image>().sprite = sprite;
                        ok = true;
                    }
                    else
                    {
                        Debug.LogWarning("Banner " + url + ": " + www.error);
                    }
                }
                else
                {
                    GetComponent<Image>().sprite = cache.Get(path);
                    ok = true;
                }
            }
            // An empty path or a failed download leaves loadedPath unchanged and reports false.
            if (ok) loadedPath = path;
            if (onLoaded != null) onLoaded(ok);
        }
    }
}
