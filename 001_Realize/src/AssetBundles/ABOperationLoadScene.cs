/*
 * Loads a scene from an asset bundle as a state machine that advances only when Update is called.
 * LoadLevel starts AssetBundleManager.LoadLevelAsync and moves to WaitLoadLevel; the completion
 * callback switches to PostSetup, which refreshes editor shaders in the scene and ends. The
 * lightmap states load Texture2D assets from an already loaded bundle into LightmapSettings.
 */
using System.Linq;
using UnityEngine;

namespace AssetBundles {
	public class ABOperationLoadScene : AbOperationBase {
		enum State
		{
			Wait,
			LoadLevel,
			WaitLoadLevel,
			PostSetup,
			LoadLightmap,
			WaitLoadLightmap,
			End
		}

		const int stateEnd = 100;
		readonly bool additive;

		readonly string sceneName;

		AssetBundleLoadOperation baseOperation;

		AssetBundleRequest loadLightingOperation;
		State state;
		string bundleName;

		public ABOperationLoadScene (string sceneName, bool additive)
		{
			this.sceneName = sceneName;
			this.additive = additive;
			// Both the constructor and Exec set LoadLevel, so the load starts on the first Update
			// whether or not Exec was called.
			this.state = State.LoadLevel;
		}

		public override void Exec ()
		{
			state = State.LoadLevel;
		}

		public override void Update ()
		{
			switch (state) {
			case State.Wait:
				break;
			case State.LoadLevel:
				bundleName = ABNameRules.BundleName(sceneName);
				// The callback ignores its scene-name argument and only advances the state.
				baseOperation = AssetBundleManager.LoadLevelAsync(bundleName, sceneName, additive, (scname) => {
					state = State.PostSetup;
				});
				state = State.WaitLoadLevel;
				break;
			// Stays here until the LoadLevelAsync callback above sets PostSetup.
			case State.WaitLoadLevel:
				// ロードレベルが終わるのを待つ
				break;
			case State.PostSetup:
				// シーンライティングはロードされたライトマップデータに上書きされてしまうので
				// ライティングが終わったあと再度エディタシェーダを更新する
				// これをしないとマテリアルのシェーダが消えてるオブジェクトが出てくるし
				// ライトマップ用マテリアルパラメータをロード時にすべてのマテリアルに適応するのは色々なものを破壊する
				Utility.EditorReUpdateShadersInScene(sceneName);
				state = State.End;
				break;

			case State.LoadLightmap:
				var bname = ABNameRules.GetBundleFullName(ABNameRules.LightmapBundleName(sceneName));
				string loadedname;
				// Only bundles that are already loaded are found; when none is, the state ends
				// without lightmaps.
				var bundle = AssetBundleManager.GetLoadedAssetBundle(bname, out loadedname);
				if (bundle != null) {
					loadLightingOperation = bundle.mAssetBundle.LoadAllAssetsAsync();
					state = State.WaitLoadLightmap;
				} else {
					Debug.Log("no lightmap bundle for scene " + sceneName + " / bundle:" + bname);
					state = State.End;
				}
				break;
			case State.WaitLoadLightmap:
				if (loadLightingOperation.isDone) {
					// Textures are sorted by name, so the i-th name in order becomes lightmap
					// index i, e.g. "LM-0" before "LM-1".
					var lmtexts = loadLightingOperation.allAssets.Where(a => a is Texture2D).Cast<Texture2D>().OrderBy(a=>a.name).ToArray();
					Debug.Log("load light map for "+sceneName+":\n"+string.Join("\n",lmtexts.Select(t=>t.name).ToArray()));
					UnityEngine.LightmapSettings.lightmaps = lmtexts.Select(t=>new LightmapData(){ lightmapColor = t}).ToArray();
					// Only color maps are supplied, hence NonDirectional mode.
					UnityEngine.LightmapSettings.lightmapsMode = UnityEngine.LightmapsMode.NonDirectional;
					state = State.End;
				}
				break;
			case State.End:
				// No Operation
				break;
			}
		}

		public override bool IsDone ()
		{
			return state == State.End;
		}

		/// <summary>
		/// Reports errors from the level load only, not from the lightmap load.
		/// </summary>
		public override string ErrorMessage ()
		{
			return baseOperation != null ? baseOperation.ErrorMessage() : null;
		}

		public override string GetAssetName() {
			return sceneName;
		}
	}
}
