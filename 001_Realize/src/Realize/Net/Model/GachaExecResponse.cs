/*
 * Holds a gacha execution result: a GachaReward list, a TStackItem and a nullable ManaJewel count,
 * with ToString printing each on a labelled line.
 */
using System;using System.Collections.Generic;
namespace Realize.Net.Model {
    public class GachaExecResponse : ResponseModel {
        public List<GachaReward> GachaRewards;
        public TStackItem AfterTStackItem;
        public int? ManaJewel;
        public override string ToString() {
            var  _sb = new System.Text.StringBuilder();
            _sb.Append("class GachaExecResponse {\n");
            // Append calls List.ToString, which prints the list's type name, not its rewards.
            _sb.Append("  GachaRewards: ").Append(GachaRewards).Append("\n");
            _sb.Append("  AfterTStackItem: ").Append(AfterTStackItem).Append("\n");
            _sb.Append("  ManaJewel: ").Append(ManaJewel).Append("\n");
            _sb.Append("}\n");
            return _sb.ToString();
        }
    }
}
