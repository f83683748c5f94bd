/*
 * Response made of six nullable lists of configuration records, including MNGWord and MWeapon
 * entries, with a ToString dump.
 */
using System;
using System.Text;
using System.Collections.Generic;


namespace Realize.Net.Model
{
    public class PhotonConfigsResponse : ResponseModel
    {
        
        public List<MBattleCharacter> BattleCharacters;

        public List<MGameParameter> GameParameters;

        public List<MHero> Heroes;

        public List<MNGWord> NGWords;

        public List<MElementCorrelation> ElementCorrelations;

        /// <summary>
        /// Each MWeapon holds its own MWeaponGrowthPositions list, so this field nests two levels
        /// of lists.
        /// </summary>
        public List<MWeapon> Weapons;


        /// <summary>
        /// Get the string presentation of the object
        /// </summary>
        /// <returns>String presentation of the object</returns>
        public override string ToString()
        {
            StringBuilder sb = new StringBuilder();
            sb.Append("class PhotonConfigsResponse {\n");
            // Append on a List prints only its type name, so this dump never shows the records
            // inside any of the six lists.
            sb.Append("  BattleCharacters: ").Append(BattleCharacters).Append("\n");
            sb.Append("  GameParameters: ").Append(GameParameters).Append("\n");
            sb.Append("  Heroes: ").Append(Heroes).Append("\n");
            sb.Append("  NGWords: ").Append(NGWords).Append("\n");
            sb.Append("  ElementCorrelations: ").Append(ElementCorrelations).Append("\n");
            sb.Append("  Weapons: ").Append(Weapons).Append("\n");
            sb.Append("}\n");
            return sb.ToString();
        }

    }
}
