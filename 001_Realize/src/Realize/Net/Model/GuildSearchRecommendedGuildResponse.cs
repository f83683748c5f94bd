/*
 * Holds one recommended-guild search result and prints its four fields as labelled lines. A null
 * nullable field appends nothing, so it shows as an empty value after its label.
 */
using System;using System.Collections.Generic;
namespace Realize.Net.Model {
    public class GuildSearchRecommendedGuildResponse : ResponseModel {
        public TGuild TGuild;
        public int? GuildMasterMHeroId;
        public int? AverageLv;
        public Info Info;
        public override string ToString() {
            var  _sb = new System.Text.StringBuilder();
            _sb.Append("class GuildSearchRecommendedGuildResponse {\n");
            _sb.Append("  TGuild: ").Append(TGuild).Append("\n");
            _sb.Append("  GuildMasterMHeroId: ").Append(GuildMasterMHeroId).Append("\n");
            _sb.Append("  AverageLv: ").Append(AverageLv).Append("\n");
            // Info's own text already ends in a newline, so this extra newline leaves an empty
            // line after Info's closing brace.
            _sb.Append("  Info: ").Append(Info).Append("\n");
            _sb.Append("}\n");
            return _sb.ToString();
        }
    }
}
