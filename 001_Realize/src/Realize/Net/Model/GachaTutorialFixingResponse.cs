/*
 * Carries one DistributeResult; ToString prints it after the Reward label, or nothing after the
 * label when it is null.
 */
using System;using System.Collections.Generic;
namespace Realize.Net.Model {
    public class GachaTutorialFixingResponse : ResponseModel {
        public DistributeResult Reward;
        public override string ToString() {
            var  _sb = new System.Text.StringBuilder();
            _sb.Append("class GachaTutorialFixingResponse {\n");
            _sb.Append("  Reward: ").Append(Reward).Append("\n");
            _sb.Append("}\n");
            return _sb.ToString();
        }
    }
}
