/*
 * Holds one hunting entry of a team: the team id, the area spot, and ReturnTime as a DateTime.
 * ToString formats that time with the current culture and prints null values as blank.
 */
using System;using System.Collections.Generic;
namespace Realize.Net.Model {
    public class TTreasureHunting : BaseModel {
        public int? TTreasureHuntTeamId;
        public DateTime? ReturnTime;
        public int? MTreasureHuntAreaSpotId;
        public override string ToString() {
            var  _sb = new System.Text.StringBuilder();
            _sb.Append("class TTreasureHunting {\n");
            _sb.Append("  TTreasureHuntTeamId: ").Append(TTreasureHuntTeamId).Append("\n");
            _sb.Append("  ReturnTime: ").Append(ReturnTime).Append("\n");
            _sb.Append("  MTreasureHuntAreaSpotId: ").Append(MTreasureHuntAreaSpotId).Append("\n");
            _sb.Append("}\n");
            return _sb.ToString();
        }
    }
}
