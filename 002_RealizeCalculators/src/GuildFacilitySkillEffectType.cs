namespace Realize.Calculators
{
    /// <summary>
    /// Effect type of a guild facility skill (MGuildFacilitySkillEffectData.GuildFacilitySkillEffectType).
    /// HeroCalculator matches types 3–8 (flat bonuses) and 9–14 (percentages) by number, so the AP
    /// recovery speed rate that GuildFacilityCalculator sums lies outside that range.
    /// </summary>
    public enum GuildFacilitySkillEffectType
    {
        ApRecoverySpeedRate = 1,
    }
}
