/*
 * Holds the hero of an arena team member: its master id, its level and three active skill slots,
 * each an enable flag paired with a level. All fields are nullable, and ToString lists them one
 * per line, leaving the value blank when it is null.
 */
using System;using System.Collections.Generic;
namespace Realize.Net.Model {
    public class TArenaTeamMemberHero : BaseModel {
        public int? MHeroId;
        public int? Level;
        /// <summary>
        /// IsActiveSkill_n and ActiveSkillLevel_n go together, but nothing here ties them, so a
        /// level may be set while its flag is false or null.
        /// </summary>
        public bool? IsActiveSkill_1;
        public int? ActiveSkillLevel_1;
        public bool? IsActiveSkill_2;
        public int? ActiveSkillLevel_2;
        public bool? IsActiveSkill_3;
        public int? ActiveSkillLevel_3;
        public override string ToString() {
            var  _sb = new System.Text.StringBuilder();
            _sb.Append("class TArenaTeamMemberHero {\n");
            _sb.Append("  MHeroId: ").Append(MHeroId).Append("\n");
            _sb.Append("  Level: ").Append(Level).Append("\n");
            _sb.Append("  IsActiveSkill_1: ").Append(IsActiveSkill_1).Append("\n");
            _sb.Append("  ActiveSkillLevel_1: ").Append(ActiveSkillLevel_1).Append("\n");
            _sb.Append("  IsActiveSkill_2: ").Append(IsActiveSkill_2).Append("\n");
            _sb.Append("  ActiveSkillLevel_2: ").Append(ActiveSkillLevel_2).Append("\n");
            _sb.Append("  IsActiveSkill_3: ").Append(IsActiveSkill_3).Append("\n");
            _sb.Append("  ActiveSkillLevel_3: ").Append(ActiveSkillLevel_3).Append("\n");
            _sb.Append("}\n");
            return _sb.ToString();
        }
    }
}
