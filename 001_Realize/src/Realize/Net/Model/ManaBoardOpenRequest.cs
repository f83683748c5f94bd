/*
 * Request body naming one hero id and a single board coordinate, given as nullable X and Y.
 */
using System;
using System.Text;


namespace Realize.Net.Model
{
    public class ManaBoardOpenRequest : RequestModel
    {
        
        public int? THeroId;

        /// <summary>
        /// X and Y are independent nullables, so one may be set while the other is null. ToString
        /// then shows an empty value after that label.
        /// </summary>
        public int? X;

        public int? Y;


        /// <summary>
        /// Get the string presentation of the object
        /// </summary>
        /// <returns>String presentation of the object</returns>
        public override string ToString()
        {
            StringBuilder sb = new StringBuilder();
            sb.Append("class ManaBoardOpenRequest {\n");
            sb.Append("  THeroId: ").Append(THeroId).Append("\n");
            sb.Append("  X: ").Append(X).Append("\n");
            sb.Append("  Y: ").Append(Y).Append("\n");
            sb.Append("}\n");
            return sb.ToString();
        }

    }
}
