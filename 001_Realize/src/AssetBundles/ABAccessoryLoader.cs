/*
 * Loads accessory prefabs by asset name or by accessory and variation numbers, instantiates them,
 * and keeps the ImportDataAccessory component of each loaded object. Number pairs become asset
 * names, names become prefab names, and all load requests are started before any is awaited.
 */
using UnityEngine;
using System.Collections;
using AssetImport;
using System.Linq;
using System;

namespace AssetBundles
{
	/// <summary>アクセサリのロードヘルパー.
	///
	/// </summary>
	public class ABAccessoryLoader : ABPrefabLoader
	{
		public ABAccessoryLoader()
		{
			// Starts empty, so reading accessories before any Load finishes gives a zero-length
			// array rather than null.
			accessories = new ImportDataAccessory[0];
		}

		public ImportDataAccessory[]	accessories { get; private set; }

		public IEnumerator Load(string assetName)
		{
			yield return Load(new string[]{ assetName });
		}

		public IEnumerator Load(int[] accessoryNumbers, int[] variationNumbers = null)
		{
			// With no variations given, each accessory uses variation 0; for example, numbers {1,
			// 3} build names from the pairs (1, 0) and (3, 0).
			if (variationNumbers == null || variationNumbers.Length == 0)
				variationNumbers = new int[accessoryNumbers.Length];	// バリエーション何も指定しない
			
			var assetNames = 
				Enumerable.Range(0, accessoryNumbers.Length)
				.Select(i => AssetNameRules.BuildAccessoryModelName(accessoryNumbers[i], variationNumbers[i]))
					.ToArray();
			
			yield return Load(assetNames);
		}

		public IEnumerator Load(string[] assetNames)
		{
			// assetNames[] は prefab name
			System.Func<string, string> toPrefabName = AssetNameRules.PrefabricateName; // C# コンパイラ 5.0 整合
			
			// Every request is created before the first is awaited, and each instance is placed
			// far away at (30000, 30000, 0).
			var reqs =
				assetNames
					.Select(toPrefabName)
					.Select(an => LoadAndInstantiateAsset(an, new Vector3(30000.0f, 30000.0f, 0), new Quaternion()))// instantiate before application loading
					.ToArray();
			
			foreach (var r in reqs) yield return r;
			
			// Null objects are dropped, but an object lacking ImportDataAccessory still adds a
			// null entry, because GetComponent returns null in that case.
			accessories = 
				DequeueAllPrefabs()
					.Where(go => go != null)
					.Select(go => go.GetComponent<ImportDataAccessory>())
					.ToArray();
		}
	}
}
