/*
 * Keeps asset bundles in static tables shared by every caller: each bundle is either downloading,
 * loaded with a reference count, or failed with an error, and load operations wait in
 * inProgressOperations. Initialize must run first; it resets the tables, takes the dependency
 * table and creates the hidden runner. The runner's Update moves finished downloads into the
 * loaded table and then advances the operations. LoadAssetAsync and LoadLevelAsync add a reference
 * to a bundle and start its download, and ReqUnloadAssetBundle gives the references back.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;

namespace AssetBundles
{
	/// <summary>
	/// Downloads bundles from baseDownloadingURL, keeps them loaded while referenced, and runs the load operations once
	/// a frame (Update of its hidden GameObject).
	/// </summary>
	public class AssetBundleManager : MonoBehaviour
	{
		public static string baseDownloadingURL = string.Empty;
		public static bool isDisplayRetryPop = false;
		public static AssetBundleManifest assetBundleManifestObject;

		static Dictionary<string, LoadedAssetBundle> loadedAssetBundles = new Dictionary<string, LoadedAssetBundle>();
		static Dictionary<string, Downloader> downloadingBundles = new Dictionary<string, Downloader>();
		/// <summary>
		/// Counts the references taken while a bundle is still downloading; Update hands this count
		/// to the loaded bundle.
		/// </summary>
		static Dictionary<string, int> downloadingReferences = new Dictionary<string, int>();
		static Dictionary<string, string> downloadingErrors = new Dictionary<string, string>();
		static List<AssetBundleLoadOperation> inProgressOperations = new List<AssetBundleLoadOperation>();
		/// <summary>
		/// Holds only the dependencies whose references were taken for a bundle, so
		/// ReqUnloadAssetBundle gives back those; allDependencies is the full table from the
		/// manifest.
		/// </summary>
		static Dictionary<string, string[]> dependencies = new Dictionary<string, string[]>();
		static Dictionary<string, string[]> allDependencies = new Dictionary<string, string[]>();
		static AssetBundleManager runner;

		/// <summary>
		/// Starts over from the bundles at baseURL: forgets every bundle and operation. dependencyTable lists the bundles
		/// each bundle needs (from the manifest).
		/// </summary>
		public static void Initialize(string baseURL, Dictionary<string, string[]> dependencyTable)
		{
			// Unload(false) keeps assets already loaded from these bundles alive.
			foreach (var b in loadedAssetBundles.Values) {
				b.Unload(false);
			}
			foreach (var d in downloadingBundles.Values) {
				d.Dispose();
			}
			loadedAssetBundles.Clear();
			downloadingBundles.Clear();
			downloadingReferences.Clear();
			downloadingErrors.Clear();
			inProgressOperations.Clear();
			dependencies.Clear();
			allDependencies = dependencyTable;
			baseDownloadingURL = baseURL;
			if (runner == null) {
				var go = new GameObject("AssetBundleManager");
				DontDestroyOnLoad(go);
				runner = go.AddComponent<AssetBundleManager>();
			}
		}

		/// <summary>
		/// The bundle once it and its dependencies are loaded; null while downloading or after an error (given in error).
		/// </summary>
		public static LoadedAssetBundle GetLoadedAssetBundle(string assetBundleName, out string error)
		{
			// An error on the bundle itself takes precedence over everything else.
			if (downloadingErrors.TryGetValue(assetBundleName, out error)) {
				return null;
			}
			LoadedAssetBundle bundle;
			if (!loadedAssetBundles.TryGetValue(assetBundleName, out bundle)) {
				return null;
			}
			string[] deps;
			if (dependencies.TryGetValue(assetBundleName, out deps)) {
				foreach (var dep in deps) {
					// A failed dependency does not hold the bundle back: the bundle is returned
					// with that dependency's error in error.
					if (downloadingErrors.TryGetValue(dep, out error)) {
						return bundle;
					}
					// A dependency that is still downloading makes the whole bundle unavailable
					// for now.
					if (!loadedAssetBundles.ContainsKey(dep)) {
						return null;
					}
				}
			}
			return bundle;
		}

		public static AssetBundleLoadAssetOperation LoadAssetAsync(string assetBundleName, string assetName, Type type, Action<UnityEngine.Object> postLoadProcess)
		{
			LoadAssetBundle(assetBundleName);
			var operation = new AssetBundleLoadAssetOperationFull(assetBundleName, assetName, type, postLoadProcess);
			inProgressOperations.Add(operation);
			return operation;
		}

		public static AssetBundleLoadOperation LoadLevelAsync(string assetBundleName, string levelName, bool isAdditive, Action<string> postLoadProcess)
		{
			LoadAssetBundle(assetBundleName);
			var operation = new AssetBundleLoadLevelOperation(assetBundleName, levelName, isAdditive, postLoadProcess);
			inProgressOperations.Add(operation);
			return operation;
		}

		/// <summary>
		/// Drops one reference of the bundle and of its dependencies; a bundle without references is unloaded (its loaded
		/// assets stay).
		/// </summary>
		public static void ReqUnloadAssetBundle(string assetBundleName)
		{
			string[] deps;
			if (dependencies.TryGetValue(assetBundleName, out deps)) {
				// The entry is removed first, so a second call releases only the bundle itself and
				// not its dependencies again.
				dependencies.Remove(assetBundleName);
				foreach (var dep in deps) {
					UnloadAssetBundleInternal(dep);
				}
			}
			UnloadAssetBundleInternal(assetBundleName);
		}

		static void LoadAssetBundle(string assetBundleName)
		{
			string[] deps;
			// Dependencies are referenced only when this call started the bundle's download.
			// Example: two loads of "a", which depends on "b", first start "a" (1 reference) and
			// "b" (1); the second raises "a" to 2 and leaves "b" at 1.
			if (!LoadAssetBundleInternal(assetBundleName) && allDependencies.TryGetValue(assetBundleName, out deps) && deps.Length > 0) {
				dependencies[assetBundleName] = deps;
				foreach (var dep in deps) {
					LoadAssetBundleInternal(dep);
				}
			}
		}

		/// <summary>True when the bundle was loaded or downloading already (one more reference).</summary>
		static bool LoadAssetBundleInternal(string assetBundleName)
		{
			LoadedAssetBundle bundle;
			if (loadedAssetBundles.TryGetValue(assetBundleName, out bundle)) {
				bundle.mReferencedCount++;
				return true;
			}
			if (downloadingBundles.ContainsKey(assetBundleName)) {
				downloadingReferences[assetBundleName]++;
				return true;
			}
			downloadingErrors.Remove(assetBundleName);
			downloadingReferences[assetBundleName] = 1;
			// Without a manifest object, the default hash is passed to the downloader.
			var hash = assetBundleManifestObject != null ? assetBundleManifestObject.GetAssetBundleHash(assetBundleName) : default(Hash128);
			downloadingBundles[assetBundleName] = Downloader.DownloadBundle(baseDownloadingURL + assetBundleName, hash, 0);
			return false;
		}

		static void UnloadAssetBundleInternal(string assetBundleName)
		{
			string error;
			// Goes through GetLoadedAssetBundle, so a bundle that is still downloading, has
			// failed, or is waiting on a dependency is not decremented.
			var bundle = GetLoadedAssetBundle(assetBundleName, out error);
			if (bundle == null || --bundle.mReferencedCount > 0) {
				return;
			}
			bundle.Unload(false);
			loadedAssetBundles.Remove(assetBundleName);
		}

		void Update()
		{
			// Iterating over a snapshot lets finished downloads be removed from the dictionary
			// inside the loop.
			foreach (var pair in downloadingBundles.ToArray()) {
				var d = pair.Value;
				d.Update();
				if (!string.IsNullOrEmpty(d.error)) {
					downloadingErrors[pair.Key] = d.error;
				} else if (d.isDone) {
					var ab = d.assetBundle;
					if (ab == null) {
						// A download that completes without an error but yields no bundle is
						// recorded as an error.
						downloadingErrors[pair.Key] = pair.Key + " is not a valid asset bundle.";
					} else {
						// The loaded bundle starts with every reference taken while it was
						// downloading.
						loadedAssetBundles[pair.Key] = new LoadedAssetBundle(ab) { mReferencedCount = downloadingReferences[pair.Key] };
					}
				} else {
					// Still in progress: the download stays in the table for the next frame.
					continue;
				}
				// Reached only on error or completion; an error stays in downloadingErrors until
				// LoadAssetBundleInternal starts that bundle again.
				downloadingBundles.Remove(pair.Key);
				downloadingReferences.Remove(pair.Key);
				d.Dispose();
			}

			// An operation leaves the list once Update says it needs no more calls.
			foreach (var operation in inProgressOperations.ToArray()) {
				if (!operation.Update()) {
					inProgressOperations.Remove(operation);
				}
			}
		}

		void OnDestroy()
		{
			// Clearing runner lets the next Initialize create a new one.
			if (runner == this) {
				runner = null;
			}
		}
	}
}
