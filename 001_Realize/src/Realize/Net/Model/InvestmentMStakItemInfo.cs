/*
 * Pairs an item id with a quantity and prints both as labelled lines. Quantity is a nullable long,
 * so a null prints as an empty value rather than zero.
 */
using System;using System.Collections.Generic;
namespace Realize.Net.Model {
    public class InvestmentMStakItemInfo : BaseModel {
        public int? MStackItemId;
        public long? Quantity;
        public override string ToString() {
            var  _sb = new System.Text.StringBuilder();
            _sb.Append("class InvestmentMStakItemInfo {\n");
            _sb.Append("  MStackItemId: ").Append(MStackItemId).Append("\n");
            _sb.Append("  Quantity: ").Append(Quantity).Append("\n");
            _sb.Append("}\n");
            return _sb.ToString();
        }
    }
}
