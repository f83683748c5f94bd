/*
 * Loads and unloads the battle background, keeping the last loaded environment name and map-chip
 * builder in static state shared by all callers. Load sorts a name into three kinds: a map-chip
 * table is built at runtime on top of the NavMeshPlane scene, a PVP scene is loaded once and
 * afterwards only reactivated, and any other name is loaded as an additive scene.
 * ActivateLastLoadedScene is meant to follow Load. Unload clears lightmaps, stage effects, the
 * builder and the NavMeshPlane scene.
 */
using UnityEngine;
using System.Collections;
using Realize.MapChip;
using Realize.Battle.View;
using Realize.Battle.Controller;
using UnityEngine.SceneManagement;

namespace AssetBundles
{
	// 背景シーンの非同期ロード
	// ※BGのidromを変更したとき、既にロードしたマップを破棄するために
	//   UnloadSceneがforceをサポートしない場合は非同期処理を呼び出し側で吸収しなければならない
	public static class ABStageLoader
	{
		public const string navMeshBaseScene = "NavMeshPlane";
		public static string lastLoadedEnvName { get; private set; }
		public static RuntimeDataBuilder lastMapchipBuilder { get; private set; }
		public static bool isMapchipBuilding
		{
			get { return lastMapchipBuilder != null && lastMapchipBuilder.buildData != null; }
		}

		public static IEnumerator Load(string envName)
		{
			Debug.Log("[ABStageLoader] envName=" + envName);
			// Cleared before anything else, so an empty name or a load that stops early leaves
			// nothing for ActivateLastLoadedScene to activate.
			lastLoadedEnvName = string.Empty;

			if(string.IsNullOrEmpty(envName))
				yield break;

			if(AssetImport.AssetNameRules.IsMapChipTableName(envName))
			{
				yield return LoadMapChipTable(envName);
			}
			else if(AssetImport.AssetNameRules.IsPvpSceneName(envName))
			{
				// PVP環境はいったん読んだらずっと再利用
				yield return LoadPvpScene(envName);
			}
			else
			{
				yield return LoadScene(envName);
			}
		}

		public static void ActivateLastLoadedScene()
		{
			if(!string.IsNullOrEmpty(lastLoadedEnvName)) {
				ActivateScene(lastLoadedEnvName);
			}
		}

		public static bool CanLoad(string envName)
		{
			if(string.IsNullOrEmpty(envName))
				return false;

			if(AssetImport.AssetNameRules.IsMapChipTableName(envName))
			{
				return !string.IsNullOrEmpty(AssetBundleLabelSetting.instance.GetLoadablePath(envName));
			}
			else if(AssetImport.AssetNameRules.IsPvpSceneName(envName))
			{
				return ABLoader.instance.Exist(envName);
			}
			else
			{
				// Other names count as loadable only when a scene with that name is already open.
				for(int i = 0; i < SceneManager.sceneCount; i++) {
					var s = SceneManager.GetSceneAt(i);
					if(s.name == envName) {
						return true;
					}
				}
				return false;
			}
		}

		public static IEnumerator Unload()
		{
			yield return null;

			// シーンライトマップ解除
			if(!string.IsNullOrEmpty(lastLoadedEnvName))
			{
				// Lightmaps are dropped only when something was loaded; assigning an empty array
				// removes them all.
				LightmapSettings.lightmaps = new LightmapData[0];
			}

			lastLoadedEnvName = string.Empty;

			ABStageEffect.DestroyAll();
			DestroyMapchipBuilder();
			yield return UnloadNavMeshBase();
		}

		static void DestroyMapchipBuilder()
		{
			// マップ効果オブジェクトは破棄
			if(lastMapchipBuilder != null) {
				lastMapchipBuilder.DestroyAllObjects();
				GameObject.Destroy(lastMapchipBuilder.gameObject);
				lastMapchipBuilder = null;
			}
		}

