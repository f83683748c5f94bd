/*
 * Computes guild facility skill effects, counting only facilities whose X and Y are both set. One
 * method shortens an AP recovery cycle using the summed ApRecoverySpeedRate effects; the other
 * returns one parameter entry per skill of every such facility. Both first narrow the master data
 * to the facility rows for those facility ids, the skill rows in those facilities' skill groups
 * and those facilities' level-cost rows. Then, for each facility, they take its highest level-cost
 * level as the maximum and interpolate each skill's effect at the facility's level with
 * GetValueByLevel. Effect bounds are scaled by 100 before interpolation and divided by 100 after,
 * so the truncation keeps two decimal places.
 */
using System.Collections.Generic;
using System.Linq;
using Realize.Calculators.Parameters;

namespace Realize.Calculators
{
    public class GuildFacilityCalculator : CommonCalculator
    {
        /// <summary>
        /// Returns recoveryCycle unchanged when no facility has both coordinates; otherwise the
        /// summed effect is treated as a percentage reduction of the cycle.
        /// </summary>
        public double GetGuildFacilityApRecoverySpec(
            IEnumerable<TGuildFacilityParameter> tGuildFacilityParameters,
            IEnumerable<MGuildFacilitySkillEffectData> mGuildFacilitySkillEffectDatas,
            IEnumerable<MGuildFacilityData> mGuildFacilityDatas,
            IEnumerable<MGuildFacilitySkillData> mGuildFacilitySkillDatas,
            IEnumerable<MGuildFacilityLevelCostData> mGuildFacilityLevelCostDatas, double recoveryCycle)
        {
            // An entry counts as placed only when both coordinates are non-null; entries with
            // either one null contribute nothing.
            var setTGuildFacilitys = tGuildFacilityParameters.Where(x => x.X != null && x.Y != null).ToList();

            if (setTGuildFacilitys.Any())
            {
                // Accumulates effect values as percentages; effects of types other than
                // ApRecoverySpeedRate were excluded by the filter above.
                double totalApRecoveryValue = 0;

                //スキルが発動可能な施設一覧
                var useMGuildFacilitySkillEffects = mGuildFacilitySkillEffectDatas
                    .Where(x => x.GuildFacilitySkillEffectType == (int)GuildFacilitySkillEffectType.ApRecoverySpeedRate).ToList();
                //配置中施設マスタ
                var targetMGuildFacilitys = mGuildFacilityDatas
                    .Where(x => setTGuildFacilitys.Select(y => y.MGuildFacilityId).ToList().Contains(x.Id)).ToList();
                //使用されるスキルグループ
                var useMGuildFacilitySkills = mGuildFacilitySkillDatas
                    .Where(x => targetMGuildFacilitys.Select(y => y.MGuildFacilitySkillGroupId).ToList().Contains(x.MGuildFacilitySkillGroupId)).ToList();
                //使用するレベルデータ
                var useMGuildFacilityLevelCostDatas = mGuildFacilityLevelCostDatas.
                    Where(x => targetMGuildFacilitys.Select(y => y.Id).ToList().Contains(x.MGuildFacilityId)).ToList();

                foreach (var setTGuildFacility in setTGuildFacilitys)
                {
                    // Single throws if the facility id has no master row or more than one row.
                    var targetMGuildFacility = targetMGuildFacilitys.Where(x => x.Id == setTGuildFacility.MGuildFacilityId).Single();
                    var targetUseMGuildFacilitySkills = useMGuildFacilitySkills.Where(x => x.MGuildFacilitySkillGroupId == targetMGuildFacility.MGuildFacilitySkillGroupId).ToList();
                    // The facility's highest Level among its level-cost rows becomes maxLevel;
                    // First throws if the facility has no level-cost rows.
                    var maxLevel = useMGuildFacilityLevelCostDatas
                        .Where(x => x.MGuildFacilityId == targetMGuildFacility.Id)
                        .OrderByDescending(x => x.Level).First().Level;

                    foreach (var useMGuildFacilitySkill in targetUseMGuildFacilitySkills)
                    {
                        //発動するスキル
                        var mGuildFacilitySkillEffect = useMGuildFacilitySkillEffects.Where(x => x.Id == useMGuildFacilitySkill.MGuildFacilitySkillEffectId).FirstOrDefault();
                        // A null here means the skill's effect is not an AP recovery speed effect,
                        // so the skill is skipped.
                        if (mGuildFacilitySkillEffect != null)
                        {
                            //スキル適応効果値
                            var skillValue = GetValueByLevel(
                                maxLevel,
                                mGuildFacilitySkillEffect.MinEffectValue * 100,
                                mGuildFacilitySkillEffect.MaxEffectValue * 100,
                                setTGuildFacility.Level);
                            // Example: min 0.05 and max 0.155 become 5 and 15.5; at level 3 of
                            // maxLevel 5 the rate is 0.5, giving 10.25, truncated to 10, added as
                            // 0.1.
                            totalApRecoveryValue += skillValue / 100;
                        }
                    }
                }

                // Capping at 99.9 keeps the multiplier below at least 0.001, so a positive cycle
                // never becomes zero or negative.
                if (totalApRecoveryValue > 99.9)
                {
                    totalApRecoveryValue =  99.9;
                }

                // Example: a total of 20 turns a cycle of 300 into 300 * 0.8 = 240.
                recoveryCycle = recoveryCycle * (1 - totalApRecoveryValue / 100);

            }
            return recoveryCycle;
        }

