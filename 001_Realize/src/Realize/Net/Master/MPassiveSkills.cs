/*
 * Holds one passive-skill row and turns its Description template into display text.
 * GenerateDescription reads description attributes from the PassiveEffectType and
 * PassiveConditionType members that EffectType and ConditionType name; their parameterNames give
 * the placeholder for each numbered slot. Effect slots get a per-level value from
 * CommonCalculator, condition slots go in as stored, and Fill does each replacement.
 */
using System;
using System.Globalization;
using Realize.Battle.Model.Passive;
using Realize.Calculators;

namespace Realize.Net.Master {
    /// <summary>
    /// パッシブスキルテーブルクラス.
    /// </summary>
    public class MPassiveSkills {
        #region Accesser

        [EasySQLiteManager.PrimaryKey]
        public int Id { get; set; }
        public string Name { get; set; }
        /// <summary>
        /// 説明文. {パラメータ名} (説明属性の名前) はその値に置き換わる.
        /// </summary>
        public string Description { get; set; }
        public int MaxLevel { get; set; }
        /// <summary>
        /// PassiveConditionType.
        /// </summary>
        public int ConditionType { get; set; }
        public double ConditionValue_1 { get; set; }
        public double ConditionValue_2 { get; set; }
        public double ConditionValue_3 { get; set; }
        /// <summary>
        /// PassiveEffectType. 効果値はLv1のMinからMaxLevelのMaxまで.
        /// </summary>
        public int EffectType { get; set; }
        public double EffectMinValue_1 { get; set; }
        public double EffectMaxValue_1 { get; set; }
        public double EffectMinValue_2 { get; set; }
        public double EffectMaxValue_2 { get; set; }
        public double EffectMinValue_3 { get; set; }
        public double EffectMaxValue_3 { get; set; }
        public double EffectMinValue_4 { get; set; }
        public double EffectMaxValue_4 { get; set; }
        public double EffectMinValue_5 { get; set; }
        public double EffectMaxValue_5 { get; set; }

        #endregion Accesser

        /// <summary>
        /// Fills the description's placeholders: effect values at the level first (so a name both share
        /// shows the effect's), then the condition values.
        /// </summary>
        public string GenerateDescription(int level) {
            var calculator = new CommonCalculator();
            // A null Description yields an empty string, never null.
            string text = Description ?? string.Empty;

            // An undefined code or a member without the attribute gives null, so the effect
            // placeholders stay as written.
            var effect = GetAttribute<PassiveSkillEffectDescriptionAttritubes>(typeof(PassiveEffectType), EffectType);
            if (effect != null) {
                double[] min = { EffectMinValue_1, EffectMinValue_2, EffectMinValue_3, EffectMinValue_4, EffectMinValue_5 };
                double[] max = { EffectMaxValue_1, EffectMaxValue_2, EffectMaxValue_3, EffectMaxValue_4, EffectMaxValue_5 };
                // Slots run up to whichever is shorter, the name list or the five columns; names
                // past the fifth are ignored.
                for (int i = 0; i < effect.parameterNames.Length && i < min.Length; i++) {
                    // Slot i uses the column pair numbered i+1, e.g. the second name gets its
                    // value from EffectMinValue_2 and EffectMaxValue_2.
                    text = Fill(text, effect.parameterNames[i], calculator.GetValueByLevel(MaxLevel, min[i], max[i], level));
                }
            }

            var condition = GetAttribute<PassiveSkillConditionDescriptionAttritubes>(typeof(PassiveConditionType), ConditionType);
            if (condition != null) {
                double[] values = { ConditionValue_1, ConditionValue_2, ConditionValue_3 };
                // Only three condition values exist, so any fourth name is skipped.
                for (int i = 0; i < condition.parameterNames.Length && i < values.Length; i++) {
                    text = Fill(text, condition.parameterNames[i], values[i]);
                }
            }
            return text;
        }

        static string Fill(string text, string parameterName, double value) {
            // Skipping a null or empty name keeps a bare {} in the text from being replaced.
            if (string.IsNullOrEmpty(parameterName)) {
                return text;
            }
            // Replace swaps every occurrence, matched case-sensitively; invariant culture keeps a
            // dot as the decimal point under any locale, so 1.5 prints as 1.5 and 10.0 as 10.
            return text.Replace("{" + parameterName + "}", value.ToString(CultureInfo.InvariantCulture));
        }

        static T GetAttribute<T>(Type enumType, int value) where T : Attribute {
            // Enum.GetName gives null for an undefined code; the empty-string fallback makes
            // GetField find no field, so the method returns null.
            var field = enumType.GetField(Enum.GetName(enumType, value) ?? string.Empty);
            return field == null ? null : (T)Attribute.GetCustomAttribute(field, typeof(T));
        }
    }
}
