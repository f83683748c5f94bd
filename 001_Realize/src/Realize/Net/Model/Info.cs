/*
 * Groups mission lists with their achieved records and prints both. Each List goes through List's
 * default ToString, which gives the generic type name rather than the elements.
 */
using System;using System.Collections.Generic;
namespace Realize.Net.Model {
    public class Info : BaseModel {
        public List<TMission> Missions;
        public List<TMissionAchieved> MissionsIsAchieved;
        public override string ToString() {
            var  _sb = new System.Text.StringBuilder();
            _sb.Append("class Info {\n");
            _sb.Append("  Missions: ").Append(Missions).Append("\n");
            _sb.Append("  MissionsIsAchieved: ").Append(MissionsIsAchieved).Append("\n");
            _sb.Append("}\n");
            return _sb.ToString();
        }
    }
}
