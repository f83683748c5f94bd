using System;
using System.Linq;
using System.Text;

namespace Realize.Net.Model
{ 
    /// <summary>
    /// Four nullable Need flags, each of which can be true, false or unset.
    /// </summary>
    [Serializable]
    public class ArenaMstDbRequest : RequestModel
    {
        /// <summary>
        /// Gets or Sets NeedHero
        /// </summary>
        public bool? NeedHero;

        /// <summary>
        /// Gets or Sets NeedMonster
        /// </summary>
        public bool? NeedMonster;

        /// <summary>
        /// Gets or Sets NeedBattleCharacter
        /// </summary>
        public bool? NeedBattleCharacter;

        /// <summary>
        /// Gets or Sets NeedBattleCharacterGrowthPosition
        /// </summary>
        public bool? NeedBattleCharacterGrowthPosition;
        
        /// <summary>
        /// Returns the string presentation of the object
        /// </summary>
        /// <returns>String presentation of the object</returns>
        public override string ToString()
        {
            StringBuilder sb = new StringBuilder();
            sb.Append("class ArenaMstDbRequest {\n");
            // Each flag prints "True", "False" or nothing, so unset is told apart from false.
            sb.Append("  NeedHero: ").Append(NeedHero).Append("\n");
            sb.Append("  NeedMonster: ").Append(NeedMonster).Append("\n");
            sb.Append("  NeedBattleCharacter: ").Append(NeedBattleCharacter).Append("\n");
            sb.Append("  NeedBattleCharacterGrowthPosition: ").Append(NeedBattleCharacterGrowthPosition).Append("\n");
            // Flag lines follow declaration order, so add a new flag in both places.
            sb.Append("}\n");
            return sb.ToString();
        }
    }
}
