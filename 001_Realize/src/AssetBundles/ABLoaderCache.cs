/*
 * Keeps a single shared, size-limited cache of loaded Unity objects, keyed by file name and
 * grouped by the first policy entry whose pattern matches that name. Entry stores an object under
 * the group index from GetCachingGroupId, and CleanUp then trims that group to its cacheNum by
 * dropping the entries with the oldest fetchTime. FetchCache moves fetchTime forward on each hit.
 * SetDefaultPolicy, SetInQuestPolicy and SetInArenaPolicy swap the active policy array depending
 * on device memory, and group ids are indices into whichever array is current. Counters and failed
 * name prefixes feed the OnGUI debug panel.
 */
using UnityEngine;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Text.RegularExpressions;

namespace AssetBundles {

	// playerモデル、武器、アクセサリ、UIのアイコンなどの優先キャッシュを管理する
	// アセット名・バンドル名が一致すると クラスで
	// 指定の個数でキャッシュする
	class ABLoaderCache {
		/// <summary>
		/// When true, Entry logs each stored name together with its group id.
		/// </summary>
		private static bool debugLog = false;
		/// <summary>
		/// Backing field for instance, created on first read.
		/// </summary>
		private static ABLoaderCache varInstance = null;

		/// <summary>
		/// Global switch checked by GetCache and Entry: when false, every lookup misses and Entry
		/// returns without counting a fail.
		/// </summary>
		public static bool enableCache = true;

		#region キャッシュ対象を定義
		// 先頭一致
		private static AbstractPolicyGroup[] defaultPolicy = {
			// プレイヤー
			new PolicyMatch("^ply[0-9]+.*_body", 8, "PLAYER MODEL"),
			// 武器
			new PolicyMatch("^wpn_.*_mdl", 16, "WEAPON MODEL"),
			new PolicyMatch("^wpn_.*_tex", 16, "WEAPON TEX"),
			// アクセサリ
			new PolicyMatch("^acc[0-9]+.*_mdl", 24, "ACCESSORY MODEL"),
			new PolicyMatch("^acc[0-9]+.*_tex", 24, "ACCESSORY TEX"),
			// アイコン
			new PolicyBeginWith("ui_icon_", 1000, "UI ICON"),
			new PolicyBeginWith("ui_skill_", 20, "UI SKILL"),
			// アクティブスキル
			new PolicyBeginWith("ActiveSkill_", 10, "ACTIVE SKILL"),
			new PolicyBeginWith("activeskillsetting_", 10, "ACTIVE SKILL SETTING"),
			new PolicyBeginWith("hudobj_actskill_", 4, "HUDOBJ ACTSKILL"),
			// ヒーロー
			new PolicyBeginWith("Hero_", 8, "HERO"),
			new PolicyBeginWith("herosetting_", 8, "HERO SETTING"),
			// 武器系
			new PolicyBeginWith("weaponsetting_", 16, "WEPONSETTING"),

		};

		/// <summary>
		/// Any caching needs more than 1024 MB of reported system memory; below that SetPolicy
		/// installs the empty lowSpecPolicy, so every name gets group -1 and Entry records a fail.
		/// </summary>
		public static bool AllowCaching {
			get { return SystemInfo.systemMemorySize > 1024; }
		}

		/// <summary>
		/// Quest and arena policies need at least 2024 MB; on smaller devices their setters fall
		/// back to the default policy.
		/// </summary>
		public static bool AllowQuestCaching {
			get { return SystemInfo.systemMemorySize >= 2024; }
		}

		public static bool AllowArenaCaching {
			get { return AllowQuestCaching; }
		}

		// 低メモリ環境では極力キャッシュしない
		private static AbstractPolicyGroup[] lowSpecPolicy = {
		};

		// クエスト
		private static AbstractPolicyGroup[] inQuestPolicy = {
			// 全部はなかなかきつい
			new PolicyMatchAll(1000, "ALL")
		};

		// アリーナ
		private static AbstractPolicyGroup[] inArenaPolicy = {
			// 全部はなかなかきつい
			new PolicyMatchAll(1000, "ALL")
		};
		#endregion

		/// <summary>
		/// Starts as defaultPolicy without any memory check; the constructor's SetDefaultPolicy
		/// call is what applies AllowCaching.
		/// </summary>
		private static AbstractPolicyGroup[] currentPolicy = defaultPolicy;

		/// <summary>
		/// Outer key is a group index into currentPolicy; inner key is the name produced by
		/// ToCacheName.
		/// </summary>
		private Dictionary<int, Dictionary<string, Cache>> cache = new Dictionary<int, Dictionary<string, Cache>>();

		/// <summary>
		/// These counters are shown and reset by OnGUI; statisticsDropCount adds up the entries
		/// evicted by CleanUp.
		/// </summary>
		private int statisticsHitCount;
		private int statisticsEntryCount;
		private int statisticsEntryFailCount;
		private int statisticsDropCount;


		// < name, count >
		private Dictionary<string, int> failNames = new Dictionary<string, int>();

		public ABLoaderCache() {
			SetDefaultPolicy();
		}

