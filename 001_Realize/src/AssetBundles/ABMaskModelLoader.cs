/*
 * Loads a character's facial mask models, creates a hidden instance of each, and keeps the
 * instances by model name. LoadAllMask destroys the previous instances, resolves the base
 * character name, and loads every asset that AssetNameRules accepts as a mask model, one after
 * another. LoadEye and LoadMouth load single models using the base name set earlier by SetBaseChar
 * or LoadAllMask. GetEyeModel and GetMouthModel rebuild the same names to look instances up, so
 * they only find models loaded under the current base name.
 */
using System.Collections;
using System.Collections.Generic;
using System.Linq;

using UnityEngine;

namespace AssetBundles {
	public class ABMaskModelLoader {
		/// <summary>
		/// Holds instances owned by this loader; Dispose destroys them.
		/// </summary>
		readonly Dictionary<string, GameObject>cache = new Dictionary<string, GameObject>();

		public ABMaskModelLoader() {
		}

		public bool isDone {
			get { return loadingCount == 0; }
		}

		/// <summary>
		/// Counts only LoadAllMask runs; LoadEye and LoadMouth do not change it, so isDone does not
		/// reflect them.
		/// </summary>
		int loadingCount;

		/// バトル標準以外の設定済みのShaderを除外する
		public bool useNonBattleMaterial {
			// Write-only from outside; AddCache reads it to swap in non-battle materials.
			private get; set;
		}

		/// <summary>
		/// ベースのキャラ名
		/// </summary>
		public string baseCharName { get; private set; }

		public IEnumerable<GameObject> allChachedObjects {
			get { return cache.Values; }
		}

		/// モデルを削除する
		public void Dispose() {
			foreach (var go in cache.Values) {
				GameObject.Destroy(go);
			}
			cache.Clear();
			baseCharName = string.Empty;
		}

		public void SetBaseChar(string charName) {
			baseCharName = AssetImport.AssetNameRules.GetCharacterBaseName(charName);
		}

		/// <summary>
		/// Returns an enumerator that has not started yet; nothing loads until a caller runs it as
		/// a coroutine.
		/// </summary>
		public IEnumerator LoadEye(int id, Transform parent) {
			var modelName = AssetImport.AssetNameRules.PlayerEyeModelById(baseCharName, id);
			return LoadMask(modelName, parent);
		}

		public IEnumerator LoadMouth(int id, Transform parent) {
			var modelName = AssetImport.AssetNameRules.PlayerMouthModelById(baseCharName, id);
			return LoadMask(modelName, parent);
		}

		public IEnumerator LoadAllMask(string charName) {
			return LoadAllMask(charName, null);
		}

		/// <summary>
		/// As an iterator, this increments loadingCount on the first MoveNext, not on the call, so
		/// isDone stays true until the coroutine starts. The finally block runs when the run ends.
		/// </summary>
		public IEnumerator LoadAllMask(string charName, UnityEngine.Transform parent) {
			++loadingCount;

			try {
				// Dispose clears baseCharName, which is assigned again right after.
				Dispose();

				baseCharName = AssetImport.AssetNameRules.GetCharacterBaseName(charName);

				var ntable = ABLoader.instance.GetAssetNamesByPrefix(baseCharName);
				var facialModels = ntable.Where(AssetImport.AssetNameRules.IsCharacterMaskModelName).ToArray();

				// Each model waits for the previous one to finish before its load starts.
				foreach (var fmdl in facialModels) {
					yield return LoadMask(fmdl, parent);
				}
			} finally {
				--loadingCount;
			}
		}

		/// <summary>
		/// A missing asset is logged; a load that yields no GameObject adds nothing.
		/// </summary>
		IEnumerator LoadMask(string modelName, UnityEngine.Transform parent) {
			if (ABLoader.instance.Exist(modelName)) {
				ABOperationLoadAsset req = ABLoader.instance.LoadAsset(modelName, false);
				// Yielding the operation makes the coroutine wait until its IsDone turns true.
				yield return req;
				var asset = req.GetAsset<GameObject>();
				if (asset != null) {
					AddCache(modelName, asset, parent);
				}
			} else {
				Debug.LogError(modelName + " does not exist.");
			}
		}

		public void SetParent(UnityEngine.Transform parent) {
			foreach(var mdl in cache.Values) {
				mdl.transform.SetParent(parent);
				mdl.transform.localPosition = UnityEngine.Vector3.zero;
				mdl.transform.localRotation = UnityEngine.Quaternion.identity;
				mdl.transform.localScale = UnityEngine.Vector3.one;
			}
		}

		/// <summary>
		/// A miss here logs an error, while GetMouthModel returns null without logging.
		/// </summary>
		public GameObject GetEyeModel(int id) {
			var ename = AssetImport.AssetNameRules.PlayerEyeModelById(baseCharName , id);
			if (cache.ContainsKey(ename)) {
				return cache[ename];
			} else {
				Debug.LogError("no eye model for "+id+" = " + ename);
				return null;
			}
		}

		public GameObject GetMouthModel(int id) {
			var mname = AssetImport.AssetNameRules.PlayerMouthModelById(baseCharName , id);
			return cache.ContainsKey(mname) ? cache[mname] : null;
		}

		/// <summary>
		/// The Debug.Assert only fires in development builds. Instances start inactive so callers
		/// can enable the one they need.
		/// </summary>
		void AddCache(string mdlName, GameObject asset, Transform parent) {
			Debug.Assert(!cache.ContainsKey(mdlName), mdlName + " is already loaded.");
			var go = GameObject.Instantiate<GameObject>(asset);

			if (useNonBattleMaterial) {
				AssetBundles.Utility.ReplaceNonBattleMaterial(GetAllComponents<Renderer>(go.transform));
			}

			// 名前でFindするのでNameは変更しない
			go.SetActive(false);// 最初は不可視
			cache[mdlName] = go;

			//親子付けと子モードのセットアップ
			if (parent != null) {
				go.transform.SetParent(parent);
				go.transform.localPosition = UnityEngine.Vector3.zero;
				go.transform.localRotation = UnityEngine.Quaternion.identity;
				go.transform.localScale = UnityEngine.Vector3.one;
			}
		}

		/// <summary>
		/// Walks the whole hierarchy depth-first, adding a transform's components before those of
		/// its children, whether or not the children are active.
		/// </summary>
		static T[] GetAllComponents<T>(Transform t) where T : Component {
			var list = new List<T>();
			GetAllComponents<T>(t, list);
			return list.ToArray();
		}

		static void GetAllComponents<T>(Transform t, List<T> clist) where T : Component {
			clist.AddRange(t.GetComponents<T>());
			for (int i = 0; i < t.childCount; ++i) {
				GetAllComponents<T>(t.GetChild(i), clist);
			}
		}
	}
}
