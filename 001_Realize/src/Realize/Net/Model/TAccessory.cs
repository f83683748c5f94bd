/*
 * Holds one owned accessory as nullable fields, so any value may be absent, with three paired
 * passive skill id and level slots. ToString writes one labelled line per field, and a null value
 * leaves its label with nothing after it.
 */
using System;using System.Collections.Generic;
namespace Realize.Net.Model {
    /// <summary>An owned accessory with its three passive skill slots.</summary>
    public partial class TAccessory : BaseModel {
        public int? Id;
        public long? TUserId;
        public int? MAccessoryId;
        /// <summary>
        /// Slot n's id pairs with MPassiveSkillLevel_n. ToTAccessory on the arena model copies all
        /// six, while GetSetEffectAllHitMPassiveSkills reads only MAccessoryId.
        /// </summary>
        public int? MPassiveSkillId_1;
        public int? MPassiveSkillId_2;
        public int? MPassiveSkillId_3;
        public int? MPassiveSkillLevel_1;
        public int? MPassiveSkillLevel_2;
        public int? MPassiveSkillLevel_3;
        public bool? IsFavorite;
        public override string ToString() {
            var  _sb = new System.Text.StringBuilder();
            _sb.Append("class TAccessory {\n");
            _sb.Append("  Id: ").Append(Id).Append("\n");
            _sb.Append("  TUserId: ").Append(TUserId).Append("\n");
            _sb.Append("  MAccessoryId: ").Append(MAccessoryId).Append("\n");
            _sb.Append("  MPassiveSkillId_1: ").Append(MPassiveSkillId_1).Append("\n");
            _sb.Append("  MPassiveSkillId_2: ").Append(MPassiveSkillId_2).Append("\n");
            _sb.Append("  MPassiveSkillId_3: ").Append(MPassiveSkillId_3).Append("\n");
            _sb.Append("  MPassiveSkillLevel_1: ").Append(MPassiveSkillLevel_1).Append("\n");
            _sb.Append("  MPassiveSkillLevel_2: ").Append(MPassiveSkillLevel_2).Append("\n");
            _sb.Append("  MPassiveSkillLevel_3: ").Append(MPassiveSkillLevel_3).Append("\n");
            _sb.Append("  IsFavorite: ").Append(IsFavorite).Append("\n");
            _sb.Append("}\n");
            return _sb.ToString();
        }
    }
}
