/*
 * Request body naming one hero id and a list of board positions. It is the multi-position form of
 * ManaBoardOpenRequest's single X and Y pair.
 */
using System;
using System.Text;
using System.Collections.Generic;


namespace Realize.Net.Model
{
    public class ManaBoardMultipleOpenRequest : RequestModel
    {
        
        public int? THeroId;

        /// <summary>
        /// ToString prints only this list's type name, not the X and Y of each ManaBoardPosition.
        /// </summary>
        public List<ManaBoardPosition> OpenManaBoardPositions;


        /// <summary>
        /// Get the string presentation of the object
        /// </summary>
        /// <returns>String presentation of the object</returns>
        public override string ToString()
        {
            StringBuilder sb = new StringBuilder();
            sb.Append("class ManaBoardMultipleOpenRequest {\n");
            sb.Append("  THeroId: ").Append(THeroId).Append("\n");
            sb.Append("  OpenManaBoardPositions: ").Append(OpenManaBoardPositions).Append("\n");
            sb.Append("}\n");
            return sb.ToString();
        }

    }
}
