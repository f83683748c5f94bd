/*
 * Loads a model prefab from asset bundles, optionally hides it or swaps in non-battle materials,
 * replaces its textures with variation textures, and queues the result for the caller. A
 * VariationNameResolver built from the requested path supplies the model name to load and the
 * paired original and variation texture names. Each LoadAndInstantiateAsset call enqueues one
 * entry, which is null when the prefab could not be loaded, so callers yield the coroutine and
 * then dequeue.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using AssetImport;

namespace AssetBundles
{
	// task to create character
	//  from mdl model and apply various textures (mat, shader, texture)
	public class ABPrefabLoader
	{
		Queue<GameObject> prefabQueue = new Queue<GameObject>();
		/// <summary>
		/// Each load replaces this resolver and reads it again after its yields, so loads on one
		/// instance need to run one after another.
		/// </summary>
		VariationNameResolver varNameResolver;

		public bool hideOnLoad {get; set;}
		public bool useNonBattleMaterial {get; set;}

		public string requestedVariationName
		{
			get{ return varNameResolver.variationString; }
		}

		public ABPrefabLoader()
		{
			useNonBattleMaterial = false;
		}

		public GameObject DequeuePrefab()
		{
			return prefabQueue.Dequeue();
		}
		public List<GameObject> DequeueAllPrefabs()
		{
			// Copies the queue into a list in dequeue order before clearing it.
			var all = prefabQueue.ToList();
			prefabQueue.Clear();
			return all;
		}

		public IEnumerator LoadAndInstantiateAsset(string assetPath)
		{
			varNameResolver = new VariationNameResolver(assetPath);

			var prefabFilename = varNameResolver.loadModelName;
			if(!prefabFilename.EndsWith(".prefab")) {
				prefabFilename += ".prefab";
			}
			ABOperationLoadAsset mdlReq = ABLoader.instance.LoadAndInstantiateAsset(prefabFilename);
			yield return mdlReq;
			var go = mdlReq.GetAsset<GameObject>();
			Debug.Assert(go != null, "[ABPrefabLoader] could not load: " + prefabFilename);
			// Only prefabs that carry an ImportDataBase get the shader setup and texture swap;
			// other prefabs are queued as loaded.
			var importData = go != null ? go.GetComponent<ImportDataBase>() : null;
			if(importData != null) {
				SetupShader(importData);
				yield return ReplaceWithVariationTextures(importData);
			}
			prefabQueue.Enqueue(go);
		}

		public IEnumerator LoadAndInstantiateAsset(string assetPath, Vector3 position, Quaternion rotation)
		{
			varNameResolver = new VariationNameResolver(assetPath);

			var prefabFilename = varNameResolver.loadModelName;
			if(!prefabFilename.EndsWith(".prefab")) {
				prefabFilename += ".prefab";
			}
			ABOperationLoadAsset mdlReq = ABLoader.instance.LoadAndInstantiateAsset(prefabFilename, position, rotation);
			yield return mdlReq;
			var go = mdlReq.GetAsset<GameObject>();
			Debug.Assert(go != null, "[ABPrefabLoader] could not load: " + prefabFilename + " req=" + mdlReq.ToString());
			ImportDataBase importData = go != null ? go.GetComponent<ImportDataBase>() : null;
			if(importData != null) {
				SetupShader(importData);
				yield return ReplaceWithVariationTextures(importData);
			}
			prefabQueue.Enqueue(go);
		}

		IEnumerator ReplaceWithVariationTextures(ImportDataBase importData)
		{
			// orgTexs[i] is the texture that varTexs[i] replaces, so both arrays are read with the
			// same index.
			var orgTexs = varNameResolver.orgTextureNames; // _tex付き
			var varTexs = varNameResolver.textureAssetNames;
			if(varTexs.Length == 0) {
				yield break; // not found
			}

			for(int i=0; i < varTexs.Length; i++) {
				var vt = varTexs[i];
				// Textures load one at a time, and each swap waits for its own bundle request to
				// finish.
				ABOperationLoadAsset r = ABLoader.instance.LoadAsset(vt, false);
				yield return r;
				Texture2D tex = r.GetAsset<Texture2D>();
				ReplaceWithVariationTex(importData, orgTexs[i], tex);
			}
		}

		private static void ReplaceWithVariationTex(ImportDataBase importData, string orgTexName, Texture2D variationTex)
		{
			var renderers = importData.renderers;
			foreach(var rend in renderers) {
				// Renderer.materials gives this renderer its own material instances, so shared
				// material assets are left unchanged; the name match is exact, and only the
				// texture name is lower-cased before comparing.
				foreach(var m in rend.materials) {
					if(m.mainTexture != null && m.mainTexture.name.ToLower() == orgTexName) {
						m.mainTexture = variationTex;
					}
				}
			}
		}

		/// <summary>
		/// Shaderのセットアップ
		/// battleをオーバーライドする場合、UnlitテクスチャもないとNG
		/// </summary>
		void SetupShader(ImportDataBase importData)
		{
			if(hideOnLoad) {
				importData.EnableRenderer(false);
			}
			// Renderers get the non-battle materials only when both the flag and the import data
			// allow it.
			if(useNonBattleMaterial && importData.isEventUnlitAllowed())
			{
				var rends = importData.renderers;
				Utility.ReplaceNonBattleMaterial(rends, importData);
			}
		}

		public static bool CanLoad(string assetName)
		{
			if(ABLoader.instance.Exist(assetName)) return true;
			var resolver = new VariationNameResolver(assetName);
			// The variation route is used only when the resolver can load variation textures and
			// the base model bundle exists.
			return (resolver.isLoadableVariationTexs && ABLoader.instance.Exist(resolver.loadModelName));
		}
	}
}
