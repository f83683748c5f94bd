using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

namespace AssetBundles
{
	/// <summary>
	/// Stands in at once for an instance that is still loading; the instance becomes its child when loaded.
	/// </summary>
	public class ABGameObjectProxy : MonoBehaviour
	{
		readonly List<Action<GameObject>> pendingOperations = new List<Action<GameObject>>();

		public GameObject instance { get; private set; }
		public bool isLoaded { get; private set; }

		public static ABGameObjectProxy LoadAndInstantiate(string assetName, Transform parent)
		{
			var go = new GameObject(AssetImport.AssetPathUtil.FileNameWithoutExtension(assetName) + "(Proxy)");
			go.transform.SetParent(parent, false);
			var proxy = go.AddComponent<ABGameObjectProxy>();
			proxy.StartCoroutine(proxy.Load(assetName));
			return proxy;
		}

		IEnumerator Load(string assetName)
		{
			var req = ABLoader.instance.LoadAndInstantiateAsset(assetName);
			yield return req;
			instance = req.GetAsset<GameObject>();
			if (instance != null) {
				instance.transform.SetParent(transform, false);
			}
			isLoaded = true;
			foreach (var op in pendingOperations) {
				op(instance);
			}
			pendingOperations.Clear();
		}

		/// <summary>Runs the action on the instance now, or when it has loaded (null when loading failed).</summary>
		public void Operate(Action<GameObject> operation)
		{
			if (isLoaded) {
				operation(instance);
			} else {
				pendingOperations.Add(operation);
			}
		}
	}
}
