/*
 * Skill filter categories: active skills (0) or hero skills (1).
 */
namespace Assets.Game.Common.Sort {
  public enum FilterSkillType
  {
    Active = 0,        // スキル-アクティブ
    Hero,              // スキル-英雄
  }
}