        /// <summary>
        /// Unlike the AP method, this keeps every effect type and returns an empty list when no
        /// facility has both coordinates.
        /// </summary>
        public List<GuildFacilitySkillParameter> GetGuildFacilitySkillParameters(
            IEnumerable<TGuildFacilityParameter> tGuildFacilityParameters,
            IEnumerable<MGuildFacilitySkillEffectData> mGuildFacilitySkillEffectDatas,
            IEnumerable<MGuildFacilitySkillConditionData> mGuildFacilitySkillConditionDatas,
            IEnumerable<MGuildFacilityData> mGuildFacilityDatas,
            IEnumerable<MGuildFacilitySkillData> mGuildFacilitySkillDatas,
            IEnumerable<MGuildFacilityLevelCostData> mGuildFacilityLevelCostDatas)
        {
            var guildFacilitySkillParameters = new List<GuildFacilitySkillParameter>();

            var setTGuildFacilitys = tGuildFacilityParameters.Where(x => x.X != null && x.Y != null).ToList();
            if (setTGuildFacilitys.Any())
            {
                //配置中施設マスタ
                var targetMGuildFacilitys = mGuildFacilityDatas
                    .Where(x => setTGuildFacilitys.Select(y => y.MGuildFacilityId).ToList().Contains(x.Id)).ToList();
                //使用されるスキルグループ
                var useMGuildFacilitySkills = mGuildFacilitySkillDatas
                    .Where(x => targetMGuildFacilitys.Select(y => y.MGuildFacilitySkillGroupId).ToList().Contains(x.MGuildFacilitySkillGroupId)).ToList();
                //使用するレベルデータ
                var useMGuildFacilityLevelCostDatas = mGuildFacilityLevelCostDatas.
                    Where(x => targetMGuildFacilitys.Select(y => y.Id).ToList().Contains(x.MGuildFacilityId)).ToList();

                foreach (var setTGuildFacility in setTGuildFacilitys)
                {
                    var targetMGuildFacility = targetMGuildFacilitys.Where(x => x.Id == setTGuildFacility.MGuildFacilityId).Single();
                    var targetUseMGuildFacilitySkills = useMGuildFacilitySkills.Where(x => x.MGuildFacilitySkillGroupId == targetMGuildFacility.MGuildFacilitySkillGroupId).ToList();
                    // Same maximum-level rule as the AP method: the highest level-cost Level for
                    // this facility.
                    var maxLevel = useMGuildFacilityLevelCostDatas
                        .Where(x => x.MGuildFacilityId == targetMGuildFacility.Id)
                        .OrderByDescending(x => x.Level).First().Level;

                    // Each skill in the facility's group yields one entry with the effect
                    // interpolated as in the AP method; a skill whose condition id has no matching
                    // row gets null condition type and value.
                    foreach (var useMGuildFacilitySkill in targetUseMGuildFacilitySkills)
                    {
                        //発動するスキル
                        var mGuildFacilitySkillEffect = mGuildFacilitySkillEffectDatas.Where(x => x.Id == useMGuildFacilitySkill.MGuildFacilitySkillEffectId).FirstOrDefault();

                        //発動条件
                        var mGuildFacilitySkillConditionData = mGuildFacilitySkillConditionDatas.Where(x => x.Id == useMGuildFacilitySkill.MGuildFacilitySkillConditionId).FirstOrDefault();

                        //スキル適応効果値
                        var skillValue = GetValueByLevel(
                            maxLevel,
                            mGuildFacilitySkillEffect.MinEffectValue * 100,
                            mGuildFacilitySkillEffect.MaxEffectValue * 100,
                            setTGuildFacility.Level);

                        //パラメータ作成
                        guildFacilitySkillParameters.Add(new GuildFacilitySkillParameter
                        {
                            EffectValue = skillValue / 100,
                            SkillEffectType = mGuildFacilitySkillEffect.GuildFacilitySkillEffectType,
                            SkillConditionType = mGuildFacilitySkillConditionData?.GuildFacilitySkillConditionType,
                            SkillConditionValue = mGuildFacilitySkillConditionData?.GuildFacilitySkillConditionValue
                        });
                    }
                }
            }

            return guildFacilitySkillParameters;
        }
    }
}
