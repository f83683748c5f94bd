/*
 * Loads one asset by path as an operation a coroutine can wait on. Exec first checks
 * ABLoaderCache, then falls back to AssetBundleManager using the bundle name derived from the file
 * name, or finishes with null if that bundle does not exist. Every path ends in Finalize, which
 * caches the loaded object, instantiates it if asked, invokes onAbLoaderEvent, and marks the
 * operation done.
 */
using System;
using System.IO;
using System.Linq;
using UnityEngine;

namespace AssetBundles {
	// Asset bundle用ロードオペレーション
	public class ABOperationLoadAsset : AbOperationBase {
		public static bool fromAssetDabaseIfLoadable = false;
		public static bool animClipFromAssetDatabaseIfLoadable;

		/// <summary>
		/// When true, the result is a clone and the cached original is left untouched.
		/// </summary>
		public bool instantiate;
		public bool suppressLoadError;
		public OnAbLoaderEvent onAbLoaderEvent = new OnAbLoaderEvent();
		public string newInstanceName;

		UnityEngine.Object resultObject;

		bool finalized;
		AssetBundleLoadOperation baseOperation;

		public ABOperationLoadAsset(string assetPath) {
			this.assetPath = assetPath;
		}

		public string assetPath {
			get; set;
		}
		public string assetName {
			get; private set;
		}

		/// <summary>
		/// Returns null before Finalize runs or when the result is not of type T.
		/// </summary>
		public T GetAsset<T>() where T : UnityEngine.Object {
			return resultObject as T;
		}

		public override bool IsDone() {
			return finalized;
		}

		public override string ErrorMessage() {
			return baseOperation != null ? baseOperation.ErrorMessage() : null;
		}

		public override void Exec() {
			this.SetTimeLoading();

			assetName = Path.GetFileName(assetPath);
			var assetType = ABNameRules.GetAssetType(assetPath);

			var abname = ABNameRules.BundleName(assetName);

			// A cache hit finalizes inside Exec itself, so IsDone is already true before any
			// Update.
			if (ABLoaderCache.instance.HasCache(assetPath)) {
				// ロードが終わっている
				Finalize(ABLoaderCache.instance.FetchCache(assetPath));
			} else if (ABLoader.instance.ExistBundle(abname)) {
				// Finalize is passed as the callback; this operation is done only once
				// AssetBundleManager calls it.
				baseOperation = AssetBundleManager.LoadAssetAsync(abname, assetName, assetType, Finalize);
			} else {
				Finalize(null);
			}
		}

		/// <summary>
		/// Empty because progress comes from the Finalize callback, not from polling.
		/// </summary>
		public override void Update() {
		}

		string FindMotionAsset(string assetpath) {
			var found = System.IO.Directory.GetFiles("Assets/ExternalAsset/Motion/", "*.fbx", SearchOption.AllDirectories).FirstOrDefault((path) => {
				return AssetImport.AssetPathUtil.FileNameWithoutExtension(path) == assetpath;
			});
			return found;
		}

		void Finalize(UnityEngine.Object obj) {
			finalized = true;
			SetTimeLoadEnd();
			UnityEngine.Object newObj = null;
			// The cache receives the loaded original, never the instantiated copy.
			if (obj != null && !ABLoaderCache.instance.HasCache(assetPath)) {
				ABLoaderCache.instance.Entry(assetPath, obj);
			}

			if (obj == null) {
				if (!suppressLoadError) {
					Debug.LogError("[ABLoader] アセット " + assetPath + "がなくてロードできない");
				}
			} else {
				if (instantiate) {
					newObj = UnityEngine.Object.Instantiate(obj);
					// Example: a clone named "sword(Clone)" is renamed "sword".
					if (String.IsNullOrEmpty(newInstanceName)) {
						newObj.name = newObj.name.Replace("(Clone)", string.Empty);
					} else {
						newObj.name = newInstanceName;
					}
				} else {
					newObj = obj;
				}
			}

			resultObject = newObj;

			// Callback exceptions are logged so that shader refresh and SetTimeFinish still run.
			try {
				onAbLoaderEvent.Invoke(newObj);
			} catch (Exception e) {
				Debug.LogError("[ABLoader] onABLoaderEvent error: " + e + "\n" + e.StackTrace);
			}

			Utility.EditorReUpdateShaders(newObj);
			SetTimeFinish();
		}

		public override string ToString() {
			bool baseDone = baseOperation != null ? baseOperation.IsDone() : false;
			string baseError = baseOperation != null ? baseOperation.ErrorMessage() : "<null>";
			bool hasBaseOperation = baseOperation != null;
			return string.Format("ABOperationLoadAsset {0} {1}/{2}/{3} /err:{4}", assetPath, hasBaseOperation, finalized, baseDone, baseError);
		}
		public override string GetAssetName() {
			return Path.GetFileName(assetPath);
		}
	}
}
