namespace Assets.Game.Common.Sort {
  /// <summary>
  /// 英雄のソートの種類
  /// </summary>
  public enum SortHeroType
  {
    Index = 0,            // インデックス
    /// <summary>
    /// This shares 0 with Index, so MHeroId is 1 and Max is 19, the count of distinct sort keys.
    /// </summary>
    THeroId = 0,          // 英雄-翻訳ID
    MHeroId,              // 英雄-マスタID
    Rarity,               // 英雄-レアリティ
    Role,                 // 英雄-攻撃タイプ
    Level,                // 英雄-レベル
    Vitality,             // 英雄-体力
    BaseAtk,              // 英雄-素の攻撃力
    MAtk,
    Intelligence,         // 英雄-知力
    BaseDef,              // 英雄-素の守備力
    MDef,
    Frame,                // 英雄-限界解放枠
    LimitBreak,           // 英雄-上限解放
    Number,               // 英雄-管理番号
    /// <summary>
    /// Hp through Def take 14 to 17, after the base stats.
    /// </summary>
    Hp,
    Mp,
    Atk,
    Def,
    Favorite,             // 英雄-お気に入り
    Max,                  // サイズ
  }
}
