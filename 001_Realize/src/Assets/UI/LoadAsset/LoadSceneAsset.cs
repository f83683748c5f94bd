using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using AssetImport;
using Realize.Net.Master;
using Realize.Net.Model;
using UnityEngine;

namespace Assets.UI.LoadAsset
{
    /// <summary>
    /// Builds character models in the background; each load has a stamp by which it can be stopped.
    /// </summary>
    public partial class LoadSceneAsset : SingletonMonoBehaviour<LoadSceneAsset>
    {
        readonly Dictionary<long, Coroutine> loads = new Dictionary<long, Coroutine>();
        readonly Dictionary<long, CharacterFactory> factories = new Dictionary<long, CharacterFactory>();
        long lastStamp;

        public bool IsLoading()
        {
            return loads.Count > 0;
        }

        /// <summary>The hero with its weapons and accessories (master ids); callback gets the built CharacterFactory.</summary>
        public long CreateCharaFactoryAsynchronise(int mHeroId, ref List<TWeapon> weapons, ref List<int> mAccessoryIds, Action<object> callback)
        {
            var cache = MasterDataCache.Instance;
            var factory = new CharacterFactory().Player(cache.Get<MHeroes>(mHeroId));
            foreach (var weapon in weapons)
            {
                factory.Weapon(cache.Get<MWeapons>(weapon.MWeaponId));
            }
            factory.Accessory(mAccessoryIds.Select(id => cache.Get<MAccessories>(id)).ToArray());
            long stamp = ++lastStamp;
            factories[stamp] = factory;
            loads[stamp] = null;
            var load = StartCoroutine(Build(stamp, factory, callback));
            // A build that finished at once has already left the list.
            if (loads.ContainsKey(stamp)) loads[stamp] = load;
            return stamp;
        }

        IEnumerator Build(long stamp, CharacterFactory factory, Action<object> callback)
        {
            yield return factory.Build();
            loads.Remove(stamp);
            factories.Remove(stamp);
            callback(factory);
        }

        /// <summary>Stops the load and drops what it built so far.</summary>
        public void StopLoadingAsynchrony(long stamp)
        {
            Coroutine load;
            if (!loads.TryGetValue(stamp, out load)) return;
            StopCoroutine(load);
            factories[stamp].Dispose();
            loads.Remove(stamp);
            factories.Remove(stamp);
        }
    }
}
