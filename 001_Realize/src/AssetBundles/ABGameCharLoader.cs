using System.Collections;
using System.Collections.Generic;
using System.Linq;
using AssetImport;
using UnityEngine;

namespace AssetBundles
{
	/// <summary>
	/// Loads a character model, gives its Animator the loaded clips (stub states of the controller overridden) and
	/// loads, shows and hides its eye and mouth masks.
	/// </summary>
	public class ABGameCharLoader : ABPrefabLoader
	{
		readonly RuntimeAnimatorController baseController;
		readonly ABMaskModelLoader maskLoader = new ABMaskModelLoader();
		readonly List<int> eyeIds = new List<int>();
		readonly List<int> mouthIds = new List<int>();

		/// <summary>With createRoot, the model goes under a root object of its own (charRoot).</summary>
		public bool createRoot { get; set; }
		public string charAssetName { get; private set; }
		public GameObject charRoot { get; private set; }
		GameObject model;
		public ImportDataChar importDataChar { get; private set; }
		public Animator animator { get; private set; }

		public ABGameCharLoader() : this(null)
		{
		}

		/// <summary>Without a controller the model's own one is overridden.</summary>
		public ABGameCharLoader(RuntimeAnimatorController animatorController)
		{
			baseController = animatorController;
		}

		public IEnumerator Load(string assetName, ABAnimatorLoadData[] animData)
		{
			charAssetName = AssetNameRules.PrefabricateName(assetName);
			yield return LoadAndInstantiateAsset(charAssetName);
			model = DequeuePrefab();
			if (model == null) {
				yield break;
			}
			charRoot = model;
			if (createRoot) {
				charRoot = new GameObject(charAssetName + "_root");
				model.transform.SetParent(charRoot.transform, false);
			}
			importDataChar = model.GetComponent<ImportDataChar>();
			animator = model.GetComponentInChildren<Animator>() ?? model.AddComponent<Animator>();
			maskLoader.SetBaseChar(charAssetName);
			yield return LoadAnimations(animData);
		}

		/// <summary>Each clip replaces the controller's state of the same stub name; clips that fail to load are skipped.</summary>
		public IEnumerator LoadAnimations(ABAnimatorLoadData[] animData)
		{
			var overrideController = new AnimatorOverrideController();
			overrideController.runtimeAnimatorController = baseController ?? animator.runtimeAnimatorController;
			foreach (var data in animData ?? new ABAnimatorLoadData[0]) {
				var req = ABLoader.instance.LoadAsset(data.animName);
				yield return req;
				var clip = req.GetAsset<AnimationClip>();
				if (clip != null) {
					overrideController[data.name] = clip;
				}
			}
			animator.runtimeAnimatorController = overrideController;
		}

		public CharacterAttacher CreateAttacher()
		{
			return new CharacterAttacher(importDataChar);
		}

		Transform facialParent {
			get { return importDataChar != null && importDataChar.facialBaseBone != null ? importDataChar.facialBaseBone : model.transform; }
		}

		public IEnumerator LoadEye(int[] ids)
		{
			foreach (var id in ids.Where(i => !eyeIds.Contains(i))) {
				var count = maskLoader.allChachedObjects.Count();
				yield return maskLoader.LoadEye(id, facialParent);
				if (maskLoader.allChachedObjects.Count() > count) {
					eyeIds.Add(id);
				}
			}
		}

		public IEnumerator LoadMouth(int[] ids)
		{
			foreach (var id in ids.Where(i => !mouthIds.Contains(i))) {
				var count = maskLoader.allChachedObjects.Count();
				yield return maskLoader.LoadMouth(id, facialParent);
				if (maskLoader.allChachedObjects.Count() > count) {
					mouthIds.Add(id);
				}
			}
		}

		public bool HasEye(int id)
		{
			return eyeIds.Contains(id);
		}

		public bool HasMouth(int id)
		{
			return mouthIds.Contains(id);
		}

		/// <summary>Shows this eye and hides the other loaded ones; false when it is not loaded.</summary>
		public bool ShowEye(int id)
		{
			if (!HasEye(id)) {
				return false;
			}
			foreach (var e in eyeIds) {
				maskLoader.GetEyeModel(e).SetActive(e == id);
			}
			return true;
		}

		public bool ShowMouth(int id)
		{
			if (!HasMouth(id)) {
				return false;
			}
			foreach (var m in mouthIds) {
				maskLoader.GetMouthModel(m).SetActive(m == id);
			}
			return true;
		}

		public void HideEye()
		{
			foreach (var e in eyeIds) {
				maskLoader.GetEyeModel(e).SetActive(false);
			}
		}

		public void HideMouth()
		{
			foreach (var m in mouthIds) {
				maskLoader.GetMouthModel(m).SetActive(false);
			}
		}

		/// <summary>Destroys the character and its masks.</summary>
		public void Dispose()
		{
			maskLoader.Dispose();
			eyeIds.Clear();
			mouthIds.Clear();
			if (charRoot != null) {
				Object.Destroy(charRoot);
			}
		}
	}
}
