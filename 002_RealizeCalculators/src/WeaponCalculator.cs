/*
 * Computes weapon progression numbers: experience thresholds and material experience from level
 * curves via the inherited GetValueByLevel, the in-game money cost of levelling up, the level
 * reached with a given experience, a skill inheritance percentage, and the gold cost, material
 * cost and success rate of skill level-ups. The class declares no fields, so each result depends
 * only on its arguments. GetNeedInGameMoneyEnhancement and GetLevel both build a
 * WeaponNecessaryExpParameter and call GetNecessaryExp. The public cost methods turn nullable
 * skill levels into sums and pass them to internal overloads that do the arithmetic.
 */
using Realize.Calculators.Parameters;

namespace Realize.Calculators
{
    public class WeaponCalculator : CommonCalculator
    {
        /// <summary>
        /// 所持武器のレベルアップ時に必要となるゲーム内通貨の消費値を返却
        /// </summary>
        public long GetNeedInGameMoneyEnhancement(WeaponNeedInGameMoneyEnhancementParameter para)
        {
            // The threshold is taken at the target level NowLv + LvUpNum, and the experience
            // already held is subtracted before the money rate and campaign percentage apply.
            // Example: threshold 1000, NowExp 400, rate 2, campaign 10 gives 600 * 2 * 90 / 100 =
            // 1080.
            return
                (long)(
                    ((this.GetNecessaryExp(
                            new WeaponNecessaryExpParameter { MaxLv = para.MaxLv, MWeaponExpCurve = para.MWeaponExpCurve, MWeaponMaxExp = para.MWeaponMaxExp, NowLv = para.NowLv + para.LvUpNum }) - para.NowExp)
                    *
                      para.GameParameterWeaponExpToInGameMoney)
                  *
                      (100 - para.CampaignEffectValue) / 100d);
        }

        /// <summary>
        /// 武器固有の必要経験値を返却
        /// </summary>
        /// <param name="para">武器のマスターパラメータ.</param>
        /// <returns>武器固有の必要経験値</returns>
        public long GetNecessaryExp(WeaponNecessaryExpParameter para)
        {

            // The lower bound of the curve is fixed at 0, so only the maximum experience and the
            // curve vary per weapon.
            return (long)GetValueByLevel(
                para.MaxLv,
                0,
                para.MWeaponMaxExp,
                para.NowLv,
                para.MWeaponExpCurve);
        }

        /// <summary>
        /// 武器固有のマテリアル経験値を返却
        /// </summary>
        /// <param name="maxLv">武器の最大レベル</param>
        /// <param name="nowLv">武器の現在レベル</param>
        /// <returns>武器固有のマテリアル経験値</returns>
        public long GetMaterialExp(int maxLv, int nowLv, long mWeaponMinMaterialExp, long mWeaponMaxMaterialExp, double mWeaponMaterialExpCurve)
        {
            // Unlike GetNecessaryExp, the lower bound comes from the caller's minimum material
            // experience instead of 0.
            return (long)this.GetValueByLevel(
                     maxLv,
                     mWeaponMinMaterialExp,
                     mWeaponMaxMaterialExp,
                     nowLv,
                     mWeaponMaterialExpCurve);
        }

