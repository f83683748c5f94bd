/*
 * Loads a weapon prefab by asset name and style, instantiates it, and keeps the ImportDataWeapon
 * component of each object after applying a style-based scale. Load first clears the previous
 * result, then turns the name into a right-hand prefab name and derives the hold type from it. It
 * adds a second object for TwoSword (a clone) or Grove (the left-hand asset). Dispose destroys the
 * kept objects and resets the state.
 */
using System.Collections;
using System.Collections.Generic;
using Realize.Net.Master;
using UnityEngine;

namespace AssetBundles
{
	/// <summary>
	/// 武器読み込み
	/// </summary>
	public class ABWeaponLoader : ABPrefabLoader
	{
		#region about load

		private readonly List<AssetImport.ImportDataWeapon> loadedWeapons = new List<AssetImport.ImportDataWeapon>();
		
		public ABWeaponLoader() { }

		/// <summary>
		/// Returns a copy, so callers can't change the internal list.
		/// </summary>
		public AssetImport.ImportDataWeapon[] weapons
		{
			get { return loadedWeapons.ToArray(); }
		}
		
		public AssetImport.ModelScaleTarget scaleTarget { get; set; }

		/// <summary> 読み込んだ武器の持ち方 </summary>
		public AssetImport.WeaponHoldType loadWeaponHoldType { get; private set; }

		public string loadAssetName { get; private set; }

		public IEnumerator Load(MWeapons mwpn)
		{
			yield return Load(mwpn.ModelName, mwpn.MStyleId);
		}

		public IEnumerator Load(string assetName, int styleId)
		{
			// This only resets state; objects from an earlier load stay in the scene unless
			// Dispose was called.
			Forget();

			assetName = AssetImport.AssetNameRules.PrefabricateName(assetName);

			// 素材上、武器は肘の下から持てるようになっているので、
			// 素材の見た目が右足武器であっても、右手武器に読み変えることにする
			assetName = AssetImport.AssetNameRules.RightHandWeaponName(assetName);
			loadAssetName = assetName;
			loadWeaponHoldType = AssetImport.AssetNameRules.GetWeaponHoldType(loadAssetName);

			yield return LoadAndInstantiateAsset(loadAssetName, new Vector3(30000f, 30000f, 0f), new Quaternion(0f, 0f, 0f, 0f));
			GameObject weapon = DequeuePrefab();
			AddLoadedObj(weapon, styleId);

			switch(loadWeaponHoldType)
			{
				case AssetImport.WeaponHoldType.Single:
					break;
				case AssetImport.WeaponHoldType.TwoSword:
					// TwoSword reuses the first object: its clone becomes the second weapon, so
					// weapons holds two entries.
					AddLoadedObj(Object.Instantiate(weapon), styleId);
					break;
				case AssetImport.WeaponHoldType.Grove:
					yield return LoadAndInstantiateAsset(AssetImport.AssetNameRules.LeftHandWeaponName(loadAssetName), new Vector3(30000f, 30000f, 0f), new Quaternion(0f, 0f, 0f, 0f));
					AddLoadedObj(DequeuePrefab(), styleId);
					break;
				case AssetImport.WeaponHoldType.Unknown:
					break;
			}
		}
		
		public void Dispose()
		{
			foreach( AssetImport.ImportDataWeapon w in loadedWeapons )
			{
				Object.Destroy(w.gameObject);
			}

			Forget();
		}

		private void Forget()
		{
			loadAssetName = null;
			loadWeaponHoldType = AssetImport.WeaponHoldType.Unknown;
			loadedWeapons.Clear();
		}
		
		/// <summary>
		/// A null object or one without ImportDataWeapon only logs an error, so weapons can hold
		/// fewer entries than the objects loaded.
		/// </summary>
		private void AddLoadedObj(GameObject go, int styleId)
		{
			if( go == null )
			{
				Debug.LogError("load error: no asset " + loadAssetName);
				return;
			}

			AssetImport.ImportDataWeapon importData = go.GetComponent <AssetImport.ImportDataWeapon>();
			if( importData == null )
			{
				Debug.LogError("load error: no ImportDataWeapon for " + loadAssetName);
				return;
			}

			// A scale of zero or below leaves the prefab's own localScale unchanged.
			float scale = AssetImport.GlobalSetting.GetWeaponScale(scaleTarget, styleId);
			if( scale > 0 )
			{
				go.transform.localScale = new Vector3(scale,scale,scale);
			}
			
			loadedWeapons.Add(importData);
		}

		#endregion about load
	}
}
