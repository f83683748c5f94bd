/*
 * A plain data record of five nullable ids and one nullable flag, with no logic beyond a ToString
 * dump. Each field that is never set stays null rather than defaulting to zero or false.
 */
using System;
using System.Text;


namespace Realize.Net.Model
{
    public class MManaBoardHeroSetting : BaseModel
    {
        
        public int? Id;

        public int? MHeroId;

        public int? MManaBoardLayoutId;

        /// <summary>
        /// Nullable, so this flag has three states: true, false, or null when it is not supplied.
        /// </summary>
        public bool? IsStartPosition;

        public int? MManaBoardCostGroupId;

        public int? MManaBoardEffectGroupId;


        /// <summary>
        /// Get the string presentation of the object
        /// </summary>
        /// <returns>String presentation of the object</returns>
        public override string ToString()
        {
            StringBuilder sb = new StringBuilder();
            sb.Append("class MManaBoardHeroSetting {\n");
            // Each nullable field resolves to Append(object), so a null value prints nothing after
            // its label; when Id is unset, the line reads just "  Id: ".
            sb.Append("  Id: ").Append(Id).Append("\n");
            sb.Append("  MHeroId: ").Append(MHeroId).Append("\n");
            sb.Append("  MManaBoardLayoutId: ").Append(MManaBoardLayoutId).Append("\n");
            sb.Append("  IsStartPosition: ").Append(IsStartPosition).Append("\n");
            sb.Append("  MManaBoardCostGroupId: ").Append(MManaBoardCostGroupId).Append("\n");
            sb.Append("  MManaBoardEffectGroupId: ").Append(MManaBoardEffectGroupId).Append("\n");
            sb.Append("}\n");
            return sb.ToString();
        }

    }
}
