/*
 * Describes one folder rule for asset bundle labels: a file belongs to the label when its file
 * name starts with prefix, its path does not contain excludeString, and its extension equals
 * extension. GetMatchFiles walks the folder and every subfolder and keeps the normalized paths
 * that pass IsMatch. IsMatchWithoutExtension applies the same test without the extension check,
 * for paths whose extension is unknown.
 */
using AssetImport;
using System.Linq;
using System.IO;
using UnityEngine;
using System;

namespace AssetBundles
{
	/// <summary>
	/// AssetBundle化の行われるラベルの設定情報
	/// </summary>
	[Serializable]
	public class LabelSetting : ILabelSetting
	{
		/// <summary>
		/// AssetBundleにするフォルダ
		/// </summary>
		[Tooltip("アセットバンドル化するアセットのあるフォルダパス")]
		[SerializeField]
		internal string folderPath;

		/// <summary>
		/// AssetBundle名の接頭語
		/// </summary>
		[Tooltip("バンドルファイルにつくprefix。これがつくとasset名→バンドル名引きができなくなる＝非公開な外部化アセットになる。")]
		[SerializeField]
		internal string bundleNamePrefix = string.Empty;

		/// <summary>
		/// アセット名の接頭語
		/// </summary>
		[Tooltip("対象とするアセットのprefix")]
		[SerializeField]
		internal string prefix;

		/// <summary>
		/// 対象とする拡張子
		/// </summary>
		[Tooltip("対象とするアセットの拡張子")]
		[SerializeField]
		internal string extension;

		/// <summary>
		/// 除外条件
		/// </summary>
		[Tooltip("除外する文字列.これを含むものは梱包【しない】")]
		[SerializeField]
		internal string excludeString = string.Empty;

		/// <summary>
		/// アセット直ロードの許可
		/// エディタでの開発時のみ指定が有効になる
		/// </summary>
		[Tooltip("アセット直ロード許可【editorのみ】")]
		[SerializeField]
		internal bool enableDirectAssetLoad = true;

		/// <summary>
		/// 設定が初期化されているか
		/// </summary>
		public override bool isValid
		{
			// All three strings must be non-empty; an empty prefix would match every file name.
			get
			{
				// 有効なラベルはフォルダ名、
				// アセット名prefix、
				// 拡張子文字列が空文字でない
				return !(string.IsNullOrEmpty(folderPath) || string.IsNullOrEmpty(prefix) || string.IsNullOrEmpty(extension));
			}
		}

		/// <summary>
		/// マッチしたファイル
		/// </summary>
		public override string[] GetMatchFiles()
		{
			// A missing folder gives an empty array instead of throwing from Directory.GetFiles.
			if (Directory.Exists(folderPath))
			{
				return
					Directory.GetFiles(folderPath, "*.*", SearchOption.AllDirectories)
					.Select(AssetPathUtil.Normalize)
					.Where(path => IsMatch(path))
					.ToArray();
			}
			else
			{
				return new string[0];
			}
		}

		/// <summary>
		/// 拡張子無視のマッチング
		/// </summary>
		internal bool IsMatchWithoutExtension(string assetPath)
		{
			if (string.IsNullOrEmpty(assetPath)) return false;
			// 除外文字列を含むものは、マッチしない。
			if (!string.IsNullOrEmpty(excludeString) && AssetPathUtil.Normalize(assetPath).Contains(excludeString)) return false;
			// 正規化
			string norm = AssetPathUtil.Normalize(assetPath);
			// パス以降の文字列を取り出す
			string basename = AssetPathUtil.FileName(norm);
			// prefixのみのマッチ
			return basename.StartsWith(prefix);
		}

		/// <summary>
		/// 拡張子込みでのマッチングVer
		/// </summary>
		private bool IsMatch(string assetPath)
		{
			if ( IsMatchWithoutExtension(assetPath) )
			{
				// The extension string is compared with exact equality, so the configured
				// extension must be written in the same form that AssetPathUtil.Extension returns.
				string fileExtension = AssetPathUtil.Extension(assetPath);
				return fileExtension == extension;
			}
			return false;
		}
	}
}
