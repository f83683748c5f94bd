/*
 * Converts support-slot base stats by the applying rate of support weapon performance.
 * GetSupportSlotParameter divides six totals that the caller has already summed, while Spec
 * divides each slot's six stats, rounds them up, writes them back into the slots and then sums
 * them, so the two results can differ for the same stats.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Realize.Calculators.Parameters;
using Realize.Calculators.Results;

namespace Realize.Calculators
{
    public class SupportSlotCalculator : CommonCalculator
    {
        /// <summary>
        /// Divides each of the six summed stats by the same rate; no ceiling is applied here,
        /// unlike in Spec.
        /// </summary>
        public SupportSlotParameterResult GetSupportSlotParameter(SupportSlotCalcParameter para)
        {
            return new SupportSlotParameterResult
            {
                BaseVitality = para.BaseVitalitySum / para.ApplyingRateOfSupportWeaponPerformance,
                BaseIntelligence = para.BaseIntelligenceSum / para.ApplyingRateOfSupportWeaponPerformance,
                BaseAtk = para.BaseAtkSum / para.ApplyingRateOfSupportWeaponPerformance,
                BaseDef = para.BaseDefSum / para.ApplyingRateOfSupportWeaponPerformance,
                BaseMAtk = para.BaseMAtkSum / para.ApplyingRateOfSupportWeaponPerformance,
                BaseMDef = para.BaseMDefSum / para.ApplyingRateOfSupportWeaponPerformance
            };
        }

        /// <summary>
        /// 攻撃力対象のサポート補正を小数点以下を繰り上がる
        /// </summary>
        /// <param name="supportSlots">サポートスロット</param>
        /// <param name="applyingRateOfSupportWeaponPerformance">サポート配置補正</param>
        /// <returns>サポートスロットの補正後結果</returns>
        public SupportSlotParameterResult Spec(IEnumerable<SupportSlotParameter> supportSlots, int applyingRateOfSupportWeaponPerformance)
        {
            // The slot objects passed in are modified in place, so calling Spec twice on the same
            // slots divides their stats twice.
            foreach (var supportSlot in supportSlots)
            {
                // Ceiling rounds toward positive infinity: 7 at rate 3 is 2.33, stored as 3; -7 at
                // rate 3 is -2.33, stored as -2.
                supportSlot.BaseVitality = (int)Math.Ceiling((double)supportSlot.BaseVitality / applyingRateOfSupportWeaponPerformance);
                supportSlot.BaseIntelligence = (int)Math.Ceiling((double)supportSlot.BaseIntelligence / applyingRateOfSupportWeaponPerformance);
                supportSlot.BaseAtk = (int)Math.Ceiling((double)supportSlot.BaseAtk / applyingRateOfSupportWeaponPerformance);
                supportSlot.BaseDef = (int)Math.Ceiling((double)supportSlot.BaseDef / applyingRateOfSupportWeaponPerformance);
                supportSlot.BaseMAtk = (int)Math.Ceiling((double)supportSlot.BaseMAtk / applyingRateOfSupportWeaponPerformance);
                supportSlot.BaseMDef = (int)Math.Ceiling((double)supportSlot.BaseMDef / applyingRateOfSupportWeaponPerformance);
            }

            // Sums the already rounded per-slot values: two slots of 7 at rate 3 give 3 + 3 = 6,
            // whereas 14 / 3 rounded up would be 5.
            return new SupportSlotParameterResult
            {
                BaseVitality = supportSlots.Sum(x => x.BaseVitality),
                BaseIntelligence = supportSlots.Sum(x => x.BaseIntelligence),
                BaseAtk = supportSlots.Sum(x => x.BaseAtk),
                BaseDef = supportSlots.Sum(x => x.BaseDef),
                BaseMAtk = supportSlots.Sum(x => x.BaseMAtk),
                BaseMDef = supportSlots.Sum(x => x.BaseMDef)
            };
        }
    }
}