		static IEnumerator LoadMapChipTable(string envName)
		{
			DestroyMapchipBuilder();

			yield return LoadNavMeshBase();

			// The previous builder is destroyed before the new one is made. lastMapchipBuilder is
			// set only after LoadAndBuild finishes, so it stays null during the build.
			var builder = RuntimeDataBuilder.Create();
			yield return builder.LoadAndBuild(envName);

			lastMapchipBuilder = builder;

			lastLoadedEnvName = envName;
		}

		static IEnumerator LoadNavMeshBase()
		{
			// Waits one frame first. When the NavMeshPlane scene is already open it is made
			// active; otherwise it is loaded additively without being made active.
			yield return null;

			// BatchBuild時はNavMeshPlaneはシーンに含まれるので
			// 無条件でLoadScecesAsyncしない
			// どっちもやるのも手間なのでとりあえずこれで
			var scn = SceneManager.GetSceneByName(navMeshBaseScene);
			if(scn.isLoaded) {
				SceneManager.SetActiveScene(scn);
			}
			else {
				yield return SceneManager.LoadSceneAsync(navMeshBaseScene, LoadSceneMode.Additive);
			}
		}
		static IEnumerator UnloadNavMeshBase()
		{
			yield return UnloadScene(navMeshBaseScene);
		}

		static IEnumerator UnloadScene(string sceneName)
		{
			if(string.IsNullOrEmpty(sceneName)) {
				yield break;
			}
			var scn = SceneManager.GetSceneByName(sceneName);
			// A scene that is not loaded is skipped, so Unload can run even when no map-chip table
			// was loaded.
			if(scn.isLoaded) {
				AsyncOperation r = SceneManager.UnloadSceneAsync(sceneName);
				yield return r;
			}
		}

		static IEnumerator LoadPvpScene(string envName)
		{
			// pvp環境は２回めからは再ロードをスキップ
			for (int i = 0; i < SceneManager.sceneCount; i++) {
				var scn = SceneManager.GetSceneAt(i);
				// Once the envName PVP scene is loaded, it only has its root objects
				// reactivated. The minimap setup waits until BattleUI exists.
				if(AssetImport.AssetNameRules.IsPvpSceneName(scn.name) && scn.name == envName)
				{
					var map = SceneManager.GetSceneByName(envName);
					var rootGos = map.GetRootGameObjects();
					foreach(var r in rootGos) r.SetActive(true);
					lastLoadedEnvName = envName;

					yield return new WaitUntil(()=>{
						return SingletonMonoBehaviour<BattleUI>.Instance != null;
					});

					if(SingletonMonoBehaviour<StageMinimapSetting>.Instance != null) {
						SingletonMonoBehaviour<StageMinimapSetting>.Instance.Setup();
					}

					yield break;
				}
			}

			// A first PVP load uses the asset bundle when one exists, and otherwise loads the
			// scene by name through SceneManager from the build.
			if(ABLoader.instance.Exist(envName))
			{
				var r = ABLoader.instance.LoadScene(envName, true);
				yield return r;
			}
			else
			{
				AsyncOperation r = SceneManager.LoadSceneAsync(envName, LoadSceneMode.Additive);
				yield return r;
			}
			lastLoadedEnvName = envName;
		}

		static void ActivateScene(string sceneName)
		{
			var scn = SceneManager.GetSceneByName(sceneName);
			if(!scn.isLoaded) {
				return;
			}
			SceneManager.SetActiveScene(scn);
		}

		// このロードはEnablePVPBuild==0を前提
		static IEnumerator LoadScene(string sceneName)
		{
			// A scene that is already open is only activated, not loaded a second time.
			for(int i = 0; i < SceneManager.sceneCount; i++) {
				var s = SceneManager.GetSceneAt(i);
				if(s.name == sceneName) {
					ActivateScene(sceneName);
					lastLoadedEnvName = sceneName;
					yield break;
				}
			}
			// The scene is activated only after its load finishes, because ActivateScene ignores
			// scenes that are not yet loaded.
			yield return SceneManager.LoadSceneAsync(sceneName, LoadSceneMode.Additive);
			ActivateScene(sceneName);
			lastLoadedEnvName = sceneName;
		}
	}
}
