/*
 * Loads a hero's 2D body from an asset bundle named "spine_" plus the hero's master model name,
 * parents it under this object and then calls the callback. Init stores the id and starts the
 * loading coroutine. The callback runs even when nothing loads, so a caller waiting on it always
 * continues.
 */
using System;
using System.Collections;
using AssetBundles;
using Realize.Net.Master;
using UnityEngine;

namespace Assets.Game.Common
{
    /// <summary>
    /// A hero's 2D body, loaded by the hero's model name under this object; the callback runs once it is there.
    /// </summary>
    public class HeroSpineItem : MonoBehaviour
    {
        public enum MODE
        {
            GACHA_TOP,
            REINCARNATION_RESULT,
        }

        public int heroId { get; private set; }
        GameObject body;

        public void Init(int heroId, MODE mode, Action onLoaded)
        {
            this.heroId = heroId;
            StartCoroutine(Load(onLoaded));
        }

        IEnumerator Load(Action onLoaded)
        {
            // Removes a body from an earlier Init so that reloading does not leave two bodies.
            if (body != null) Destroy(body);
            var hero = MasterDataCache.Instance.Get<MHeroes>(heroId);
            if (hero != null)
            {
                // The loader must be initialised before Exist and LoadAsset can be used.
                yield return ABLoader.Init();
                string asset = "spine_" + hero.ModelName;
                if (ABLoader.instance.Exist(asset))
                {
                    var op = ABLoader.instance.LoadAsset(asset, true);
                    yield return op;
                    body = op.GetAsset<GameObject>();
                    if (body != null) body.transform.SetParent(transform, false);
                }
            }
            // Reached for an unknown hero or a missing asset too, so onLoaded is called on every
            // path.
            if (onLoaded != null) onLoaded();
        }
    }
}
