/*
 * Waits for ABLoader to initialize, then loads and instantiates one named asset at this object's
 * position and rotation, and logs the result's pose or a failure message.
 */
using UnityEngine;
using System.Collections;
using AssetBundles;
using Realize.Battle.Model;
using Realize.Battle.Controller;

public class AssetBundleLoadExample : MonoBehaviour
{
	public string assetName;
	
	IEnumerator Start()
	{
		yield return ABLoader.Init();
		yield return LoadSample();
	}
	
	IEnumerator LoadSample()
	{		
		// The request is yielded before GetAsset is read, so the instance exists by then; a null
		// result is treated as a failed load.
		var req = ABLoader.instance.LoadAndInstantiateAsset(assetName, transform.position, transform.rotation);
		yield return req;
		var go = req.GetAsset<GameObject>();
		
		if (go != null)
			Debug.Log("pos=" + go.transform.position + " rot=" + go.transform.rotation.eulerAngles);
		else
			Debug.Log("cannot load: " + assetName);
	}
}
