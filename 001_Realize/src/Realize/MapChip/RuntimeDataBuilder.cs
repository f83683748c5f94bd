using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using AssetBundles;
using UnityEngine;

namespace Realize.MapChip
{
	/// <summary>
	/// Builds a stage from a map chip table at run time. The table is a text asset: one line per row of chips,
	/// each chip a MapChipTypes number (-1 empty), separated by commas or blanks; a chip covers 2x2 units.
	/// </summary>
	public class RuntimeDataBuilder : MonoBehaviour
	{
		public const float chipSize = 2f;

		readonly List<GameObject> builtObjects = new List<GameObject>();

		/// <summary>The table of the last build (rows of chips); null before a build and after DestroyAllObjects.</summary>
		public MapChipTypes[][] buildData { get; private set; }

		public static RuntimeDataBuilder Create()
		{
			return new GameObject("RuntimeDataBuilder").AddComponent<RuntimeDataBuilder>();
		}

		public IEnumerator LoadAndBuild(string tableName)
		{
			var req = ABLoader.instance.LoadAsset(tableName);
			yield return req;
			var table = req.GetAsset<TextAsset>();
			if (table == null) {
				Debug.LogError("[RuntimeDataBuilder] no map chip table " + tableName);
				yield break;
			}
			Build(Parse(table.text));
		}

		static MapChipTypes[][] Parse(string text)
		{
			return text.Split('\n')
				.Select(line => line.Trim())
				.Where(line => line.Length > 0 && !line.StartsWith("#"))
				.Select(line => line.Split(new[] { ',', ' ', '\t' }, StringSplitOptions.RemoveEmptyEntries)
					.Select(cell => (MapChipTypes)int.Parse(cell)).ToArray())
				.ToArray();
		}

		/// <summary>One object per chip that is not Empty, named "chip_&lt;x&gt;_&lt;z&gt;_&lt;type&gt;", placed at row z, column x.</summary>
		void Build(MapChipTypes[][] data)
		{
			DestroyAllObjects();
			buildData = data;
			for (int z = 0; z < data.Length; z++) {
				for (int x = 0; x < data[z].Length; x++) {
					if (data[z][x] == MapChipTypes.Empty) {
						continue;
					}
					var chip = new GameObject(string.Format("chip_{0}_{1}_{2}", x, z, data[z][x]));
					chip.transform.SetParent(transform, false);
					chip.transform.localPosition = new Vector3(x * chipSize, 0f, z * chipSize);
					builtObjects.Add(chip);
				}
			}
		}

		public void DestroyAllObjects()
		{
			foreach (var go in builtObjects.Where(go => go != null)) {
				Destroy(go);
			}
			builtObjects.Clear();
			buildData = null;
		}
	}
}
