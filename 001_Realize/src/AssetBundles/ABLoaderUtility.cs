/*
 * Queues asset loads from ABLoader and hands back their results later. Enqueue starts each load
 * and records the request, a coroutine iterates Sync to yield on every recorded request in turn,
 * and then Get fetches an asset by path or Dequeue takes them in enqueue order.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using AssetBundles;
using System.Linq;

namespace AssetBundles
{
    public class ABLoaderUtility
    {
        private List<ABOperationLoadAsset> requests = new List<ABOperationLoadAsset>();

        public IEnumerator Sync()
        {
            foreach (var r in requests)
            {
                yield return r;
            }
        }

        public ABOperationLoadAsset Enqueue(string assetNameOrPath)
        {
            var request = ABLoader.instance.LoadAsset(assetNameOrPath, false);
            requests.Add(request);
            return request;
        }

        public T Get<T>(string assetNameOrPath) where T : UnityEngine.Object
        {
            // Matches the exact string, so a duplicated path returns the earliest request, and Get
            // leaves the list unchanged.
            var req = requests.FirstOrDefault(request => request.assetPath == assetNameOrPath);
            return (req != null) ? req.GetAsset<T>() : null;
        }

        public T Dequeue<T>() where T : UnityEngine.Object
        {
            Debug.Assert(requests.Count > 0);
            var op = requests[0];
            requests.RemoveAt(0);
            return op.GetAsset<T>();
        }
    }
}
