/*
 * Describes an arena team member as it arrives in data: a name, a hero, lists of worn weapons and
 * accessories, and two battle-only fields. The two equipment classes turn their rows into the
 * TWeapon and TAccessory types used for owned items, so code written for those types can also read
 * arena opponents. Each class here prints itself through ToString, one field per line.
 */
using System;using System.Collections.Generic;
namespace Realize.Net.Model {
    public class TArenaTeamMember : BaseModel {
        public string Name;
        public int? MHeroId;
        public TArenaTeamMemberHero TArenaTeamMemberHero;
        /// <summary>
        /// Appending these lists writes the List type name rather than each element, so ToString
        /// shows no equipment details. The hero field, by contrast, nests its own multi-line
        /// ToString.
        /// </summary>
        public List<TArenaTeamMemberHeroEquipWeapon> TArenaTeamMemberHeroEquipWeapons;
        public List<TArenaTeamMemberHeroEquipAccessory> TArenaTeamMemberHeroEquipAccessories;
        public bool isNpcPlayer;
        public float progress;
        // isNpcPlayer and progress are the battle's own: an AI-driven member and its loading progress (0..1).
        public override string ToString() {
            var  _sb = new System.Text.StringBuilder();
            _sb.Append("class TArenaTeamMember {\n");
            _sb.Append("  Name: ").Append(Name).Append("\n");
            _sb.Append("  MHeroId: ").Append(MHeroId).Append("\n");
            _sb.Append("  TArenaTeamMemberHero: ").Append(TArenaTeamMemberHero).Append("\n");
            _sb.Append("  TArenaTeamMemberHeroEquipWeapons: ").Append(TArenaTeamMemberHeroEquipWeapons).Append("\n");
            _sb.Append("  TArenaTeamMemberHeroEquipAccessories: ").Append(TArenaTeamMemberHeroEquipAccessories).Append("\n");
            _sb.Append("  isNpcPlayer: ").Append(isNpcPlayer).Append("\n");
            _sb.Append("  progress: ").Append(progress).Append("\n");
            _sb.Append("}\n");
            return _sb.ToString();
        }
    }
    /// <summary>
    /// One weapon worn by an arena member, holding only the fields needed to rebuild a TWeapon.
    /// </summary>
    public class TArenaTeamMemberHeroEquipWeapon : BaseModel {
        public int? MWeaponId;
        public int? Level;
        public bool? IsEvolution;
        public int? MWeaponActiveSkillId;
        public int? ActiveSkillLevel;
        public int? MPassiveSkillId;
        public int? PassiveSkillLevel;
        /// <summary>
        /// Builds a TWeapon through its (id, level, evolution) constructor, so Id, Exp, base stats
        /// and the favorite and support flags stay null. Missing values fall back to defaults: a
        /// null MWeaponId becomes 0, a null Level becomes 1 and a null IsEvolution becomes false.
        /// For example, {MWeaponId=5, Level=null} gives weapon 5 at level 1, not evolved. Each
        /// skill flag is true exactly when its skill id is present, whatever the level.
        /// </summary>
        public TWeapon ToTWeapon() {
            return new TWeapon(MWeaponId.GetValueOrDefault(), Level ?? 1, IsEvolution ?? false) {
                IsActiveSkill = MWeaponActiveSkillId != null, MWeaponActiveSkillId = MWeaponActiveSkillId, ActiveSkillLevel = ActiveSkillLevel,
                IsPassiveSkill = MPassiveSkillId != null, MPassiveSkillId = MPassiveSkillId, PassiveSkillLevel = PassiveSkillLevel
            };
        }
        public override string ToString() {
            var  _sb = new System.Text.StringBuilder();
            _sb.Append("class TArenaTeamMemberHeroEquipWeapon {\n");
            _sb.Append("  MWeaponId: ").Append(MWeaponId).Append("\n");
            _sb.Append("  Level: ").Append(Level).Append("\n");
            _sb.Append("  IsEvolution: ").Append(IsEvolution).Append("\n");
            _sb.Append("  MWeaponActiveSkillId: ").Append(MWeaponActiveSkillId).Append("\n");
            _sb.Append("  ActiveSkillLevel: ").Append(ActiveSkillLevel).Append("\n");
            _sb.Append("  MPassiveSkillId: ").Append(MPassiveSkillId).Append("\n");
            _sb.Append("  PassiveSkillLevel: ").Append(PassiveSkillLevel).Append("\n");
            _sb.Append("}\n");
            return _sb.ToString();
        }
    }
    /// <summary>
    /// One accessory worn by an arena member, with the same three paired skill slots as TAccessory.
    /// </summary>
    public class TArenaTeamMemberHeroEquipAccessory : BaseModel {
        public int? MAccessoryId;
        public int? MPassiveSkillId_1;
        public int? MPassiveSkillId_2;
        public int? MPassiveSkillId_3;
        public int? MPassiveSkillLevel_1;
        public int? MPassiveSkillLevel_2;
        public int? MPassiveSkillLevel_3;
        /// <summary>
        /// Copies the accessory id and the six skill fields into a new TAccessory; Id, TUserId and
        /// IsFavorite stay null. Unlike ToTWeapon, nulls are copied as they are, with no defaults.
        /// </summary>
        public TAccessory ToTAccessory() {
            return new TAccessory {
                MAccessoryId = MAccessoryId, MPassiveSkillId_1 = MPassiveSkillId_1, MPassiveSkillId_2 = MPassiveSkillId_2, MPassiveSkillId_3 = MPassiveSkillId_3,
                MPassiveSkillLevel_1 = MPassiveSkillLevel_1, MPassiveSkillLevel_2 = MPassiveSkillLevel_2, MPassiveSkillLevel_3 = MPassiveSkillLevel_3
            };
        }
        public override string ToString() {
            var  _sb = new System.Text.StringBuilder();
            _sb.Append("class TArenaTeamMemberHeroEquipAccessory {\n");
            _sb.Append("  MAccessoryId: ").Append(MAccessoryId).Append("\n");
            _sb.Append("  MPassiveSkillId_1: ").Append(MPassiveSkillId_1).Append("\n");
            _sb.Append("  MPassiveSkillId_2: ").Append(MPassiveSkillId_2).Append("\n");
            _sb.Append("  MPassiveSkillId_3: ").Append(MPassiveSkillId_3).Append("\n");
            _sb.Append("  MPassiveSkillLevel_1: ").Append(MPassiveSkillLevel_1).Append("\n");
            _sb.Append("  MPassiveSkillLevel_2: ").Append(MPassiveSkillLevel_2).Append("\n");
            _sb.Append("  MPassiveSkillLevel_3: ").Append(MPassiveSkillLevel_3).Append("\n");
            _sb.Append("}\n");
            return _sb.ToString();
        }
    }
}