		public static ABLoaderCache instance {
			get {
				if (varInstance == null) {
					varInstance = new ABLoaderCache();
				}
				return varInstance;
			}
		}

		public void SetDefaultPolicy() {
			SetPolicy(defaultPolicy);
		}

		/// <summary>
		/// Switching policy leaves existing entries under their old group index, which may now
		/// point to a different group or past the end of the new array; CleanUp(gid) skips indices
		/// past the end.
		/// </summary>
		public void SetInQuestPolicy() {
			if (AllowQuestCaching) {
				SetPolicy(inQuestPolicy);
			} else {
				SetDefaultPolicy();
			}
		}

		public void SetInArenaPolicy() {
			if (AllowArenaCaching) {
				SetPolicy(inArenaPolicy);
			} else {
				SetDefaultPolicy();
			}
		}

		void SetPolicy(AbstractPolicyGroup[] policy) {
			if (AllowCaching) {
				currentPolicy = policy;
			} else {
				currentPolicy = lowSpecPolicy;
			}
		}

		internal bool HasCache(string assetPathOrName) {
			return GetCache(assetPathOrName) != null;
		}

		/// <summary>
		/// Each hit counts toward statisticsHitCount and restamps fetchTime, so the entry becomes
		/// the last one CleanUp would evict.
		/// </summary>
		internal Object FetchCache(string assetPathOrName) {
			var cache = GetCache(assetPathOrName);
			if (cache != null) {
				++statisticsHitCount;
				cache.Fetch();
				return cache.cache;
			} else {
				return null;
			}
		}

		/// <summary>
		/// The name is first resolved to a group, so a name that no current group matches gets -1
		/// and misses. An entry whose object was destroyed fails isValid and counts as a miss, but
		/// it stays in the dictionary.
		/// </summary>
		Cache GetCache(string assetPathOrName) {
			if (!enableCache) {
				return null;
			}

			var name = ToCacheName(assetPathOrName);
			var gid = GetCachingGroupId(name);
			// 有効
			if (cache.ContainsKey(gid) && cache[gid].ContainsKey(name) && cache[gid][name].isValid) {
				return cache[gid][name];
			}
			return null;
		}

		/// <summary>
		/// Null objects and names that already have a valid entry are counted as fails. For
		/// example, "wpn_a_mdl" under the default policy matches index 1 (limit 16), so a 17th
		/// weapon model evicts the one fetched longest ago.
		/// </summary>
		internal void Entry(string assetPathOrName, Object obj) {
			if (!enableCache) {
				return;
			}
			// そもそもNULL
			if (obj==null || HasCache(assetPathOrName)) {
				Fail(assetPathOrName);
				return;
			}

			var name = ToCacheName(assetPathOrName);
			int gid = GetCachingGroupId(name);

			if (gid < 0) {
				Fail(assetPathOrName);
				return;
			}

			if (!cache.ContainsKey(gid)) {
				cache[gid] = new Dictionary<string, Cache>();
			}

			++statisticsEntryCount;

			var cdata = new Cache(name, obj);
			// A name whose earlier object was destroyed passes the HasCache check and is
			// overwritten here.
			cache[gid][name] = cdata;

			// The new entry has the newest fetchTime, so trimming removes older entries of the
			// same group.
			CleanUp(gid);

			if (debugLog) {
				Debug.Log("[ABLoaderCache] entry GROUP:" + gid + " <- " + name);
			}
		}

		/// <summary>
		/// Fails are grouped by the first 7 characters, e.g. "ui_icon_fire" counts under "ui_icon".
		/// </summary>
		void Fail(string assetPathOrName) {
			++statisticsEntryFailCount;
			var missname = assetPathOrName.Length>7 ? assetPathOrName.Substring(0, 7) : assetPathOrName;
			if (failNames.ContainsKey(missname)) {
				failNames[missname]++;
			} else {
				failNames[missname] = 1;
			}
		}

		/// <summary>
		/// Reapplies the current limits to every group, using the cacheNum at the same index of the
		/// current array.
		/// </summary>
		internal void CleanUp() {
			foreach (var gid in cache.Keys) {
				CleanUp(gid);
			}
		}

