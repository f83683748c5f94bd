namespace Assets.Game.Common.Sort {
  /// <summary>
  /// 武器のソートの種類
  /// </summary>
  public enum SortWeaponType
  {
    Index = 0,       // インデックス
    /// <summary>
    /// This shares 0 with Index, so MWeaponId is 1 and Max is 14, the number of distinct keys.
    /// </summary>
    TWeaponId = 0,   // 武器-翻訳ID
    MWeaponId,       // 武器-マスタID
    Rarity,          // 武器-レアリティ
    Level,           // 武器-レベル
    Vitality,        // 武器-体力
    Attack,          // 武器-攻撃
    MAttack,         // 武器-ｍ攻撃
    Intelligence,    // 武器-知力
    Defense,         // 武器-守備
    MDefense,        // 武器-ｍ守備
    Exp,             // 武器-経験値
    LimitBreak,      // 武器-上限解放
    HaveNum,         // 武器-所持数
    Favorite,        // 武器-お気に入り
    Max,
  }
}
