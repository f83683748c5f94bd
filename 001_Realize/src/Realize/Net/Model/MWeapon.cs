/*
 * A flat data record for one weapon entry. It holds name and model strings, nullable ids, paired
 * Min/Max base stats, sale values, experience and cost figures with separate double curve values,
 * evolution fields, and a nested list of MWeaponGrowthPosition records. The class has no logic
 * besides ToString, which writes every field in declaration order. Nothing here checks ranges,
 * pairings or whether the ids refer to existing records.
 */
using System;
using System.Text;
using System.Collections.Generic;


namespace Realize.Net.Model
{
    /// <summary>
    /// PhotonConfigsResponse carries these records in its Weapons list, and each one in turn owns a
    /// list of MWeaponGrowthPosition entries.
    /// </summary>
    public class MWeapon : BaseModel
    {
        
        public int? Id;

        public string Name;

        public int? MRareId;

        public int? MStyleId;

        public int? MElementId;

        public string ModelName;

        public int? MWeaponActiveSkillId_1;

        public int? MPassiveSkillId_1;

        /// <summary>
        /// This is the first of five Min/Max pairs. The class does not enforce Min &lt;= Max, and
        /// either half can be null while the other is set.
        /// </summary>
        public int? BaseVitalityMin;

        public int? BaseVitalityMax;

        public int? BaseIntelligenceMin;

        public int? BaseIntelligenceMax;

        public int? BaseAtkMin;

        public int? BaseAtkMax;

        public int? BaseDefMin;

        public int? BaseDefMax;

        public int? BaseMAtkMin;

        public int? BaseMAtkMax;

        public int? BaseMDefMin;

        public int? BaseMDefMax;

        /// <summary>
        /// SalePrice and SaleManapiece are independent nullables, so one may be set while the other
        /// is null.
        /// </summary>
        public int? SalePrice;

        public int? SaleManapiece;

        public int? MIpId;

        /// <summary>
        /// Doubles printed by ToString use the current culture, so 1.5 can appear as 1,5 on some
        /// systems.
        /// </summary>
        public double? Curve;

        /// <summary>
        /// The experience figures are long? rather than int?, so values above int.MaxValue
        /// (2,147,483,647) fit here.
        /// </summary>
        public long? MaxExp;

        public double? ExpCurve;

        public long? MinMaterialExp;

        public long? MaxMaterialExp;

        public double? MaterialExpCurve;

        /// <summary>
        /// The four limit-break group ids are separate numbered fields, not an array. Adding a
        /// fifth needs a new field and a new ToString line.
        /// </summary>
        public int? MLimitBreakItemGroupId_1;

        public int? MLimitBreakItemGroupId_2;

        public int? MLimitBreakItemGroupId_3;

        public int? MLimitBreakItemGroupId_4;

        /// <summary>
        /// A three-state flag: null, true or false. The Evo* fields that follow sit beside the base
        /// fields rather than replacing them.
        /// </summary>
        public bool? IsEvolutionWeapon;

        public int? EvoMRareId;

        public string EvoModelName;

        public string EvoName;

        public string EvoDescription;

        public string EvoIconName;

        /// <summary>
        /// Each cost pairs a base int with a double curve, and every one of these four values is
        /// nullable on its own.
        /// </summary>
        public int? SkillLvUpBaseCost;

        public double? SkillLvUpBaseCostUpCurve;

        public int? SkillLvUpMaterialBaseCost;

        public double? SkillLvUpMaterialBaseCostUpCurve;

        /// <summary>
        /// Gets or Sets MWeaponGrowthPositions
        /// </summary>
        public List<MWeaponGrowthPosition> MWeaponGrowthPositions;


