/*
 * Holds the label rules that decide which assets go into asset bundles, kept as two serialized
 * arrays of folder rules, and shares them through one lazily created instance. GetAllSettings
 * merges both arrays into a single list of the common base type, so callers can ask each rule for
 * its matching files without knowing its kind.
 */
using UnityEngine;
using System.Linq;
using AssetImport;
using System;

namespace AssetBundles
{
	/// <summary>
	/// asset bundleを構築するための設定を保持するクラス.
	/// </summary>
	public class AssetBundleLabelSetting : ScriptableObject
	{
		/// <summary>
		/// <see cref="AssetBundleLabelSetting"/>のアセットパス.
		/// </summary>
		private const string labelSettingAssetPath = "Assets/AssetBundleManager/AssetBundleLabelSetting.asset";

		/// <summary>
		/// シングルトンなインスタンス.
		/// </summary>
		private static AssetBundleLabelSetting sInstance;

		/// <summary>
		/// singleton.
		/// </summary>
		public static AssetBundleLabelSetting instance
		{
			get
			{
				if (sInstance == null)
				{
					// CreateInstance builds a fresh in-memory object, so both arrays start empty
					// unless something fills them later.
					sInstance = CreateInstance<AssetBundleLabelSetting>();
				}
				return sInstance;
			}
		}

		/// <summary>
		/// ラベル設定パス
		/// </summary>
		[SerializeField]
		private LabelSetting[] labelSettings = new LabelSetting[0];

		/// <summary>
		/// APPK内部アセット
		/// </summary>
		[SerializeField]
		private LabelInternalAssetSetting[] internalAssetSetting = new LabelInternalAssetSetting[0];

		/// <summary>
		/// 全てのSettingを取得する
		/// </summary>
		public ILabelSetting[] GetAllSettings()
		{
			// Plain label settings come first, then the internal asset settings, each in its
			// serialized order; null elements pass through the cast unchanged.
			return labelSettings.Select(s => (ILabelSetting)s)
				.Concat(internalAssetSetting.Select(s => (ILabelSetting)s))
				.ToArray();
		}

		public bool IsLoadable(string testAssetPath)
		{
			return false;
		}

		public string GetLoadablePath(string testAssetPath)
		{
			return null;
		}

		private LabelSetting FindMatchSetting(string testAssetPath)
		{
			// Returns the first rule that is non-null, valid and matches by name prefix, or null
			// when none does.
			return Array.Find(labelSettings, setting => setting != null && setting.isValid && setting.IsMatchWithoutExtension(testAssetPath));
		}
	}
}
