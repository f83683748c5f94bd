/*
 * Response holding two nullable lists of TMission records, with a ToString that dumps both.
 */
using System;
using System.Text;
using System.Collections.Generic;


namespace Realize.Net.Model
{
    public class MissionActivesResponse : ResponseModel
    {
        
        public List<TMission> TMissions;

        /// <summary>
        /// This list is independent of TMissions; nothing in this class ties the two together.
        /// ToString shows only each list's type name.
        /// </summary>
        public List<TMission> ClosedTMissions;


        /// <summary>
        /// Get the string presentation of the object
        /// </summary>
        /// <returns>String presentation of the object</returns>
        public override string ToString()
        {
            StringBuilder sb = new StringBuilder();
            sb.Append("class MissionActivesResponse {\n");
            sb.Append("  TMissions: ").Append(TMissions).Append("\n");
            sb.Append("  ClosedTMissions: ").Append(ClosedTMissions).Append("\n");
            sb.Append("}\n");
            return sb.ToString();
        }

    }
}
