/*
 * Records how many times the user has run one gacha, as ExecCount keyed by MGachaId. ToString
 * prints both fields.
 */
using System;using System.Collections.Generic;
namespace Realize.Net.Model {
    public class TUserGachaState : BaseModel {
        public int? MGachaId;
        public int? ExecCount;
        public override string ToString() {
            var  _sb = new System.Text.StringBuilder();
            _sb.Append("class TUserGachaState {\n");
            _sb.Append("  MGachaId: ").Append(MGachaId).Append("\n");
            _sb.Append("  ExecCount: ").Append(ExecCount).Append("\n");
            _sb.Append("}\n");
            return _sb.ToString();
        }
    }
}