        /// <summary>
        /// 武器追加（武器売却時のスキル経験値付与）パーセンテージ取得
        /// </summary>
        /// <returns>武器追加パーセンテージ</returns>
        public double GetSkillInferitancePercentage(WeaponSkillLvUpParameter weaponSkillLvUpParameter)
        {
            double result;

            // The cast makes this a floating-point division, so a level of 5 with a maximum of 10
            // gives 0.5 and not 0.
            var targetLevelPercentage = (double)(weaponSkillLvUpParameter.TargetLevel) / weaponSkillLvUpParameter.TargetMaxLevel;
            var materialLevelPercentage = (double)(weaponSkillLvUpParameter.MaterialLevel) / weaponSkillLvUpParameter.MaterialMaxLevel;

            // A null skill level adds 0; a level that has a value while its maximum is null makes
            // .Value throw InvalidOperationException.
            var targetActiveSkillLevelPercentage
                = weaponSkillLvUpParameter.TargetActiveSkillLevel.HasValue ? (double)weaponSkillLvUpParameter.TargetActiveSkillLevel.Value / weaponSkillLvUpParameter.TargetActiveSkillMaxLevel.Value : 0;
            var materialActiveSkillLevelPercentage
                = weaponSkillLvUpParameter.MaterialActiveSkillLevel.HasValue ? (double)weaponSkillLvUpParameter.MaterialActiveSkillLevel.Value / weaponSkillLvUpParameter.MaterialActiveSkillMaxLevel.Value : 0;

            var targetPassiveSkillLevelPercentage
                = weaponSkillLvUpParameter.TargetPassiveSkillLevel.HasValue ? (double)weaponSkillLvUpParameter.TargetPassiveSkillLevel.Value / weaponSkillLvUpParameter.TargetPassiveSkillMaxLevel.Value : 0;
            var materialPassiveSkillLevelPercentage
                = weaponSkillLvUpParameter.MaterialPassiveSkillLevel.HasValue ? (double)weaponSkillLvUpParameter.MaterialPassiveSkillLevel.Value / weaponSkillLvUpParameter.MaterialPassiveSkillMaxLevel.Value : 0;

            // Example: target 5/10, target active 2/4, no passives, material 10/10 sum to 2.0,
            // which is then scaled by the three correction factors.
            result = (targetLevelPercentage
                      + targetActiveSkillLevelPercentage
                      + targetPassiveSkillLevelPercentage
                      + materialLevelPercentage
                      + materialActiveSkillLevelPercentage
                      + materialPassiveSkillLevelPercentage)
                     * weaponSkillLvUpParameter.SkillInheritanceCorrecting
                     * weaponSkillLvUpParameter.TargetRareCorrecting
                     * weaponSkillLvUpParameter.MaterialRareCorrecting;
            return result;
        }

        /// <summary>
        /// 対象の武器が現在の経験値の場合、レベルがいくつになるかを返す.
        /// </summary>
        public int GetLevel(WeaponLevelParameter para)
        {
            // Zero experience is reported as level 1 without evaluating the curve.
            if (para.Exp == 0)
            {
                return 1;
            }

            // The scan starts at the current level and runs up to TWeaponMaxLv inclusive, while
            // MaxLv only shapes the curve.
            for (int i = para.NowLv; i < para.TWeaponMaxLv + 1; i++)
            {
                var necessaryExpParameter = new WeaponNecessaryExpParameter
                {
                    NowLv = i,
                    MaxLv = para.MaxLv,
                    MWeaponMaxExp = para.MWeaponMaxExp,
                    MWeaponExpCurve = para.MWeaponExpCurve
                };
                if (para.TWeaponMaxLv < i)
                {
                    return para.TWeaponMaxLv;
                }
                // The first level whose threshold exceeds the experience is one past the reached
                // level. Example: NowLv 3, thresholds 100 at 3 and 200 at 4, Exp 150 returns 3.
                if (para.Exp < GetNecessaryExp(necessaryExpParameter))
                {
                    // The result is kept at least 1; it can fall below NowLv if Exp is under
                    // NowLv's own threshold.
                    return i - 1 != 0 ? i - 1 : 1;
                }
            }

            // Experience at or above every threshold in range yields the cap.
            return para.TWeaponMaxLv;
        }

        /// <summary>
        /// 武器のスキルレベルアップ成功率を取得
        /// </summary>
        public int GetSkillLvUpEstablishment(double materialCost, double requestCost)
        {
            // The ratio is truncated to a whole percentage and capped at 100. Example: 30 / 120
            // gives 25.
            return ((int)((materialCost / requestCost) * 100) < 100) ?
                (int)((materialCost / requestCost) * 100) : 100;

        }

