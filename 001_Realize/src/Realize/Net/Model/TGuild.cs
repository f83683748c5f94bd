/*
 * Holds a guild's profile and settings together with its member list and its pending join
 * requests. ToString prints each field on its own line: the creation date uses the current
 * culture's format, null values print as blank, and the two lists print only as their type names.
 */
using System;using System.Collections.Generic;
namespace Realize.Net.Model {
    public class TGuild : BaseModel {
        public int? Id;
        public string Name;
        public string Comment;
        public int? Level;
        public int? GuildStyleType;
        public DateTime? GuildCreateDate;
        public bool? IsManualApproval;
        /// <summary>
        /// Either list may be null. When printed, a list shows only its type name, never its
        /// entries.
        /// </summary>
        public List<TGuildMember> TGuildMembers;
        public List<TPlayerToGuildJoinRequest> TPlayerToGuildJoinRequests;
        public override string ToString() {
            var  _sb = new System.Text.StringBuilder();
            _sb.Append("class TGuild {\n");
            _sb.Append("  Id: ").Append(Id).Append("\n");
            _sb.Append("  Name: ").Append(Name).Append("\n");
            _sb.Append("  Comment: ").Append(Comment).Append("\n");
            _sb.Append("  Level: ").Append(Level).Append("\n");
            _sb.Append("  GuildStyleType: ").Append(GuildStyleType).Append("\n");
            _sb.Append("  GuildCreateDate: ").Append(GuildCreateDate).Append("\n");
            _sb.Append("  IsManualApproval: ").Append(IsManualApproval).Append("\n");
            _sb.Append("  TGuildMembers: ").Append(TGuildMembers).Append("\n");
            _sb.Append("  TPlayerToGuildJoinRequests: ").Append(TPlayerToGuildJoinRequests).Append("\n");
            _sb.Append("}\n");
            return _sb.ToString();
        }
    }
}
