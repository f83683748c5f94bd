/*
 * Maps asset names and paths to asset bundle names and Unity asset types, using lower-case prefix
 * and suffix rules. Every bundle name goes through GetBundleFullName, which appends
 * ".assetbundle." and the lower-cased platform name, and prefixes a subfolder derived from the
 * name. BundleName chooses the naming rule by prefix or extension, and GetAssetType chooses the
 * type to load by the same kind of checks.
 */
using System.IO;
using UnityEngine;

namespace AssetBundles
{
	public static class ABNameRules
	{
		public const string bundleExtensionFormat = ".assetbundle.{0}";
		const string bundleFullNameFormat = "{0}.assetbundle.{1}";
		const string lightmapBundleNameFormat = "lightmap_{0}";

		public static string RemoveBundleExtensions(string bundlePathOrFilename)
		{
			// Removes the ".assetbundle" part first so the platform suffix becomes the last
			// extension; e.g. "chara/ply0001_mdl.assetbundle.android" becomes
			// "chara/ply0001_mdl.android" and then "ply0001_mdl".
			return Path.GetFileNameWithoutExtension(
				bundlePathOrFilename.Replace(".assetbundle", string.Empty));
		}

		//generate assetbundle name (with subfolder)
		public static string BundleName(string assetName)
		{
			var assetLower = assetName.ToLower();
			var assetLowerNoEx = Path.GetFileNameWithoutExtension(assetLower);

			if(assetLowerNoEx.StartsWith("ply")) {
				return GetCharAssetBundleName(assetLowerNoEx);
			}
			else if(assetLowerNoEx.StartsWith("mot")) {
				return GetMotAssetBundleName(assetLowerNoEx);
			}
			else if(assetLower.EndsWith(".wav")) {
				return SoundBundleName(assetLowerNoEx);
			}
			return GetBundleFullName(assetLowerNoEx);
		}

		public static string LightmapBundleName(string pvpSceneName)
		{
			return string.Format(lightmapBundleNameFormat, pvpSceneName);
		}

		public static string SoundBundleName(string assetName)
		{
			// E.g. "BGM_Title.wav" becomes "snd_bgm_title" before the full name is built.
			var assetNameLower = Path.GetFileNameWithoutExtension(assetName).ToLower();
			return GetBundleFullName("snd_" + assetNameLower);
		}

		static string GetCharAssetBundleName(string assetName)
		{
			if(assetName.EndsWith("_mdl")) {
				return GetBundleFullName(assetName);
			}
			else if(assetName.EndsWith("_tex")) {
				return GetBundleFullName(assetName);
			}
			// Names ending in neither _mdl nor _tex are logged, but still get the same full name
			// as the other two cases.
			Debug.LogError("unknown character asset: " + assetName);
			return GetBundleFullName(assetName);
		}

		public static string GetMotAssetBundleName(string assetName)
		{
			return GetBundleFullName(assetName);
		}

		public static string GetBundleExtension()
		{
			return string.Format(bundleExtensionFormat, BundlePlatformName());
		}

		public static string GetBundleFullName(string bundleName)
		{
			string bundleFullName = string.Format(bundleFullNameFormat, bundleName, BundlePlatformName());
			// subfoldernameをAB名から取る
			// 単にディレクトリ名をキーに使う場合はここは不要
			var subFolder = Assets.AssetBuild.Common.BuildUtil.GetSplitDirectoryName(bundleName);
			// With a platform name of Android, "ply0001_mdl" becomes
			// "<subfolder>/ply0001_mdl.assetbundle.android".
			bundleFullName = subFolder + "/" + bundleFullName;
			return bundleFullName;
		}

		public static System.Type GetAssetType(string path)
		{
			var pathLower = path.ToLower();
			var filenameLower = Path.GetFileNameWithoutExtension(pathLower);

			// Checks run in order and the first match wins, so a "mot..._tex" name is an
			// AnimationClip; any name that matches nothing is loaded as a plain Object.
			if(filenameLower.StartsWith("mot")) {
				return typeof(AnimationClip);
			}
			if(filenameLower.EndsWith(".mat") || pathLower.IndexOf("/material/") >= 0) {
				return typeof(Material);
			}
			if(filenameLower.EndsWith("_tex")) {
				return typeof(Texture2D);
			}
			if(filenameLower.StartsWith("ply")) {
				return typeof(GameObject);
			}
			if(filenameLower.StartsWith("herosetting")) {
				return typeof(ScriptableObject);
			}
			if(filenameLower.StartsWith("ui_")) {
				return typeof(Sprite);
			}
			if(filenameLower.StartsWith("scechap_")) {
				return typeof(ScriptableObject);
			}
			if(filenameLower.StartsWith("areamap_")) {
				return typeof(Sprite);
			}
			return typeof(Object);
		}

		public static string BundlePlatformName()
		{
			return Utility.GetPlatformName().ToLower();
		}
	}
}