		/// <summary>
		/// Uses GUILayout, so it must run inside an OnGUI pass. Each row shows the index and limit,
		/// plus the entry count and group name when that group has entries.
		/// </summary>
		internal void OnGUI(GUIStyle style) {
			for (int i = 0; i<currentPolicy.Length; i++) {
				var grp = currentPolicy[i];
				string txt = string.Format("{0}/{1:000}: ", i, grp.cacheNum);
				if (cache.ContainsKey(i)) {
					var dic = cache[i];
					txt += string.Format(" {0:00} {1,-15}", dic.Count, grp.name);
				}
				GUILayout.Label(txt, style);
			}
			GUILayout.Label("HIT:" + statisticsHitCount, style);
			GUILayout.Label("ENTRY:" + statisticsEntryCount + " / FAIL " + statisticsEntryFailCount, style);
			GUILayout.Label("DROP:" + statisticsDropCount, style);
			if (GUILayout.Button("CLEAR STATISTICS")) {
				statisticsEntryCount = 0;
				statisticsHitCount = 0;
				statisticsEntryFailCount = 0;
				statisticsDropCount = 0;
				failNames.Clear();
			}
			if (GUILayout.Button("DUMP CACHE")) {
				var msg = new StringBuilder();
				foreach (var pair in cache) {
					msg.Append("CACHE:").Append(pair.Key).Append(":\n");
					foreach (var p2 in pair.Value) {
						msg.Append(p2.Key).Append(":").Append(p2.Value.cacheName).Append("\n");
					}
				}
				Debug.LogError("DUMP CACHE:\n" + msg.ToString());
			}

			// Failed prefixes are listed from most to fewest failures.
			foreach (var p in failNames.OrderBy(p => p.Value).Reverse()) {
				GUILayout.Label("  FAIL:" + p.Key + " " + p.Value, style);
			}
		}

		/// <summary>
		/// Example: a group with limit 8 holding 10 entries drops the 2 with the smallest
		/// fetchTime, meaning those stored or fetched least recently.
		/// </summary>
		void CleanUp(int gid) {
			if (!cache.ContainsKey(gid) || gid >= currentPolicy.Length) {
				return;
			}
			var thiscache = cache[gid];
			var policy = currentPolicy[gid];

			if (policy.cacheNum < thiscache.Count) {
				int dropNum = thiscache.Count - policy.cacheNum;
				statisticsDropCount += dropNum;
				var dropList = thiscache.Values.OrderBy(cd => cd.fetchTime).Take(dropNum);
				foreach (var drop in dropList) {
					thiscache.Remove(drop.cacheName);
				}
			}
		}

		/// <summary>
		/// Removes entries only; counters and failNames are kept.
		/// </summary>
		public void ForgetAll() {
			cache.Clear();
		}

		static string ToCacheName(string assetPathOrName) {
			return AssetImport.AssetPathUtil.FileName(assetPathOrName);
		}

		/// <summary>
		/// The first match wins, so array order matters: under the default policy "ui_icon_x" lands
		/// in group 5 and never reaches a later prefix.
		/// </summary>
		int GetCachingGroupId(string cacheName) {
			for (int i = 0; i < currentPolicy.Length; i++) {
				var group = currentPolicy[i];
				if (group.IsMatched(cacheName)) {
					return i;
				}
			}
			return -1;
		}

		#region キャッシュのキー
		/// <summary>
		/// Pairs a cached object with the time it was last stored or fetched, which CleanUp uses
		/// for least-recently-used eviction.
		/// </summary>
		class Cache {
			public string cacheName;
			public Object cache;
			public float fetchTime;
			public Cache(string setCacheName, Object setCache) {
				cacheName = setCacheName;
				cache = setCache;
				fetchTime = Time.realtimeSinceStartup;
			}
			/// <summary>
			/// Relies on Unity's overloaded null comparison, so a destroyed object reads as
			/// invalid.
			/// </summary>
			public bool isValid {
				get { return cache != null; }
			}
			public void Fetch() {
				fetchTime = Time.realtimeSinceStartup;
			}
		}
		#endregion

		#region キャッシュ対象の定義用クラス
		/// <summary>
		/// cacheNum is the entry limit per group and name is the label in OnGUI; the base IsMatched
		/// matches nothing.
		/// </summary>
		class AbstractPolicyGroup {
			public int cacheNum;
			public string name;
			public AbstractPolicyGroup(int setCacheNum, string setName) {
				cacheNum = setCacheNum;
				name = setName;
			}
			public virtual bool IsMatched(string cacheName) { return false; }
		}

		/// <summary>
		/// Matches prefixes case-insensitively by lowering both the prefix and the tested name.
		/// </summary>
		class PolicyBeginWith : AbstractPolicyGroup {
			public string substring;
			public PolicyBeginWith(string str, int cacheNum, string name)
				: base(cacheNum, name) {
				substring = str.ToLower();
			}
			public override bool IsMatched(string cacheName) {
				return cacheName.ToLower().StartsWith(substring);
			}
		}

		/// <summary>
		/// Puts every name into this group, so any entries placed after it in an array never match.
		/// </summary>
		class PolicyMatchAll : AbstractPolicyGroup {
			public PolicyMatchAll(int cacheNum, string name)
				: base(cacheNum, name) {
			}
			public override bool IsMatched(string cacheName) {
				return true;
			}
		}

		/// <summary>
		/// Regex is case-insensitive and the patterns are anchored only at the start, so
		/// "wpn_a_mdl_lod" also matches "^wpn_.*_mdl".
		/// </summary>
		class PolicyMatch : AbstractPolicyGroup {
			Regex regex;
			public PolicyMatch(string re, int cacheNum, string name)
				: base(cacheNum, name) {
				regex = new Regex(re, RegexOptions.IgnoreCase);
			}
			public override bool IsMatched(string cacheName) {
				return regex.IsMatch(cacheName);
			}
		}
		#endregion
	}

}
