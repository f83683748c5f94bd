/*
 * Wraps a list of InvestmentMStakItemInfo; ToString prints the list's type name rather than its
 * entries, and an empty value when the list is null.
 */
using System;using System.Collections.Generic;
namespace Realize.Net.Model {
    public class GuildInvestmentInfo : BaseModel {
        public List<InvestmentMStakItemInfo> InvestmentMStakItemInfos;
        public override string ToString() {
            var  _sb = new System.Text.StringBuilder();
            _sb.Append("class GuildInvestmentInfo {\n");
            _sb.Append("  InvestmentMStakItemInfos: ").Append(InvestmentMStakItemInfos).Append("\n");
            _sb.Append("}\n");
            return _sb.ToString();
        }
    }
}
