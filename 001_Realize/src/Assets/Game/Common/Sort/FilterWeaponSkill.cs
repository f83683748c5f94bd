/*
 * Weapon skill filter choices: active effect (0) or passive effect (1).
 */
namespace Assets.Game.Common.Sort {
  public enum FilterWeaponSkill
  {
    Active = 0,   // 武器-アクティブ効果
    Pasive,       // 武器-常時効果
  }
}
