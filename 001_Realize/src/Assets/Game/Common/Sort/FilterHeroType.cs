namespace Assets.Game.Common.Sort {
  public enum FilterHeroType
  {
    Role = 0,           // 英雄-攻撃タイプ
    Skill,              // 英雄-固有スキル
    Rarity,             // 英雄-レア度
    /// <summary>
    /// Max is the count, 3, and is not a filter category itself.
    /// </summary>
    Max,                // サイズ
  }
}
