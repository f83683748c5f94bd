/*
 * Accessory skill filter choices: active effect (0) or passive effect (1).
 */
namespace Assets.Game.Common.Sort {
  public enum FilterAccessorySkill
  {
    Active = 0,   // アクセサリ-アクティブ効果
    Pasive,       // アクセサリ-常時効果
  }
}
