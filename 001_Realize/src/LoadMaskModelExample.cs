/*
 * Loads a character, then loads every mask model for the same asset name. It parents the masks
 * under the character's facial base bone and turns on eye 4 and mouth 5.
 */
using UnityEngine;
using System.Collections;
using AssetImport;
using AssetBundles;

public class LoadMaskModelExample : MonoBehaviour
{
	public string characterAssetName;
	public ABAnimatorLoadData[] animData;
	
	IEnumerator Start()
	{
		yield return ABLoader.Init();
		yield return LoadExample();
	}
	
	
	IEnumerator LoadExample()
	{
		// キャラをロード
		var charLoader = new ABGameCharLoader(RuntimeBaseAsset.LoadBaseAnimatorEventChar());
		yield return charLoader.Load(characterAssetName, animData);
		
		// マスクをロード
		var facialLoader = new ABMaskModelLoader();

		// The mask set is looked up by the character's asset name, not by a separate mask name.
		yield return facialLoader.LoadAllMask(characterAssetName);
		
		Debug.Assert(facialLoader.isDone);
		// Parenting to the facial bone makes the masks follow the face as it animates.
		facialLoader.SetParent(charLoader.importDataChar.facialBaseBone);
		
		var eye = facialLoader.GetEyeModel(4);
		eye.SetActive(true);
		var mouth = facialLoader.GetMouthModel(5);
		mouth.SetActive(true);
	}
}
