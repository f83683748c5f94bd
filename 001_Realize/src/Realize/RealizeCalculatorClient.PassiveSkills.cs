using Realize.Battle.Model;
using Realize.Calculators;
using Realize.Net.Master;

namespace Realize
{
    public static partial class RealizeCalculatorClient
    {
        public static class PassiveSkills
        {
            static readonly CommonCalculator calculator = new CommonCalculator();

            /// <summary>
            /// A passive skill at a level (clamped to 1..MaxLevel): its condition and its effect values by
            /// level; only id and level when the skill is not in the master data.
            /// </summary>
            public static PassiveSkillData GetPassiveSkillData(int mPassiveSkillId, int level)
            {
                var data = new PassiveSkillData { id = mPassiveSkillId, level = level };
                var m = MasterDataCache.Instance.Get<MPassiveSkills>(mPassiveSkillId);
                if (m == null) return data;
                data.level = System.Math.Max(1, System.Math.Min(level, m.MaxLevel));
                data.conditionType = m.ConditionType;
                data.conditionValues = new[] { m.ConditionValue_1, m.ConditionValue_2, m.ConditionValue_3 };
                data.effectType = m.EffectType;
                double[] min = { m.EffectMinValue_1, m.EffectMinValue_2, m.EffectMinValue_3, m.EffectMinValue_4, m.EffectMinValue_5 };
                double[] max = { m.EffectMaxValue_1, m.EffectMaxValue_2, m.EffectMaxValue_3, m.EffectMaxValue_4, m.EffectMaxValue_5 };
                data.effectValues = new double[min.Length];
                for (int i = 0; i < min.Length; i++)
                    data.effectValues[i] = calculator.GetValueByLevel(m.MaxLevel, min[i], max[i], data.level);
                return data;
            }
        }
    }
}
