using System;
using System.Linq;
using System.Text;
using System.Collections.Generic;

namespace Realize.Net.Model
{ 
    /// <summary>
    /// The largest response here holds one Report, InGameMoney, a single Hero, RewardTicket and
    /// BattleInfo. It also has lists for inboxes, heroes, accessories, weapons, stack items, new
    /// item ids, fames and fame rewards.
    /// </summary>
    [Serializable]
    public class ArenaBattleResultResponse : ResponseModel
    {
        /// <summary>
        /// Gets or Sets Report
        /// </summary>
        public TArenaBattleReport Report;

        /// <summary>
        /// Gets or Sets InGameMoney
        /// </summary>
        public int? InGameMoney;

        /// <summary>
        /// Gets or Sets Inboxes
        /// </summary>
        public List<TInbox> Inboxes;

        /// <summary>
        /// Gets or Sets Heroes
        /// </summary>
        public List<THero> Heroes;

        /// <summary>
        /// Gets or Sets Accessories
        /// </summary>
        public List<TAccessory> Accessories;

        /// <summary>
        /// Gets or Sets Weapons
        /// </summary>
        public List<TWeapon> Weapons;

        /// <summary>
        /// Gets or Sets StackItems
        /// </summary>
        public List<TStackItem> StackItems;

        /// <summary>
        /// Gets or Sets Hero
        /// </summary>
        public THero Hero;

        /// <summary>
        /// Gets or Sets RewardTicket
        /// </summary>
        public TStackItem RewardTicket;

        /// <summary>
        /// Gets or Sets BattleInfo
        /// </summary>
        public BattleInfo BattleInfo;

        /// <summary>
        /// Gets or Sets NewItemIds
        /// </summary>
        public List<int?> NewItemIds;

        /// <summary>
        /// Gets or Sets THeroIdAndAfterFames
        /// </summary>
        public List<THeroIdAndAfterFame> THeroIdAndAfterFames;

        /// <summary>
        /// Gets or Sets FameRewards
        /// </summary>
        public List<DistributeResult> FameRewards;
        
        /// <summary>
        /// Returns the string presentation of the object
        /// </summary>
        /// <returns>String presentation of the object</returns>
        public override string ToString()
        {
            // Thirteen fields are written in declaration order, one per line. Keep the two in step
            // when adding a field.
            StringBuilder sb = new StringBuilder();
            sb.Append("class ArenaBattleResultResponse {\n");
            sb.Append("  Report: ").Append(Report).Append("\n");
            // InGameMoney is int? here, unlike the long? money fields in AccessorySaleResponse.
            sb.Append("  InGameMoney: ").Append(InGameMoney).Append("\n");
            // Each list field below prints only its type name, so the log shows which lists are
            // present, not their contents.
            sb.Append("  Inboxes: ").Append(Inboxes).Append("\n");
            sb.Append("  Heroes: ").Append(Heroes).Append("\n");
            sb.Append("  Accessories: ").Append(Accessories).Append("\n");
            sb.Append("  Weapons: ").Append(Weapons).Append("\n");
            sb.Append("  StackItems: ").Append(StackItems).Append("\n");
            // Hero and Heroes are different fields: one is a single THero and the other a list of
            // them.
            sb.Append("  Hero: ").Append(Hero).Append("\n");
            sb.Append("  RewardTicket: ").Append(RewardTicket).Append("\n");
            sb.Append("  BattleInfo: ").Append(BattleInfo).Append("\n");
            sb.Append("  NewItemIds: ").Append(NewItemIds).Append("\n");
            sb.Append("  THeroIdAndAfterFames: ").Append(THeroIdAndAfterFames).Append("\n");
            sb.Append("  FameRewards: ").Append(FameRewards).Append("\n");
            sb.Append("}\n");
            return sb.ToString();
        }
    }
}
