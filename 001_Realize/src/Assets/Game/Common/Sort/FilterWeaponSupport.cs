/*
 * Support weapon filter: show some of them (0) or hide them (1).
 */
namespace Assets.Game.Common.Sort {
  public enum FilterWeaponSupport
  {
    Show = 0,   // 武器補助-一部表示
    Hide,       // 武器補助-非表示
  }
}
