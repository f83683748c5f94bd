using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using UnityEngine;

namespace AssetBundles
{
	/// <summary>
	/// Entry point of asset loading: asset names to bundles (ABNameRules), the bundle table of the manifest, and the
	/// queue of load operations, run once a frame. Bundles come from bundleBaseURL, else DefaultBundleBaseURL().
	/// </summary>
	public class ABLoader
	{
		/// <summary>Setting that names the bundle folder (a path or file:// URL).</summary>
		public const string bundleURLSetting = "REALIZE_AB_URL";

		public static ABLoader instance { get; private set; }
		public static string bundleBaseURL;

		readonly List<AbOperationBase> operations = new List<AbOperationBase>();
		readonly ABStatistics statistics = new ABStatistics();
		HashSet<string> bundleNames = new HashSet<string>();
		string[] assetNames = new string[0];
		Runner runner;
		bool initialized;

		class Runner : MonoBehaviour
		{
			internal ABLoader loader;

			void Update()
			{
				loader.Update();
			}
		}

		/// <summary>
		/// The setting REALIZE_AB_URL, else the folder StreamingAssets/AssetBundles/&lt;platform&gt;/.
		/// </summary>
		static string DefaultBundleBaseURL()
		{
			var setting = Environment.GetEnvironmentVariable(bundleURLSetting);
			if (string.IsNullOrEmpty(setting)) {
				setting = Path.Combine(Application.streamingAssetsPath, "AssetBundles", Utility.GetPlatformName());
			}
			return setting.EndsWith("/") ? setting : setting + "/";
		}

		/// <summary>
		/// Reads the manifest once (later calls wait for the first one): the bundles there are and what they depend on.
		/// Without a manifest no bundle exists.
		/// </summary>
		public static IEnumerator Init()
		{
			if (instance != null && instance.runner != null) {
				yield return new WaitUntil(() => instance.initialized);
				yield break;
			}
			var loader = new ABLoader();
			instance = loader;
			var go = new GameObject("ABLoader");
			UnityEngine.Object.DontDestroyOnLoad(go);
			loader.runner = go.AddComponent<Runner>();
			loader.runner.loader = loader;

			var baseURL = bundleBaseURL ?? DefaultBundleBaseURL();
			var manifestURL = baseURL + Utility.GetPlatformName() + ".manifest";
			var www = new WWW(manifestURL);
			yield return new WaitUntil(() => www.isDone);
			var table = new Dictionary<string, string[]>();
			if (string.IsNullOrEmpty(www.error)) {
				table = ParseManifest(www.text);
			} else {
				Debug.LogWarning("[ABLoader] no asset bundle manifest " + manifestURL + ": " + www.error);
			}
			www.Dispose();
			AssetBundleManager.Initialize(baseURL, table);
			loader.bundleNames = new HashSet<string>(table.Keys);
			loader.assetNames = table.Keys.Select(ABNameRules.RemoveBundleExtensions).Distinct().OrderBy(n => n).ToArray();
			loader.initialized = true;
		}

		/// <summary>Unity's text manifest: "Name: &lt;bundle&gt;" for each bundle, then its "Dependency_&lt;n&gt;: &lt;bundle&gt;" lines.</summary>
		static Dictionary<string, string[]> ParseManifest(string text)
		{
			var table = new Dictionary<string, List<string>>();
			List<string> current = null;
			foreach (var raw in text.Split('\n')) {
				var line = raw.Trim();
				if (line.StartsWith("Name:")) {
					current = new List<string>();
					table[line.Substring(5).Trim()] = current;
				} else if (line.StartsWith("Dependency_") && current != null) {
					current.Add(line.Substring(line.IndexOf(':') + 1).Trim());
				}
			}
			return table.ToDictionary(p => p.Key, p => p.Value.ToArray());
		}

		public bool isLoadingAnything {
			get { return operations.Count > 0; }
		}

		public bool ExistBundle(string bundleName)
		{
			return bundleNames.Contains(bundleName);
		}

		/// <summary>Whether the bundle that ABNameRules gives for the asset is in the manifest.</summary>
		public bool Exist(string assetNameOrPath)
		{
			return !string.IsNullOrEmpty(assetNameOrPath) && ExistBundle(ABNameRules.BundleName(Path.GetFileName(assetNameOrPath)));
		}

		public IEnumerable<string> GetAssetNamesByPrefix(string prefix)
		{
			var lower = prefix.ToLower();
			return assetNames.Where(n => n.StartsWith(lower));
		}

		public ABOperationLoadAsset LoadAsset(string assetNameOrPath, bool instantiate = false)
		{
			var operation = new ABOperationLoadAsset(assetNameOrPath);
			operation.instantiate = instantiate;
			Enqueue(operation);
			return operation;
		}

		public ABOperationLoadAsset LoadAndInstantiateAsset(string assetNameOrPath)
		{
			return LoadAsset(assetNameOrPath, true);
		}

		/// <summary>The instance is placed before the operation's listeners run.</summary>
		public ABOperationLoadAsset LoadAndInstantiateAsset(string assetNameOrPath, Vector3 position, Quaternion rotation)
		{
			var operation = new ABOperationLoadAsset(assetNameOrPath);
			operation.instantiate = true;
			operation.onAbLoaderEvent.AddListener(obj => {
				var go = obj as GameObject;
				if (go != null) {
					go.transform.position = position;
					go.transform.rotation = rotation;
				}
			});
			Enqueue(operation);
			return operation;
		}

		public ABOperationLoadScene LoadScene(string sceneName, bool additive)
		{
			var operation = new ABOperationLoadScene(sceneName, additive);
			Enqueue(operation);
			return operation;
		}

		public void ResetStatistics()
		{
			statistics.Reset();
		}

		public void LogStatistics()
		{
			statistics.Log();
		}

		/// <summary>Operations start at once, so several loads run side by side.</summary>
		void Enqueue(AbOperationBase operation)
		{
			operation.SetTimeEnqueue();
			operations.Add(operation);
			operation.Exec();
		}

		/// <summary>Advances every operation; a finished one leaves the queue and its times go to the statistics.</summary>
		void Update()
		{
			foreach (var operation in operations.ToArray()) {
				operation.Update();
				if (operation.IsDone()) {
					operations.Remove(operation);
					statistics.Add(operation.GetAssetName(), operation.GetSpeedTimes(), operation.GetSpeedFrameTimes());
				}
			}
		}
	}
}
