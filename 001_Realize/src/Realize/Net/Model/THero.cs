/*
 * Holds one owned hero: its master id, growth values, base stats, equipment lists, and the quest
 * and arena decks it is placed in. Every field is nullable except isEquipAcceSetEffect, which
 * UpdateBattleParameterResult computes from THeroEquipAccessorys and the hero's MHeroes row.
 * ToString prints all fields one per line, but shows the equipment lists only by their type names.
 */
using System;using System.Collections.Generic;
namespace Realize.Net.Model {
    /// <summary>An owned hero with its equipment and deck slots.</summary>
    public partial class THero : BaseModel {
        public int? Id;
        public int? MHeroId;
        public int? Level;
        public int? LimitBreakCount;
        public int? Fame;
        public int? BaseVitality;
        public int? BaseIntelligence;
        public int? BaseAtk;
        public int? BaseDef;
        public int? BaseMAtk;
        public int? BaseMDef;
        public bool? IsFavorite;
        public List<THeroEquipWeapon> THeroEquipWeapons;
        /// <summary>
        /// UpdateBattleParameterResult reads this list, treating a null list as nothing worn and
        /// skipping entries without a TAccessory. The set flag turns true only when the first motif
        /// id is non-zero and all three motif accessory ids of the master row are among those worn.
        /// For example, motif ids 11, 12 and 13 with only 11 and 13 worn give false.
        /// </summary>
        public List<THeroEquipAccessory> THeroEquipAccessorys;
        public int? QuestDeckNo_1;
        public int? QuestDeckNo_2;
        public int? QuestDeckNo_3;
        public bool? IsArenaDeck;
        public override string ToString() {
            var  _sb = new System.Text.StringBuilder();
            _sb.Append("class THero {\n");
            _sb.Append("  Id: ").Append(Id).Append("\n");
            _sb.Append("  MHeroId: ").Append(MHeroId).Append("\n");
            _sb.Append("  Level: ").Append(Level).Append("\n");
            _sb.Append("  LimitBreakCount: ").Append(LimitBreakCount).Append("\n");
            _sb.Append("  Fame: ").Append(Fame).Append("\n");
            _sb.Append("  BaseVitality: ").Append(BaseVitality).Append("\n");
            _sb.Append("  BaseIntelligence: ").Append(BaseIntelligence).Append("\n");
            _sb.Append("  BaseAtk: ").Append(BaseAtk).Append("\n");
            _sb.Append("  BaseDef: ").Append(BaseDef).Append("\n");
            _sb.Append("  BaseMAtk: ").Append(BaseMAtk).Append("\n");
            _sb.Append("  BaseMDef: ").Append(BaseMDef).Append("\n");
            _sb.Append("  IsFavorite: ").Append(IsFavorite).Append("\n");
            _sb.Append("  THeroEquipWeapons: ").Append(THeroEquipWeapons).Append("\n");
            _sb.Append("  THeroEquipAccessorys: ").Append(THeroEquipAccessorys).Append("\n");
            _sb.Append("  QuestDeckNo_1: ").Append(QuestDeckNo_1).Append("\n");
            _sb.Append("  QuestDeckNo_2: ").Append(QuestDeckNo_2).Append("\n");
            _sb.Append("  QuestDeckNo_3: ").Append(QuestDeckNo_3).Append("\n");
            _sb.Append("  IsArenaDeck: ").Append(IsArenaDeck).Append("\n");
            _sb.Append("  isEquipAcceSetEffect: ").Append(isEquipAcceSetEffect).Append("\n");
            _sb.Append("}\n");
            return _sb.ToString();
        }
    }
}
