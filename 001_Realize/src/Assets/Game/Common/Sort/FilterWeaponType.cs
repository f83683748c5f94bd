namespace Assets.Game.Common.Sort {
  /// <summary>
  /// フィルター-武器-攻撃タイプ
  /// </summary>
  public enum FilterWeaponType
  {
    Style = 0, // 武器タイプ
    Skill, // 武器効果
    Rarity, // レア度
    Element, // 属性
    Support, // 補助武器
    /// <summary>
    /// Max is 5, the number of categories from Style through Support.
    /// </summary>
    Max, // タイプの数
  }

}
