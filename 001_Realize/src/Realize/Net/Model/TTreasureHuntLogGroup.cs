/*
 * Gives a log count for one treasure hunt team, keyed by that team's id. ToString prints both
 * values, leaving them blank when null.
 */
using System;using System.Collections.Generic;
namespace Realize.Net.Model {
    public class TTreasureHuntLogGroup : BaseModel {
        public int? TTreasureHuntTeamId;
        public int? LogCount;
        public override string ToString() {
            var  _sb = new System.Text.StringBuilder();
            _sb.Append("class TTreasureHuntLogGroup {\n");
            _sb.Append("  TTreasureHuntTeamId: ").Append(TTreasureHuntTeamId).Append("\n");
            _sb.Append("  LogCount: ").Append(LogCount).Append("\n");
            _sb.Append("}\n");
            return _sb.ToString();
        }
    }
}
