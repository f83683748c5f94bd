/*
 * Determination target kinds: a specific skill, hero, race, gender group, HP, or role. None is 0.
 */
namespace Realize.Api.Models.Enums
{
    public enum DeterminationTargetType
    {
        None = 0,
        SpecificSkill = 1,              // 特定スキル
        SpecificHero = 2,
        SpecificRace = 3,
        AllOfSpecificGender = 4,
        Hp = 5,                         //体力
        SpecificRole = 6,               //特定ロール
    }
}
