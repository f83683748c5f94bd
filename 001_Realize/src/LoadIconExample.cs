/*
 * Initializes ABLoader, loads the named asset, and assigns it as a Sprite to the given UI Image.
 */
using UnityEngine;
using System.Collections;
using AssetBundles;
using Realize.Battle.Model;
using Realize.Battle.Controller;
using UnityEngine.UI;

public class LoadIconExample : MonoBehaviour
{
	public Image image;
	public string spriteAssetName;
	
	IEnumerator Start()
	{
		yield return ABLoader.Init();
		yield return LoadSample();
	}
	
	IEnumerator LoadSample()
	{
		var req = ABLoader.instance.LoadAsset( spriteAssetName );
		yield return req;
		// GetAsset is read only after the request has been yielded to completion.
		image.sprite = req.GetAsset<Sprite>();
	}	
}
