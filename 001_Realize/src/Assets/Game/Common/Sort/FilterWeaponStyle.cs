namespace Assets.Game.Common.Sort {
  /// <summary>
  /// フィルター-武器-武器タイプ
  /// </summary>
  public enum FilterWeaponStyle
  {
    None = 0,  // 補助
    OneHandSword, // 片手剣
    TwoHandSword, // 両手剣
    Spear, // 槍
    Bow,// 弓
    Knuckle,  // 拳
    Staff, // 杖
    Dagger,// 短剣
    /// <summary>
    /// Max equals 8, the number of styles counting None.
    /// </summary>
    Max, // タイプの数
  }

}
