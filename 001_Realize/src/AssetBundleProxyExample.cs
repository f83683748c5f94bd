/*
 * Initializes ABLoader, then creates a proxy for a named asset whose position can be set and
 * callbacks queued before the real instance exists.
 */
using UnityEngine;
using System.Collections;
using AssetBundles;
using Realize.Battle.Model;
using Realize.Battle.Controller;

public class AssetBundleProxyExample : MonoBehaviour
{
	public string assetName;
	
	IEnumerator Start()
	{
		yield return ABLoader.Init();
		yield return LoadSample();
	}
	
	IEnumerator LoadSample()
	{
		var proxy = ABGameObjectProxy.LoadAndInstantiate(assetName, null);
		// The position goes on the proxy's transform right away, before any loading has finished.
		proxy.transform.position = this.transform.position;
		
		proxy.Operate(go => Debug.Log("loaded!" + go));
		
		// The coroutine polls isLoaded each frame; proxy.instance is read only after it turns
		// true.
		yield return new WaitUntil(() => proxy.isLoaded);		
		var body = proxy.instance;
		Debug.Log("created: " + body, body);
	}
}
