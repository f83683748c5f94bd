/*
 * Request body of eight nullable flags, each naming one kind of configuration data, with a
 * ToString that lists every flag.
 */
using System;
using System.Text;


namespace Realize.Net.Model
{
    public class PhotonConfigsRequest : RequestModel
    {
        
        /// <summary>
        /// Each flag has three states. An unset flag stays null and ToString prints nothing after
        /// its label, while a set flag prints True or False.
        /// </summary>
        public bool? NeedHero;

        public bool? NeedMonster;

        public bool? NeedBattleCharacter;

        public bool? NeedBattleCharacterGrowthPosition;

        /// <summary>
        /// PhotonConfigsResponse has an NGWords list of MNGWord records, each an id and a word
        /// string.
        /// </summary>
        public bool? NeedNgWord;

        public bool? NeedGameParameters;

        public bool? NeedElements;

        public bool? NeedWeapons;


        /// <summary>
        /// Get the string presentation of the object
        /// </summary>
        /// <returns>String presentation of the object</returns>
        public override string ToString()
        {
            StringBuilder sb = new StringBuilder();
            sb.Append("class PhotonConfigsRequest {\n");
            sb.Append("  NeedHero: ").Append(NeedHero).Append("\n");
            sb.Append("  NeedMonster: ").Append(NeedMonster).Append("\n");
            sb.Append("  NeedBattleCharacter: ").Append(NeedBattleCharacter).Append("\n");
            sb.Append("  NeedBattleCharacterGrowthPosition: ").Append(NeedBattleCharacterGrowthPosition).Append("\n");
            sb.Append("  NeedNgWord: ").Append(NeedNgWord).Append("\n");
            sb.Append("  NeedGameParameters: ").Append(NeedGameParameters).Append("\n");
            sb.Append("  NeedElements: ").Append(NeedElements).Append("\n");
            sb.Append("  NeedWeapons: ").Append(NeedWeapons).Append("\n");
            sb.Append("}\n");
            return sb.ToString();
        }

    }
}
