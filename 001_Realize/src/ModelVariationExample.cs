/*
 * Instantiates each listed prefab with its own loader and lines the results up as children of this
 * object along x.
 */
using UnityEngine;
using System.Collections;
using AssetBundles;

public class ModelVariationExample : MonoBehaviour
{
	public string[] prefabNameList;
	public float xStep = 0.5f;
	
	IEnumerator Start()
	{
		yield return ABLoader.Init();
		float x = 0;
		
		foreach (var prefabName in prefabNameList)
		{
			var ld = new ABPrefabLoader();
			yield return ld.LoadAndInstantiateAsset(prefabName);
			// The instance is taken from the loader's queue after the load is yielded.
			var go = ld.DequeuePrefab();
			
			// バリエーションテスト用姿勢
			go.transform.SetParent(transform);
			go.transform.localPosition = new Vector3(x, 0, 0);
			go.transform.localRotation = Quaternion.identity;
			go.transform.localScale = Vector3.one;
			
			// Each prefab is offset by xStep; with 0.5, the third prefab sits at x = 1.0.
			x += xStep;
		}
	}
}
