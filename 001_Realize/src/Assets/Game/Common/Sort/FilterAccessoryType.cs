namespace Assets.Game.Common.Sort {
  public enum FilterAccessoryType
  {
    /// <summary>
    /// Implicit values run 0 to 5; this enum has no count member.
    /// </summary>
    Rarity = 0,       // アクセサリ-レアリティ
    BasicEffect,      // アクセサリ-固有効果
    Max,              // アクセサリ-最大解放数
    Bonus,            // アクセサリ-ボーナス
    SetEffect,        // アクセサリ-セット
    HeroSetEffect,    // アクセサリ-英雄セット効果
  }

}
