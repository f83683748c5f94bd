/*
 * Loads a character with its animation data, then loads accessories by number and attaches them to
 * that character.
 */
using UnityEngine;
using System.Collections;
using AssetBundles;
using AssetImport;

public class LoadAndAttachAccessoryExample : MonoBehaviour
{
	public string charAssetName;
	public ABAnimatorLoadData[] animData;
	public int[] loadAccessoryNumbers;
	
	IEnumerator Start()
	{		
		yield return ABLoader.Init();
		yield return LoadSample();
	}
	
	IEnumerator LoadSample()
	{
		// キャラで、アクセサリをロードして、装着する流れ
		var animCtrl = RuntimeBaseAsset.LoadBaseAnimatorEventChar(); // ランタイムアニメータ加工
		// The runtime base animator is passed in so the loaded character uses it.
		var charLd = new ABGameCharLoader(animCtrl);
		yield return charLd.Load(charAssetName, animData);
		var accLoader = new ABAccessoryLoader();
		yield return accLoader.Load(loadAccessoryNumbers);
		// Attaching happens only after both loads finish, because it needs the character's import
		// data and the loaded accessories.
		var attacher = new CharacterAttacher(charLd.importDataChar);
		attacher.AttachAccessories(accLoader.accessories);
	}
}
