using System.Linq;
using UnityEngine;

namespace AssetBundles
{
	public static class Utility
	{
		/// <summary>Shader given to materials outside battle (an unlit one, as event scenes draw).</summary>
		public const string nonBattleShaderName = "Unlit/Texture";

		/// <summary>Platform folder of the bundles, by the platform that runs.</summary>
		public static string GetPlatformName()
		{
			return GetPlatformForAssetBundles(Application.platform);
		}

		static string GetPlatformForAssetBundles(RuntimePlatform platform)
		{
			switch (platform) {
			case RuntimePlatform.Android:
				return "Android";
			case RuntimePlatform.IPhonePlayer:
				return "iOS";
			case RuntimePlatform.WindowsPlayer:
				return "Windows";
			default:
				return "Linux";
			}
		}

		/// <summary>
		/// Bundled materials carry the shaders of the build platform; in the editor they are looked up again by name.
		/// </summary>
		public static void EditorReUpdateShaders(UnityEngine.Object obj)
		{
			var go = obj as GameObject;
			if (go == null) {
				return;
			}
			foreach (var rend in go.GetComponentsInChildren<Renderer>(true)) {
				foreach (var m in rend.sharedMaterials.Where(m => m != null && m.shader != null)) {
					var found = Shader.Find(m.shader.name);
					if (found != null) {
						m.shader = found;
					}
				}
			}
		}

		public static void EditorReUpdateShadersInScene(string sceneName)
		{
			var scene = UnityEngine.SceneManagement.SceneManager.GetSceneByName(sceneName);
			if (!scene.isLoaded) {
				return;
			}
			foreach (var root in scene.GetRootGameObjects()) {
				EditorReUpdateShaders(root);
			}
		}

		/// <summary>
		/// Gives every renderer materials of the non-battle shader that keep name, main texture and colour.
		/// Skipped for import data that does not allow the unlit event look.
		/// </summary>
		public static void ReplaceNonBattleMaterial(Renderer[] renderers, AssetImport.ImportDataBase importData = null)
		{
			if (importData != null && !importData.isEventUnlitAllowed()) {
				return;
			}
			var shader = Shader.Find(nonBattleShaderName);
			foreach (var rend in renderers.Where(r => r != null)) {
				rend.materials = rend.materials.Select(m => {
					var nm = new Material(shader);
					nm.name = m.name;
					nm.mainTexture = m.mainTexture;
					nm.color = m.color;
					return nm;
				}).ToArray();
			}
		}
	}
}
