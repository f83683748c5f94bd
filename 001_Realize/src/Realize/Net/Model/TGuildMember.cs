/*
 * Links a player's public info to a guild through TGuildId, together with a position type, a join
 * date and the member's investments. ToString nests TPublicInfo's own text and prints the
 * investment list only by its type name.
 */
using System;using System.Collections.Generic;
namespace Realize.Net.Model {
    public class TGuildMember : BaseModel {
        public int? TGuildId;
        public int? GuildPositionType;
        public DateTime? JoinDate;
        public TPublicInfo TPublicInfo;
        public List<TGuildMemberInvestment> TGuildMemberInvestments;
        public override string ToString() {
            var  _sb = new System.Text.StringBuilder();
            _sb.Append("class TGuildMember {\n");
            _sb.Append("  TGuildId: ").Append(TGuildId).Append("\n");
            _sb.Append("  GuildPositionType: ").Append(GuildPositionType).Append("\n");
            _sb.Append("  JoinDate: ").Append(JoinDate).Append("\n");
            _sb.Append("  TPublicInfo: ").Append(TPublicInfo).Append("\n");
            _sb.Append("  TGuildMemberInvestments: ").Append(TGuildMemberInvestments).Append("\n");
            _sb.Append("}\n");
            return _sb.ToString();
        }
    }
}
