/*
 * Counts how many times one treasure hunt area has been cleared. ToString prints the area id and
 * the count, leaving either blank when it is null.
 */
using System;using System.Collections.Generic;
namespace Realize.Net.Model {
    public class TTreasureHuntClearState : BaseModel {
        public int? MTreasureHuntAreaId;
        public int? ClearCount;
        public override string ToString() {
            var  _sb = new System.Text.StringBuilder();
            _sb.Append("class TTreasureHuntClearState {\n");
            _sb.Append("  MTreasureHuntAreaId: ").Append(MTreasureHuntAreaId).Append("\n");
            _sb.Append("  ClearCount: ").Append(ClearCount).Append("\n");
            _sb.Append("}\n");
            return _sb.ToString();
        }
    }
}
