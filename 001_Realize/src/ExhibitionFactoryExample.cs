/*
 * Builds one display object with ExhibitionFactory, then parents it under this object and resets
 * its local pose.
 */
using UnityEngine;
using System.Collections;
using AssetImport;
using AssetBundles;
using Realize.Net.Master;

public class ExhibitionFactoryExample : MonoBehaviour
{
	public int itemId;
	public string accOrWpnModelName;
	
	[Header("BuildHeroWithWeapon()をテストする場合の設定")]
	public string charModelName;
	public string charWeaponName;
	public string charAnimationName;
	
	IEnumerator Start()
	{
		var factory = new ExhibitionFactory(true);	// 遺体がDestroyで消えるロード
		
		// A positive itemId takes precedence. Otherwise a non-empty model name loads a weapon or
		// accessory, and if neither is set, a character is built with one weapon and one
		// animation.
		if (itemId > 0)
		{
			yield return factory.Build(itemId);
		}
		else if (!string.IsNullOrEmpty(accOrWpnModelName))
		{
			yield return factory.BuildWeaponOrAccessory(accOrWpnModelName);
		}
		else
		{
			yield return factory.BuildCharWithWeapon(charModelName, charWeaponName, new string[] { charAnimationName });
		}
		
		// load した game object の姿勢の初期化
		var go = factory.loadedObject;
		// Parenting comes first so the following values are local to this object.
		go.transform.SetParent(this.transform);
		go.transform.localPosition = Vector3.zero;
		go.transform.localRotation = Quaternion.identity;
		go.transform.localScale = Vector3.one;
	}
}
