/*
 * Records one investment made by a guild member: which stack item and how much of it. The quantity
 * is a long, so amounts beyond the int range still fit.
 */
using System;using System.Collections.Generic;
namespace Realize.Net.Model {
    public class TGuildMemberInvestment : BaseModel {
        public int? InvestmentMStakItemId;
        public long? InvestmentQuantity;
        public override string ToString() {
            var  _sb = new System.Text.StringBuilder();
            _sb.Append("class TGuildMemberInvestment {\n");
            _sb.Append("  InvestmentMStakItemId: ").Append(InvestmentMStakItemId).Append("\n");
            _sb.Append("  InvestmentQuantity: ").Append(InvestmentQuantity).Append("\n");
            _sb.Append("}\n");
            return _sb.ToString();
        }
    }
}
