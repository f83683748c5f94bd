/*
 * Pairs a gacha master id with a box reward id for the user. Both are nullable, and ToString
 * prints each on its own line.
 */
using System;using System.Collections.Generic;
namespace Realize.Net.Model {
    public class TUserGachaBoxState : BaseModel {
        public int? MGachaId;
        public int? MGachaBoxRewardId;
        public override string ToString() {
            var  _sb = new System.Text.StringBuilder();
            _sb.Append("class TUserGachaBoxState {\n");
            _sb.Append("  MGachaId: ").Append(MGachaId).Append("\n");
            _sb.Append("  MGachaBoxRewardId: ").Append(MGachaBoxRewardId).Append("\n");
            _sb.Append("}\n");
            return _sb.ToString();
        }
    }
}