        /// <summary>
        /// （スキルレベルアップに必要なゴールドを計算(武器スキル用)）計算結果に補正パラメータを乗じる
        /// </summary>
        public int GetRequestCost(WeaponRequestCostParameter para)
        {
            var nowActiveSkillLv = para.ActiveSkillLevel ?? 0;
            var nowPassiveSkillLv = para.PassiveSkillLevel ?? 0;

            int correctionNumber = 0;
            // This test compares the nullable levels themselves, so it matches only when both are
            // set to 0; one null and one 0 falls to the last branch with correction 1.
            if (para.ActiveSkillLevel == 0 && para.PassiveSkillLevel == 0)
            {
                correctionNumber = 0;
            }
            else if (nowActiveSkillLv != 0 && nowPassiveSkillLv != 0)
            {
                // One is subtracted per skill with a nonzero level, both from the current sum and
                // from the maximum sum.
                correctionNumber = 2;
            }
            else
            {
                correctionNumber = 1;
            }

            // Example: active 3 of 5 and passive 2 of 4 give correction 2, a current sum of 3 and
            // a maximum sum of 7.
            var nowSkillLvSum = (nowActiveSkillLv + nowPassiveSkillLv - correctionNumber);
            var maxSkillLvSum = (para.ActiveSkillMaxLevel ?? 0) + (para.PassiveSkillMaxLevel ?? 0) - correctionNumber;
            return GetRequestCost(para.MWeaponSkillLvUpBaseCost, nowSkillLvSum, maxSkillLvSum, para.MWeaponSkillLvUpBaseCostUpCurve);
        }

        /// <summary>
        /// Example: base 100, sums 3 and 7, curve 70 give 100 + 30 = 130.
        /// </summary>
        internal int GetRequestCost(int baseCost, double nowSkillLvSum, double maxSkillLvSum, double costUpCurve)
        {
            // If both max levels are 1 the denominator is 0, so it is replaced by 1 to keep the
            // ratio finite before the int cast.
            return (int)(baseCost + (nowSkillLvSum / (maxSkillLvSum == 0 ? 1 : maxSkillLvSum)) * costUpCurve);
        }


        /// <summary>
        /// （スキルレベルアップに必要なマテリアルを計算(武器スキル用)）
        /// </summary>
        public int GetMaterialCost(WeaponMaterialCostParameter para)
        {
            var nowActiveSkillLv = para.ActiveSkillLevel ?? 0;
            var nowPassiveSkillLv = para.PassiveSkillLevel ?? 0;

            int correctionNumber = 0;
            // Here null and 0 are treated alike, since both levels were already coalesced to 0.
            if (nowActiveSkillLv == 0 && nowPassiveSkillLv == 0)
            {
                correctionNumber = 0;
            }
            else if (nowActiveSkillLv == 0 || nowPassiveSkillLv == 0)
            {
                correctionNumber = 1;
            }
            else
            {
                correctionNumber = 2;
            }

            var nowSkillLvSum = (nowActiveSkillLv + nowPassiveSkillLv - correctionNumber);
            var maxSkillLvSum = (para.ActiveSkillMaxLevel ?? 0) + (para.PassiveSkillMaxLevel ?? 0) - correctionNumber;
            return GetMaterialCost(para.MWeaponSkillLvUpMaterialBaseCost, nowSkillLvSum, maxSkillLvSum, para.MWeaponSkillLvUpMaterialBaseCostUpCurve, para.NowLv, para.MaxLevel);
        }

        internal int GetMaterialCost(int baseCost, double nowSkillLvSum, double maxSkillLvSum, double costUpCurve, double nowTargetLv, double maxTargetLv)
        {
            // The weapon's own level ratio is added to the skill ratio before scaling. Example:
            // base 10, skill sums 3 and 7, level 20 of 40, curve 14 give 10 + (6 + 7) = 23.
            return (int)(baseCost + ((nowSkillLvSum / (maxSkillLvSum == 0 ? 1 : maxSkillLvSum)) + nowTargetLv / maxTargetLv) * costUpCurve);
        }

    }
}
