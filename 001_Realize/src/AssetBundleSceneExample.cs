/*
 * Initializes ABLoader, then loads the named scene, additively or not depending on isAdditive. It
 * logs an error if the finished request reports one.
 */
using UnityEngine;
using System.Collections;
using AssetBundles;
using Realize.Battle.Model;
using Realize.Battle.Controller;

public class AssetBundleSceneExample : MonoBehaviour
{
	public string sceneName;
	public bool isAdditive;
	
	IEnumerator Start()
	{
		yield return ABLoader.Init();
		yield return LoadSample();
	}
	
	IEnumerator LoadSample()
	{
		var req = ABLoader.instance.LoadScene( sceneName, isAdditive );
		yield return req;
		// A non-null ErrorMessage after the request completes counts as failure.
		if (req.ErrorMessage() != null)
			Debug.LogError("could not load");
	}	
}
