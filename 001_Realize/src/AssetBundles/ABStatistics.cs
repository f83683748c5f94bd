/*
 * Collects asset bundle load timings under two keys: a coarse group name from AbbrevName in
 * allData, and the file name without extension in allAssetData. Repeated names add their time
 * arrays element by element and raise count, so time holds sums across loads rather than a single
 * load. GetDataOrderBy ranks groups by elapsed time at one step, and Log prints both tables.
 */
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using UnityEngine.Networking;

namespace AssetBundles
{
	// ロードアセット情報の統計.
	public class ABStatistics
	{
		public class Info
		{
			public string name;
			public float[] time;
			public int[] frameTime;
			public int count;

			public Info(string n, float[] ts, int[] fts) {
				name = n;
				time = ts;
				frameTime = fts;
				count = 1;
			}

			public float GetTime(int index)
			{
				if(time.Length > 0) {
					// Returns time at index minus time[0], or 0 for an index past the end; e.g.
					// time {0.5, 1.5, 3} gives GetTime(2) = 2.5.
					return index < time.Length ? (time[index] - time[0]) : 0f;
				}
				return 0;
			}

			public void Add(float[] ts) {
				// A longer input first grows the array with zeros: time {1, 2} plus {3, 4, 5}
				// becomes {4, 6, 5}.
				var lastIndex = Mathf.Max(ts.Length, time.Length);
				if(lastIndex > time.Length) {
					// 要素追加
					System.Array.Resize(ref time, lastIndex);
				}
				// timeは経過時間を加算して記録
				for (int i = 0; i < ts.Length; ++i) {
					time[i] += ts[i];
				}
				count++;
			}
		}

		public Dictionary<string, Info> allData { get; private set; }
		public Dictionary<string, Info> allAssetData { get; private set; }

		public ABStatistics()
		{
			allData = new Dictionary<string, Info>();
			allAssetData = new Dictionary<string, Info>();
		}

		public void Reset()
		{
			allData.Clear();
			allAssetData.Clear();
		}

		public Info[] GetDataOrderBy(int orderIndex)
		{
			var vs = allData.Values.ToArray();
			// Sorts ascending by GetTime(orderIndex) and then reverses, so the largest elapsed
			// time comes first.
			return vs.OrderBy(i => i.GetTime(orderIndex)).Reverse().ToArray();
		}

		public void Add(string bundleOrAssetName, float[] times, int[] frameTimes) {
			var name = AbbrevName(bundleOrAssetName);
			Info info;
			if (allData.TryGetValue(name, out info)){
				info.Add(times);
			}
			else {
				// The array is cloned because Info.Add adds into time in place, which would
				// otherwise change the caller's array.
				allData[name] = new Info(name, (float[])times.Clone(), frameTimes);
			}

			var assetName = AssetImport.AssetPathUtil.FileNameWithoutExtension(bundleOrAssetName);
			Info assetInfo;
			if(allAssetData.TryGetValue(assetName, out assetInfo)) {
				assetInfo.Add(times);
			}
			else {
				allAssetData[assetName] = new Info(assetName, times, frameTimes);
			}
		}

		static string AbbrevName(string assetBundleName)
		{
			// バンドル名では大雑把であればよい（複数キャラ時のキャラごとのログの区別）
			var splited = assetBundleName.Split('_');
			// E.g. "ply0001_mdl" groups as "ply" and "ui_title_bg" as "ui_title". "map0001_01" has
			// only two segments, so it groups as "map0001" before the map rule is tried.
			// "map0001_01_xyz" groups as "map01" because its third segment is dropped.
			var len = splited.Length;
			string abbrevName = null;
			if(len <= 0) {
				abbrevName = "<?>";
			}
			else if (assetBundleName.StartsWith("ply")) {
				abbrevName = "ply";
			}
			else if (assetBundleName.StartsWith("npc")) {
				abbrevName = "npc";
			}
			else if (assetBundleName.StartsWith("acc")) {
				abbrevName = "acc";
			}
			else if(assetBundleName.StartsWith("ui")) {
				// uiはまとめずそのままuiディレクトリに置いている
				abbrevName = splited[0] + "_" + splited[1];
			}
			else if(assetBundleName.StartsWith("snd")) {
				abbrevName = splited[0] + "_" + splited[1];
			}
			else if(assetBundleName.StartsWith("mot")) {
				abbrevName = "mot";
			}
			else if(splited.Length <= 2) {
				// 他はとりあえず最初の名前で許容
				abbrevName = splited[0];
			}
			else if(splited[0].StartsWith("map")) {
				// mapXXXX_XX_YYYのYYYは拡張子(ext)に等しいので使わない
				abbrevName = "map" + splited[1];
			}
			else {
				// 他はとりあえず最初の名前で許容
				abbrevName = splited[0];
			}
			return abbrevName;
		}


		internal void Log()
		{
			Debug.Log("ABLoader loadtime statistics: count=" + allData.Count + " asset sound=" + allAssetData.Count);
			foreach(var kv in allData) {
				Debug.Log("ABStatistics-group: " 
					+ kv.Key + " name " + kv.Value.name
					+ " time " + string.Join(" ", kv.Value.time.Select(t => t.ToString()).ToArray())
					+ " frame " + string.Join(" ", kv.Value.frameTime.Select(t => t.ToString()).ToArray())
					+ " count " + kv.Value.count);
			}
			foreach (var kv in allAssetData) {
				Debug.Log("ABStatistics-asset: "
					+ kv.Key + " name " + kv.Value.name
					+ " time " + string.Join(" ", kv.Value.time.Select(t => t.ToString()).ToArray())
					+ " frame " + string.Join(" ", kv.Value.frameTime.Select(t => t.ToString()).ToArray())
					+ " count " + kv.Value.count);
			}
		}
	}
}
