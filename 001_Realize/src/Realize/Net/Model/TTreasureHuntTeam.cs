/*
 * Holds a treasure hunt team: its id and number, the heroes in it and its treasure hunting
 * entries. Those entries carry TTreasureHuntTeamId, which matches Id here. ToString prints the two
 * lists only as their type names.
 */
using System;using System.Collections.Generic;
namespace Realize.Net.Model {
    public class TTreasureHuntTeam : BaseModel {
        public int? Id;
        public int? TeamNo;
        public List<TTreasureHuntTeamHero> TTreasureHuntTeamHeros;
        public List<TTreasureHunting> TTreasureHuntings;
        public override string ToString() {
            var  _sb = new System.Text.StringBuilder();
            _sb.Append("class TTreasureHuntTeam {\n");
            _sb.Append("  Id: ").Append(Id).Append("\n");
            _sb.Append("  TeamNo: ").Append(TeamNo).Append("\n");
            _sb.Append("  TTreasureHuntTeamHeros: ").Append(TTreasureHuntTeamHeros).Append("\n");
            _sb.Append("  TTreasureHuntings: ").Append(TTreasureHuntings).Append("\n");
            _sb.Append("}\n");
            return _sb.ToString();
        }
    }
}
