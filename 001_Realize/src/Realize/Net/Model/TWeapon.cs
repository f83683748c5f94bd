/*
 * Holds one owned weapon as nullable fields: master id, level and experience, base stats, an
 * active and a passive skill slot, and several flags. The three constructors chain: TWeapon(int)
 * supplies level 1 and not evolved, and ToTWeapon on arena equipment uses the three-argument form.
 * ToString prints every field on its own line, leaving nulls blank.
 */
using System;using System.Collections.Generic;
namespace Realize.Net.Model {
    /// <summary>An owned weapon; the names and limits that come from its master row are in TWeapon.Master.cs.</summary>
    public partial class TWeapon : BaseModel {
        public int? Id;
        public int? MWeaponId;
        public int? Level;
        /// <summary>
        /// Experience is a double? while Level is an int?. ToString prints the experience with the
        /// current culture's number format.
        /// </summary>
        public double? Exp;
        public int? LimitBreakCount;
        public int? BaseVitality;
        public int? BaseIntelligence;
        public int? BaseAtk;
        public int? BaseDef;
        public int? BaseMAtk;
        public int? BaseMDef;
        /// <summary>
        /// Each skill slot is a flag, an id and a level. ToTWeapon sets the flag from whether the
        /// id is present.
        /// </summary>
        public bool? IsActiveSkill;
        public int? MWeaponActiveSkillId;
        public int? ActiveSkillLevel;
        public bool? IsPassiveSkill;
        public int? MPassiveSkillId;
        public int? PassiveSkillLevel;
        public bool? IsEvolution;
        public bool? IsFavorite;
        public bool? IsSupportSlot;
        public string Description;
        /// <summary>
        /// Leaves every field null, including MWeaponId, so the master lookup in TWeapon.Master.cs
        /// only has an id to use once MWeaponId is set.
        /// </summary>
        public TWeapon() { }
        /// <summary>A level 1 weapon that is not evolved, e.g. a battle character's default weapon.</summary>
        public TWeapon(int mWeaponId) : this(mWeaponId, 1, false) { }
        /// <summary>
        /// Sets only the id, level and evolution flag. Id, Exp, stats and skills stay null until
        /// assigned, as ToTWeapon's initializer does for the skill fields.
        /// </summary>
        public TWeapon(int mWeaponId, int level, bool evolution) {
            MWeaponId = mWeaponId;
            Level = level;
            IsEvolution = evolution;
        }
        public override string ToString() {
            var  _sb = new System.Text.StringBuilder();
            _sb.Append("class TWeapon {\n");
            _sb.Append("  Id: ").Append(Id).Append("\n");
            _sb.Append("  MWeaponId: ").Append(MWeaponId).Append("\n");
            _sb.Append("  Level: ").Append(Level).Append("\n");
            _sb.Append("  Exp: ").Append(Exp).Append("\n");
            _sb.Append("  LimitBreakCount: ").Append(LimitBreakCount).Append("\n");
            _sb.Append("  BaseVitality: ").Append(BaseVitality).Append("\n");
            _sb.Append("  BaseIntelligence: ").Append(BaseIntelligence).Append("\n");
            _sb.Append("  BaseAtk: ").Append(BaseAtk).Append("\n");
            _sb.Append("  BaseDef: ").Append(BaseDef).Append("\n");
            _sb.Append("  BaseMAtk: ").Append(BaseMAtk).Append("\n");
            _sb.Append("  BaseMDef: ").Append(BaseMDef).Append("\n");
            _sb.Append("  IsActiveSkill: ").Append(IsActiveSkill).Append("\n");
            _sb.Append("  MWeaponActiveSkillId: ").Append(MWeaponActiveSkillId).Append("\n");
            _sb.Append("  ActiveSkillLevel: ").Append(ActiveSkillLevel).Append("\n");
            _sb.Append("  IsPassiveSkill: ").Append(IsPassiveSkill).Append("\n");
            _sb.Append("  MPassiveSkillId: ").Append(MPassiveSkillId).Append("\n");
            _sb.Append("  PassiveSkillLevel: ").Append(PassiveSkillLevel).Append("\n");
            _sb.Append("  IsEvolution: ").Append(IsEvolution).Append("\n");
            _sb.Append("  IsFavorite: ").Append(IsFavorite).Append("\n");
            _sb.Append("  IsSupportSlot: ").Append(IsSupportSlot).Append("\n");
            _sb.Append("  Description: ").Append(Description).Append("\n");
            _sb.Append("}\n");
            return _sb.ToString();
        }
    }
}
