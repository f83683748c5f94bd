/*
 * Loads a character with its animation data, then loads one weapon with a style id and equips it.
 */
using UnityEngine;
using System.Collections;
using AssetBundles;
using AssetImport;

public class LoadAndEquipExample : MonoBehaviour
{
	public string charAssetName;
	public string weaponAssetName;
	public int weaponStyleId;
	public ABAnimatorLoadData[] animData;
	
	IEnumerator Start()
	{		
		yield return ABLoader.Init();
		yield return LoadSample();
	}
	
	IEnumerator LoadSample()
	{
		// character ロード
		var animCtrl = RuntimeBaseAsset.LoadBaseAnimatorEventChar(); // ランタイムアニメータ加工
		// The character loader gets the runtime base animator before loading.
		var charLd = new ABGameCharLoader(animCtrl);
		yield return charLd.Load(charAssetName, animData);
		
		// weapon ロード
		var weaponLd = new ABWeaponLoader();
		yield return weaponLd.Load(weaponAssetName, weaponStyleId);

		// The attacher comes from the character loader, so that load must finish first; the
		// weapons are equipped only after both loads.
		var attacher = charLd.CreateAttacher();
		attacher.EquipWeapon(weaponLd.weapons);
	}
}
