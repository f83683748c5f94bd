namespace Assets.Game.Common.Sort {
  /// <summary>
  /// アクセサリーのソートの種類
  /// </summary>
  public enum SortAccessoryType
  {
    Index = 0,        // インデックス
    /// <summary>
    /// This shares 0 with Index, so MAccessoryId is 1 and Max is 6.
    /// </summary>
    TAccessoryId = 0, // アクセサリー-翻訳ID
    MAccessoryId,     // アクセサリー-マスタID
    Rarity,           // アクセサリー-レアリティ
    HaveNum,          // アクセサリー-所持数
    Bonus,            // アクセサリー-ボーナス
    Favorite,         // アクセサリー-お気に入り

    Max,
  }
}
