using System;
using System.Linq;
using System.Text;
using System.Collections.Generic;

namespace Realize.Net.Model
{ 
    /// <summary>
    /// Six master-data lists: BattleCharacters, GameParameters, Heroes, NGWords,
    /// ElementCorrelations and Weapons.
    /// </summary>
    [Serializable]
    public class ArenaMstDbResponse : ResponseModel
    {
        /// <summary>
        /// Gets or Sets BattleCharacters
        /// </summary>
        public List<MBattleCharacter> BattleCharacters;

        /// <summary>
        /// Gets or Sets GameParameters
        /// </summary>
        public List<MGameParameter> GameParameters;

        /// <summary>
        /// Gets or Sets Heroes
        /// </summary>
        public List<MHero> Heroes;

        /// <summary>
        /// Gets or Sets NGWords
        /// </summary>
        public List<MNGWord> NGWords;

        /// <summary>
        /// Gets or Sets ElementCorrelations
        /// </summary>
        public List<MElementCorrelation> ElementCorrelations;

        /// <summary>
        /// Gets or Sets Weapons
        /// </summary>
        public List<MWeapon> Weapons;
        
        /// <summary>
        /// Returns the string presentation of the object
        /// </summary>
        /// <returns>String presentation of the object</returns>
        public override string ToString()
        {
            StringBuilder sb = new StringBuilder();
            // None of the six lists' contents are printed. Each shows only its type name, or
            // nothing when null.
            sb.Append("class ArenaMstDbResponse {\n");
            sb.Append("  BattleCharacters: ").Append(BattleCharacters).Append("\n");
            sb.Append("  GameParameters: ").Append(GameParameters).Append("\n");
            // Heroes here is List<MHero>, not the List<THero> of ArenaBattleResultResponse.
            sb.Append("  Heroes: ").Append(Heroes).Append("\n");
            sb.Append("  NGWords: ").Append(NGWords).Append("\n");
            sb.Append("  ElementCorrelations: ").Append(ElementCorrelations).Append("\n");
            // Weapons is List<MWeapon>, whereas the battle result response's Weapons holds
            // TWeapon.
            sb.Append("  Weapons: ").Append(Weapons).Append("\n");
            sb.Append("}\n");
            return sb.ToString();
        }
    }
}
