/*
 * Holds one battle character's master fields and derives two flags from them: whether its type
 * code marks a monster, and whether it is a non-monster with a setting name.
 */
using System;using System.Collections.Generic;
namespace Realize.Net.Model {
    public class MBattleCharacter : BaseModel {
        public int? Id;
        public string SettingName;
        public int? MaxLevel;
        public int? MElementId;
        public int? CharacterType;
        /// <summary>CharacterType as in Realize.Battle.Model.CharacterType (0 hero, 1 monster); a hero is built from its setting asset.</summary>
        public bool isMonster { get { return CharacterType == (int)Realize.Battle.Model.CharacterType.Monster; } }
        /// <summary>
        /// A null CharacterType makes isMonster false, so CharacterType null with SettingName "A"
        /// still yields true; a null or empty SettingName always yields false.
        /// </summary>
        public bool hasHeroSetting { get { return !isMonster && !string.IsNullOrEmpty(SettingName); } }
        /// <summary>
        /// The derived flags are not printed; only the five stored fields appear.
        /// </summary>
        public override string ToString() {
            var  _sb = new System.Text.StringBuilder();
            _sb.Append("class MBattleCharacter {\n");
            _sb.Append("  Id: ").Append(Id).Append("\n");
            _sb.Append("  SettingName: ").Append(SettingName).Append("\n");
            _sb.Append("  MaxLevel: ").Append(MaxLevel).Append("\n");
            _sb.Append("  MElementId: ").Append(MElementId).Append("\n");
            _sb.Append("  CharacterType: ").Append(CharacterType).Append("\n");
            _sb.Append("}\n");
            return _sb.ToString();
        }
    }
}
