namespace AssetBundles
{
	/// <summary>
	/// ラベル設定情報インターフェイス
	/// </summary>
	public abstract class ILabelSetting
	{
		/// <summary>
		/// 初期化済みか判定する
		/// </summary>
		public virtual bool isValid
		{
			// Default is false, so a non-overriding subclass is never initialised.
			get { return false; }
		}

		/// <summary>
		/// マッチしたファイル
		/// </summary>
		public virtual string[] GetMatchFiles()
		{
			return new string[0];
		}
	}
}