        /// <summary>
        /// Get the string presentation of the object
        /// </summary>
        /// <returns>String presentation of the object</returns>
        public override string ToString()
        {
            StringBuilder sb = new StringBuilder();
            sb.Append("class MWeapon {\n");
            // Every Append of a nullable value goes through Append(object), so an unset field
            // leaves only its label, e.g. "  Name: ".
            sb.Append("  Id: ").Append(Id).Append("\n");
            sb.Append("  Name: ").Append(Name).Append("\n");
            sb.Append("  MRareId: ").Append(MRareId).Append("\n");
            sb.Append("  MStyleId: ").Append(MStyleId).Append("\n");
            sb.Append("  MElementId: ").Append(MElementId).Append("\n");
            sb.Append("  ModelName: ").Append(ModelName).Append("\n");
            sb.Append("  MWeaponActiveSkillId_1: ").Append(MWeaponActiveSkillId_1).Append("\n");
            sb.Append("  MPassiveSkillId_1: ").Append(MPassiveSkillId_1).Append("\n");
            sb.Append("  BaseVitalityMin: ").Append(BaseVitalityMin).Append("\n");
            sb.Append("  BaseVitalityMax: ").Append(BaseVitalityMax).Append("\n");
            sb.Append("  BaseIntelligenceMin: ").Append(BaseIntelligenceMin).Append("\n");
            sb.Append("  BaseIntelligenceMax: ").Append(BaseIntelligenceMax).Append("\n");
            sb.Append("  BaseAtkMin: ").Append(BaseAtkMin).Append("\n");
            sb.Append("  BaseAtkMax: ").Append(BaseAtkMax).Append("\n");
            sb.Append("  BaseDefMin: ").Append(BaseDefMin).Append("\n");
            sb.Append("  BaseDefMax: ").Append(BaseDefMax).Append("\n");
            sb.Append("  BaseMAtkMin: ").Append(BaseMAtkMin).Append("\n");
            sb.Append("  BaseMAtkMax: ").Append(BaseMAtkMax).Append("\n");
            sb.Append("  BaseMDefMin: ").Append(BaseMDefMin).Append("\n");
            sb.Append("  BaseMDefMax: ").Append(BaseMDefMax).Append("\n");
            sb.Append("  SalePrice: ").Append(SalePrice).Append("\n");
            sb.Append("  SaleManapiece: ").Append(SaleManapiece).Append("\n");
            sb.Append("  MIpId: ").Append(MIpId).Append("\n");
            sb.Append("  Curve: ").Append(Curve).Append("\n");
            sb.Append("  MaxExp: ").Append(MaxExp).Append("\n");
            sb.Append("  ExpCurve: ").Append(ExpCurve).Append("\n");
            sb.Append("  MinMaterialExp: ").Append(MinMaterialExp).Append("\n");
            sb.Append("  MaxMaterialExp: ").Append(MaxMaterialExp).Append("\n");
            sb.Append("  MaterialExpCurve: ").Append(MaterialExpCurve).Append("\n");
            sb.Append("  MLimitBreakItemGroupId_1: ").Append(MLimitBreakItemGroupId_1).Append("\n");
            sb.Append("  MLimitBreakItemGroupId_2: ").Append(MLimitBreakItemGroupId_2).Append("\n");
            sb.Append("  MLimitBreakItemGroupId_3: ").Append(MLimitBreakItemGroupId_3).Append("\n");
            sb.Append("  MLimitBreakItemGroupId_4: ").Append(MLimitBreakItemGroupId_4).Append("\n");
            sb.Append("  IsEvolutionWeapon: ").Append(IsEvolutionWeapon).Append("\n");
            sb.Append("  EvoMRareId: ").Append(EvoMRareId).Append("\n");
            sb.Append("  EvoModelName: ").Append(EvoModelName).Append("\n");
            sb.Append("  EvoName: ").Append(EvoName).Append("\n");
            sb.Append("  EvoDescription: ").Append(EvoDescription).Append("\n");
            sb.Append("  EvoIconName: ").Append(EvoIconName).Append("\n");
            sb.Append("  SkillLvUpBaseCost: ").Append(SkillLvUpBaseCost).Append("\n");
            sb.Append("  SkillLvUpBaseCostUpCurve: ").Append(SkillLvUpBaseCostUpCurve).Append("\n");
            sb.Append("  SkillLvUpMaterialBaseCost: ").Append(SkillLvUpMaterialBaseCost).Append("\n");
            sb.Append("  SkillLvUpMaterialBaseCostUpCurve: ").Append(SkillLvUpMaterialBaseCostUpCurve).Append("\n");
            // Append on a List calls List.ToString, which yields the list's type name, so the
            // growth positions' own values never appear in this dump.
            sb.Append("  MWeaponGrowthPositions: ").Append(MWeaponGrowthPositions).Append("\n");
            sb.Append("}\n");
            return sb.ToString();
        }

    }
}
