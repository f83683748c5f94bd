/*
 * Tracks one quest's clear state: the master quest id and three bonus flags. Each is nullable, so
 * a flag may be true, false or absent, and ToString prints null as an empty value.
 */
using System;using System.Collections.Generic;
namespace Realize.Net.Model {
    public class TQuestClearState : BaseModel {
        public int? MQuestId;
        public bool? IsClearBonus_1;
        public bool? IsClearBonus_2;
        public bool? IsClearBonus_3;
        public override string ToString() {
            var  _sb = new System.Text.StringBuilder();
            _sb.Append("class TQuestClearState {\n");
            _sb.Append("  MQuestId: ").Append(MQuestId).Append("\n");
            _sb.Append("  IsClearBonus_1: ").Append(IsClearBonus_1).Append("\n");
            _sb.Append("  IsClearBonus_2: ").Append(IsClearBonus_2).Append("\n");
            _sb.Append("  IsClearBonus_3: ").Append(IsClearBonus_3).Append("\n");
            _sb.Append("}\n");
            return _sb.ToString();
        }
    }
}
