/*
 * Places one owned hero in a treasure hunt team by its THeroId. ToString prints that id, blank
 * when null.
 */
using System;using System.Collections.Generic;
namespace Realize.Net.Model {
    public class TTreasureHuntTeamHero : BaseModel {
        public int? THeroId;
        public override string ToString() {
            var  _sb = new System.Text.StringBuilder();
            _sb.Append("class TTreasureHuntTeamHero {\n");
            _sb.Append("  THeroId: ").Append(THeroId).Append("\n");
            _sb.Append("}\n");
            return _sb.ToString();
        }
    }
}
