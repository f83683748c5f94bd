using AssetImport;
using System.IO;
using System.Linq;
using System.Text.RegularExpressions;
using UnityEngine;

namespace AssetBundles
{
	/// <summary>
	/// APPK内部アセット梱包設定
	/// </summary>
	[System.Serializable]
	public class LabelInternalAssetSetting : ILabelSetting
	{
		/// <summary>
		/// フォルダパス
		/// </summary>
		[Tooltip("アセットバンドル化するアセットのあるフォルダパス")]
		[SerializeField]
		private string folderPath;

		/// <summary>
		/// 含めるアセットパスパターン
		/// </summary>
		[Tooltip("含めるアセットパスパターン")]
		[SerializeField]
		private string includePattern;

		/// <summary>
		/// 含めないパターン
		/// </summary>
		[Tooltip("含めないアセットパスパターン")]
		[SerializeField]
		private string excludePattern;

		/// <summary>
		/// バンドル名のフォーマット
		/// </summary>
		[Tooltip("バンドル名のformat")]
		[SerializeField]
		private string format;

		/// <summary>
		/// キャッシュした含めるだけの条件式
		/// </summary>
		private Regex exprIncludePattern;

		/// <summary>
		/// 過去に使った含めるだけの条件文字列
		/// </summary>
		private string cachedIncludePattern;

		/// <summary>
		/// 初期化済みか
		/// </summary>
		public override bool isValid
		{
			get
			{
				// Only folder and format are required; the include and exclude patterns are not
				// checked here.
				return !(string.IsNullOrEmpty(folderPath) || string.IsNullOrEmpty(format));
			}
		}

		/// <summary>
		/// 含めたいだけの条件式を取得する
		/// 過去と文字列が異なる場合は再生成する
		/// </summary>
		private Regex GetIncludePattern()
		{
			// The compiled include regex is reused until the pattern text changes. A null pattern
			// makes the Regex constructor throw.
			if (exprIncludePattern == null || cachedIncludePattern != includePattern)
			{
				exprIncludePattern = new Regex(includePattern);
				cachedIncludePattern = includePattern;
			}
			return exprIncludePattern;
		}

		/// <summary>
		/// マッチしたファイル
		/// </summary>
		public override string[] GetMatchFiles()
		{
			// folderの有無チェック
			if (!Directory.Exists(folderPath))
			{
				return new string[0];
			}
			// includeとexcludeの正規表現のインスタンスを作る
			Regex inPtn = GetIncludePattern();
			// Rebuilt on every call. An empty exclude pattern excludes nothing.
			Regex exPtn = string.IsNullOrEmpty(excludePattern) ? null : new Regex(excludePattern);

			// .meta files are dropped before normalising; both patterns then test the normalised
			// path.
			return
				Directory.GetFiles(folderPath, "*.*", SearchOption.AllDirectories)
				.Where(path => !path.EndsWith(".meta"))
				.Select(AssetPathUtil.Normalize)
				.Where(path => inPtn.IsMatch(path) && (exPtn == null || !exPtn.IsMatch(path)))
				.ToArray();
		}
	}
}
