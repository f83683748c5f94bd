// Request and response models of GuildApi.
using System;using System.Collections.Generic;
namespace Realize.Net.Model {
    /// <summary>
    /// Carries no fields of its own, so ToString returns exactly "class GuildInfoByIdRequest
    /// {\n}\n", the same text on every call.
    /// </summary>
    public class GuildInfoByIdRequest : RequestModel {
        /// <summary>
        /// The header names the class as a string literal; renaming the class without editing this
        /// text leaves the old name in the output.
        /// </summary>
        public override string ToString() {
            var  _sb = new System.Text.StringBuilder();
            _sb.Append("class GuildInfoByIdRequest {\n");
            _sb.Append("}\n");
            return _sb.ToString();
        }
    }
    /// <summary>
    /// Fieldless like its request; within these classes a request and its response share no member,
    /// only a common name stem.
    /// </summary>
    public class GuildInfoByIdResponse : ResponseModel {
        public override string ToString() {
            var  _sb = new System.Text.StringBuilder();
            _sb.Append("class GuildInfoByIdResponse {\n");
            _sb.Append("}\n");
            return _sb.ToString();
        }
    }
    /// <summary>
    /// Holds no fields, so ToString gives the header line and the closing brace alone.
    /// </summary>
    public class GuildArrangementFacilityRequest : RequestModel {
        public override string ToString() {
            var  _sb = new System.Text.StringBuilder();
            _sb.Append("class GuildArrangementFacilityRequest {\n");
            _sb.Append("}\n");
            return _sb.ToString();
        }
    }
    /// <summary>
    /// Same empty shape; each ToString builds a fresh StringBuilder, so calls share no buffer.
    /// </summary>
    public class GuildArrangementFacilityResponse : ResponseModel {
        public override string ToString() {
            var  _sb = new System.Text.StringBuilder();
            _sb.Append("class GuildArrangementFacilityResponse {\n");
            _sb.Append("}\n");
            return _sb.ToString();
        }
    }
    /// <summary>
    /// Carries the values for a new guild: Name and Comment as strings and a three-state
    /// IsManualApproval, where null is distinct from false.
    /// </summary>
    public class GuildCreateRequest : RequestModel {
        public string Name;
        public string Comment;
        /// <summary>
        /// A bool? goes through Append(object), printing True or False when set and nothing when
        /// null.
        /// </summary>
        public bool? IsManualApproval;
        /// <summary>
        /// Example: Name "A", Comment null and IsManualApproval true yield "class
        /// GuildCreateRequest {\n  Name: A\n  Comment: \n  IsManualApproval: True\n}\n".
        /// </summary>
        public override string ToString() {
            var  _sb = new System.Text.StringBuilder();
            _sb.Append("class GuildCreateRequest {\n");
            _sb.Append("  Name: ").Append(Name).Append("\n");
            _sb.Append("  Comment: ").Append(Comment).Append("\n");
            _sb.Append("  IsManualApproval: ").Append(IsManualApproval).Append("\n");
            _sb.Append("}\n");
            return _sb.ToString();
        }
    }
    /// <summary>
    /// Has no fields; the response text names only the class.
    /// </summary>
    public class GuildCreateResponse : ResponseModel {
        public override string ToString() {
            var  _sb = new System.Text.StringBuilder();
            _sb.Append("class GuildCreateResponse {\n");
            _sb.Append("}\n");
            return _sb.ToString();
        }
    }
    /// <summary>
    /// Fieldless request; ToString prints its header and brace only.
    /// </summary>
    public class GuildDissolutionRequest : RequestModel {
        public override string ToString() {
            var  _sb = new System.Text.StringBuilder();
            _sb.Append("class GuildDissolutionRequest {\n");
            _sb.Append("}\n");
            return _sb.ToString();
        }
    }
    /// <summary>
    /// Gives the same fixed two-line output under its own class name.
    /// </summary>
    public class GuildDissolutionResponse : ResponseModel {
        public override string ToString() {
            var  _sb = new System.Text.StringBuilder();
            _sb.Append("class GuildDissolutionResponse {\n");
            _sb.Append("}\n");
            return _sb.ToString();
        }
    }
    /// <summary>
    /// Names the member by a string PublicId, not by an int id like the TGuildId of the join
    /// requests.
    /// </summary>
    public class GuildExpelRequest : RequestModel {
        public string PublicId;
        public override string ToString() {
            var  _sb = new System.Text.StringBuilder();
            _sb.Append("class GuildExpelRequest {\n");
            // A null PublicId leaves the value after "  PublicId: " empty; an empty string looks
            // the same in this output.
            _sb.Append("  PublicId: ").Append(PublicId).Append("\n");
            _sb.Append("}\n");
            return _sb.ToString();
        }
    }
    /// <summary>
    /// Returns a TGuildMembers list, which ToString cannot show member by member.
    /// </summary>
    public class GuildExpelResponse : ResponseModel {
        public List<TGuildMember> TGuildMembers;
        public override string ToString() {
            var  _sb = new System.Text.StringBuilder();
            _sb.Append("class GuildExpelResponse {\n");
            // List.ToString gives the type name, a List`1[...] text with the element type's full
            // name, or nothing when the list is null.
            _sb.Append("  TGuildMembers: ").Append(TGuildMembers).Append("\n");
            _sb.Append("}\n");
            return _sb.ToString();
        }
    }
    /// <summary>
    /// There are no fields to print, so the output is two lines.
    /// </summary>
    public class GuildFacilityInfoRequest : RequestModel {
        public override string ToString() {
            var  _sb = new System.Text.StringBuilder();
            _sb.Append("class GuildFacilityInfoRequest {\n");
            _sb.Append("}\n");
            return _sb.ToString();
        }
    }
    /// <summary>
    /// Has an empty shape mirroring the request above.
    /// </summary>
    public class GuildFacilityInfoResponse : ResponseModel {
        public override string ToString() {
            var  _sb = new System.Text.StringBuilder();
            _sb.Append("class GuildFacilityInfoResponse {\n");
            _sb.Append("}\n");
            return _sb.ToString();
        }
    }
    /// <summary>
    /// Fieldless; its ToString text is "class GuildFacilityLvUpRequest {\n}\n".
    /// </summary>
    public class GuildFacilityLvUpRequest : RequestModel {
        public override string ToString() {
            var  _sb = new System.Text.StringBuilder();
            _sb.Append("class GuildFacilityLvUpRequest {\n");
            _sb.Append("}\n");
            return _sb.ToString();
        }
    }
    /// <summary>
    /// Fieldless response; its output differs from the request's only in the class name.
    /// </summary>
    public class GuildFacilityLvUpResponse : ResponseModel {
        public override string ToString() {
            var  _sb = new System.Text.StringBuilder();
            _sb.Append("class GuildFacilityLvUpResponse {\n");
            _sb.Append("}\n");
            return _sb.ToString();
        }
    }
    /// <summary>
    /// Carries nothing; the output is just the header and the brace.
    /// </summary>
    public class GuildInfoRequest : RequestModel {
        public override string ToString() {
            var  _sb = new System.Text.StringBuilder();
            _sb.Append("class GuildInfoRequest {\n");
            _sb.Append("}\n");
            return _sb.ToString();
        }
    }
    /// <summary>
    /// Returns one TGuild rather than a list, so ToString shows that object's own ToString text.
    /// </summary>
    public class GuildInfoResponse : ResponseModel {
        public TGuild TGuild;
        public override string ToString() {
            var  _sb = new System.Text.StringBuilder();
            _sb.Append("class GuildInfoResponse {\n");
            // Append(object) calls TGuild's ToString; a null TGuild prints as nothing after the
            // label.
            _sb.Append("  TGuild: ").Append(TGuild).Append("\n");
            _sb.Append("}\n");
            return _sb.ToString();
        }
    }
    /// <summary>
    /// Has no fields of its own, so ToString is fixed text.
    /// </summary>
    public class GuildInfoUpdateRequest : RequestModel {
        public override string ToString() {
            var  _sb = new System.Text.StringBuilder();
            _sb.Append("class GuildInfoUpdateRequest {\n");
            _sb.Append("}\n");
            return _sb.ToString();
        }
    }
    /// <summary>
    /// Gives the same fixed two-line output as the update request, under this name.
    /// </summary>
    public class GuildInfoUpdateResponse : ResponseModel {
        public override string ToString() {
            var  _sb = new System.Text.StringBuilder();
            _sb.Append("class GuildInfoUpdateResponse {\n");
            _sb.Append("}\n");
            return _sb.ToString();
        }
    }
    /// <summary>
    /// Fieldless request; ToString prints only its header and brace.
    /// </summary>
    public class GuildInvestmentRequest : RequestModel {
        public override string ToString() {
            var  _sb = new System.Text.StringBuilder();
            _sb.Append("class GuildInvestmentRequest {\n");
            _sb.Append("}\n");
            return _sb.ToString();
        }
    }
    /// <summary>
    /// Fieldless; the output ends with "}\n", so outputs joined back to back keep each brace on its
    /// own line.
    /// </summary>
    public class GuildInvestmentResponse : ResponseModel {
        public override string ToString() {
            var  _sb = new System.Text.StringBuilder();
            _sb.Append("class GuildInvestmentResponse {\n");
            _sb.Append("}\n");
            return _sb.ToString();
        }
    }
    /// <summary>
    /// Separate from GuildInvestmentInfo, which holds a list; this request has no fields.
    /// </summary>
    public class GuildInvestmentInfoRequest : RequestModel {
        public override string ToString() {
            var  _sb = new System.Text.StringBuilder();
            _sb.Append("class GuildInvestmentInfoRequest {\n");
            _sb.Append("}\n");
            return _sb.ToString();
        }
    }
    /// <summary>
    /// Has no fields either, and its ToString includes no GuildInvestmentInfo.
    /// </summary>
    public class GuildInvestmentInfoResponse : ResponseModel {
        public override string ToString() {
            var  _sb = new System.Text.StringBuilder();
            _sb.Append("class GuildInvestmentInfoResponse {\n");
            _sb.Append("}\n");
            return _sb.ToString();
        }
    }
    /// <summary>
    /// Fieldless; its output is "class GuildInviteRequest {\n}\n".
    /// </summary>
    public class GuildInviteRequest : RequestModel {
        public override string ToString() {
            var  _sb = new System.Text.StringBuilder();
            _sb.Append("class GuildInviteRequest {\n");
            _sb.Append("}\n");
            return _sb.ToString();
        }
    }
    /// <summary>
    /// Fieldless response, printed as two lines.
    /// </summary>
    public class GuildInviteResponse : ResponseModel {
        public override string ToString() {
            var  _sb = new System.Text.StringBuilder();
            _sb.Append("class GuildInviteResponse {\n");
            _sb.Append("}\n");
            return _sb.ToString();
        }
    }
    /// <summary>
    /// Has no fields; ToString yields the header line with this long class name, then a closing
    /// brace.
    /// </summary>
    public class GuildInviteAndJoinInfoGuildRequest : RequestModel {
        public override string ToString() {
            var  _sb = new System.Text.StringBuilder();
            _sb.Append("class GuildInviteAndJoinInfoGuildRequest {\n");
            _sb.Append("}\n");
            return _sb.ToString();
        }
    }
    /// <summary>
    /// Same empty shape; its output carries the class name only.
    /// </summary>
    public class GuildInviteAndJoinInfoGuildResponse : ResponseModel {
        public override string ToString() {
            var  _sb = new System.Text.StringBuilder();
            _sb.Append("class GuildInviteAndJoinInfoGuildResponse {\n");
            _sb.Append("}\n");
            return _sb.ToString();
        }
    }
    /// <summary>
    /// Matches the guild-side info request by name only; neither holds fields.
    /// </summary>
    public class GuildInviteAndJoinInfoPlayerRequest : RequestModel {
        public override string ToString() {
            var  _sb = new System.Text.StringBuilder();
            _sb.Append("class GuildInviteAndJoinInfoPlayerRequest {\n");
            _sb.Append("}\n");
            return _sb.ToString();
        }
    }
    /// <summary>
    /// Fieldless; ToString builds the same two lines on each call.
    /// </summary>
    public class GuildInviteAndJoinInfoPlayerResponse : ResponseModel {
        public override string ToString() {
            var  _sb = new System.Text.StringBuilder();
            _sb.Append("class GuildInviteAndJoinInfoPlayerResponse {\n");
            _sb.Append("}\n");
            return _sb.ToString();
        }
    }
    /// <summary>
    /// Has no fields, so the output is fixed.
    /// </summary>
    public class GuildInviteApprovalRequest : RequestModel {
        public override string ToString() {
            var  _sb = new System.Text.StringBuilder();
            _sb.Append("class GuildInviteApprovalRequest {\n");
            _sb.Append("}\n");
            return _sb.ToString();
        }
    }
    /// <summary>
    /// Fieldless response with a two-line ToString under its own name.
    /// </summary>
    public class GuildInviteApprovalResponse : ResponseModel {
        public override string ToString() {
            var  _sb = new System.Text.StringBuilder();
            _sb.Append("class GuildInviteApprovalResponse {\n");
            _sb.Append("}\n");
            return _sb.ToString();
        }
    }
    /// <summary>
    /// Fieldless request; ToString prints the header and the brace.
    /// </summary>
    public class GuildInviteRefuseRequest : RequestModel {
        public override string ToString() {
            var  _sb = new System.Text.StringBuilder();
            _sb.Append("class GuildInviteRefuseRequest {\n");
            _sb.Append("}\n");
            return _sb.ToString();
        }
    }
    /// <summary>
    /// Has no fields, so its output is fixed.
    /// </summary>
    public class GuildInviteRefuseResponse : ResponseModel {
        public override string ToString() {
            var  _sb = new System.Text.StringBuilder();
            _sb.Append("class GuildInviteRefuseResponse {\n");
            _sb.Append("}\n");
            return _sb.ToString();
        }
    }
    /// <summary>
    /// The All variant differs from GuildInviteRefuseRequest only in its class name here; both are
    /// fieldless.
    /// </summary>
    public class GuildInviteRefuseAllRequest : RequestModel {
        public override string ToString() {
            var  _sb = new System.Text.StringBuilder();
            _sb.Append("class GuildInviteRefuseAllRequest {\n");
            _sb.Append("}\n");
            return _sb.ToString();
        }
    }
    /// <summary>
    /// Fieldless; its ToString output is constant.
    /// </summary>
    public class GuildInviteRefuseAllResponse : ResponseModel {
        public override string ToString() {
            var  _sb = new System.Text.StringBuilder();
            _sb.Append("class GuildInviteRefuseAllResponse {\n");
            _sb.Append("}\n");
            return _sb.ToString();
        }
    }
    /// <summary>
    /// Has no fields; it prints the header and the brace.
    /// </summary>
    public class GuildInviteRemoveRequest : RequestModel {
        public override string ToString() {
            var  _sb = new System.Text.StringBuilder();
            _sb.Append("class GuildInviteRemoveRequest {\n");
            _sb.Append("}\n");
            return _sb.ToString();
        }
    }
    /// <summary>
    /// Fieldless response with constant output.
    /// </summary>
    public class GuildInviteRemoveResponse : ResponseModel {
        public override string ToString() {
            var  _sb = new System.Text.StringBuilder();
            _sb.Append("class GuildInviteRemoveResponse {\n");
            _sb.Append("}\n");
            return _sb.ToString();
        }
    }
    /// <summary>
    /// Like the single remove request, this carries no fields; only the printed name differs.
    /// </summary>
    public class GuildInviteRemoveAllRequest : RequestModel {
        public override string ToString() {
            var  _sb = new System.Text.StringBuilder();
            _sb.Append("class GuildInviteRemoveAllRequest {\n");
            _sb.Append("}\n");
            return _sb.ToString();
        }
    }
    /// <summary>
    /// Gives a constant two-line output.
    /// </summary>
    public class GuildInviteRemoveAllResponse : ResponseModel {
        public override string ToString() {
            var  _sb = new System.Text.StringBuilder();
            _sb.Append("class GuildInviteRemoveAllResponse {\n");
            _sb.Append("}\n");
            return _sb.ToString();
        }
    }
    /// <summary>
    /// Carries a nullable TGuildId and a Comment string, both printed on labelled lines.
    /// </summary>
    public class GuildJoinAddRequest : RequestModel {
        public int? TGuildId;
        public string Comment;
        public override string ToString() {
            var  _sb = new System.Text.StringBuilder();
            _sb.Append("class GuildJoinAddRequest {\n");
            // A null TGuildId prints as "  TGuildId: " with nothing after it, the same as the
            // Comment line when Comment is null.
            _sb.Append("  TGuildId: ").Append(TGuildId).Append("\n");
            _sb.Append("  Comment: ").Append(Comment).Append("\n");
            _sb.Append("}\n");
            return _sb.ToString();
        }
    }
    /// <summary>
    /// Fieldless response with fixed output.
    /// </summary>
    public class GuildJoinAddResponse : ResponseModel {
        public override string ToString() {
            var  _sb = new System.Text.StringBuilder();
            _sb.Append("class GuildJoinAddResponse {\n");
            _sb.Append("}\n");
            return _sb.ToString();
        }
    }
    /// <summary>
    /// Has no fields; ToString gives the header and the brace only.
    /// </summary>
    public class GuildJoinApprovalRequest : RequestModel {
        public override string ToString() {
            var  _sb = new System.Text.StringBuilder();
            _sb.Append("class GuildJoinApprovalRequest {\n");
            _sb.Append("}\n");
            return _sb.ToString();
        }
    }
    /// <summary>
    /// Fieldless response under its own name.
    /// </summary>
    public class GuildJoinApprovalResponse : ResponseModel {
        public override string ToString() {
            var  _sb = new System.Text.StringBuilder();
            _sb.Append("class GuildJoinApprovalResponse {\n");
            _sb.Append("}\n");
            return _sb.ToString();
        }
    }
    /// <summary>
    /// Fieldless, with constant output.
    /// </summary>
    public class GuildJoinRefuseRequest : RequestModel {
        public override string ToString() {
            var  _sb = new System.Text.StringBuilder();
            _sb.Append("class GuildJoinRefuseRequest {\n");
            _sb.Append("}\n");
            return _sb.ToString();
        }
    }
    /// <summary>
    /// Has no fields to print.
    /// </summary>
    public class GuildJoinRefuseResponse : ResponseModel {
        public override string ToString() {
            var  _sb = new System.Text.StringBuilder();
            _sb.Append("class GuildJoinRefuseResponse {\n");
            _sb.Append("}\n");
            return _sb.ToString();
        }
    }
    /// <summary>
    /// Fieldless; it differs from GuildJoinRefuseRequest only by name.
    /// </summary>
    public class GuildJoinRefuseAllRequest : RequestModel {
        public override string ToString() {
            var  _sb = new System.Text.StringBuilder();
            _sb.Append("class GuildJoinRefuseAllRequest {\n");
            _sb.Append("}\n");
            return _sb.ToString();
        }
    }
    /// <summary>
    /// Gives a constant two-line output.
    /// </summary>
    public class GuildJoinRefuseAllResponse : ResponseModel {
        public override string ToString() {
            var  _sb = new System.Text.StringBuilder();
            _sb.Append("class GuildJoinRefuseAllResponse {\n");
            _sb.Append("}\n");
            return _sb.ToString();
        }
    }
    /// <summary>
    /// Shares TGuildId with GuildJoinAddRequest but has no Comment.
    /// </summary>
    public class GuildJoinRemoveRequest : RequestModel {
        public int? TGuildId;
        public override string ToString() {
            var  _sb = new System.Text.StringBuilder();
            _sb.Append("class GuildJoinRemoveRequest {\n");
            // Example: TGuildId 42 prints "  TGuildId: 42", and null prints the label alone.
            _sb.Append("  TGuildId: ").Append(TGuildId).Append("\n");
            _sb.Append("}\n");
            return _sb.ToString();
        }
    }
    /// <summary>
    /// Fieldless response with fixed output.
    /// </summary>
    public class GuildJoinRemoveResponse : ResponseModel {
        public override string ToString() {
            var  _sb = new System.Text.StringBuilder();
            _sb.Append("class GuildJoinRemoveResponse {\n");
            _sb.Append("}\n");
            return _sb.ToString();
        }
    }
    /// <summary>
    /// Unlike the single remove request, this has no TGuildId; the type has no fields.
    /// </summary>
    public class GuildJoinRemoveAllRequest : RequestModel {
        public override string ToString() {
            var  _sb = new System.Text.StringBuilder();
            _sb.Append("class GuildJoinRemoveAllRequest {\n");
            _sb.Append("}\n");
            return _sb.ToString();
        }
    }
    /// <summary>
    /// Gives a fixed two-line output.
    /// </summary>
    public class GuildJoinRemoveAllResponse : ResponseModel {
        public override string ToString() {
            var  _sb = new System.Text.StringBuilder();
            _sb.Append("class GuildJoinRemoveAllResponse {\n");
            _sb.Append("}\n");
            return _sb.ToString();
        }
    }
    /// <summary>
    /// Carries a string PublicId, the same field shape as GuildExpelRequest, so null and empty
    /// print alike.
    /// </summary>
    public class GuildMasterChangeRequest : RequestModel {
        public string PublicId;
        public override string ToString() {
            var  _sb = new System.Text.StringBuilder();
            _sb.Append("class GuildMasterChangeRequest {\n");
            _sb.Append("  PublicId: ").Append(PublicId).Append("\n");
            _sb.Append("}\n");
            return _sb.ToString();
        }
    }
    /// <summary>
    /// Fieldless response with a fixed two-line output.
    /// </summary>
    public class GuildMasterChangeResponse : ResponseModel {
        public override string ToString() {
            var  _sb = new System.Text.StringBuilder();
            _sb.Append("class GuildMasterChangeResponse {\n");
            _sb.Append("}\n");
            return _sb.ToString();
        }
    }
    /// <summary>
    /// Has no fields; it prints the header and the brace.
    /// </summary>
    public class GuildPurchaseFacilityRequest : RequestModel {
        public override string ToString() {
            var  _sb = new System.Text.StringBuilder();
            _sb.Append("class GuildPurchaseFacilityRequest {\n");
            _sb.Append("}\n");
            return _sb.ToString();
        }
    }
    /// <summary>
    /// Fieldless response with constant output.
    /// </summary>
    public class GuildPurchaseFacilityResponse : ResponseModel {
        public override string ToString() {
            var  _sb = new System.Text.StringBuilder();
            _sb.Append("class GuildPurchaseFacilityResponse {\n");
            _sb.Append("}\n");
            return _sb.ToString();
        }
    }
    /// <summary>
    /// Fieldless; ToString is "class GuildQuitRequest {\n}\n".
    /// </summary>
    public class GuildQuitRequest : RequestModel {
        public override string ToString() {
            var  _sb = new System.Text.StringBuilder();
            _sb.Append("class GuildQuitRequest {\n");
            _sb.Append("}\n");
            return _sb.ToString();
        }
    }
    /// <summary>
    /// Has no fields, so its output is constant.
    /// </summary>
    public class GuildQuitResponse : ResponseModel {
        public override string ToString() {
            var  _sb = new System.Text.StringBuilder();
            _sb.Append("class GuildQuitResponse {\n");
            _sb.Append("}\n");
            return _sb.ToString();
        }
    }
    /// <summary>
    /// Fieldless; its Player counterpart below is fieldless too.
    /// </summary>
    public class GuildRecruitmentUpdateGuildRequest : RequestModel {
        public override string ToString() {
            var  _sb = new System.Text.StringBuilder();
            _sb.Append("class GuildRecruitmentUpdateGuildRequest {\n");
            _sb.Append("}\n");
            return _sb.ToString();
        }
    }
    /// <summary>
    /// Gives a fixed output under this name.
    /// </summary>
    public class GuildRecruitmentUpdateGuildResponse : ResponseModel {
        public override string ToString() {
            var  _sb = new System.Text.StringBuilder();
            _sb.Append("class GuildRecruitmentUpdateGuildResponse {\n");
            _sb.Append("}\n");
            return _sb.ToString();
        }
    }
    /// <summary>
    /// Has no fields, so only the header and brace print.
    /// </summary>
    public class GuildRecruitmentUpdatePlayerRequest : RequestModel {
        public override string ToString() {
            var  _sb = new System.Text.StringBuilder();
            _sb.Append("class GuildRecruitmentUpdatePlayerRequest {\n");
            _sb.Append("}\n");
            return _sb.ToString();
        }
    }
    /// <summary>
    /// Fieldless response with constant output.
    /// </summary>
    public class GuildRecruitmentUpdatePlayerResponse : ResponseModel {
        public override string ToString() {
            var  _sb = new System.Text.StringBuilder();
            _sb.Append("class GuildRecruitmentUpdatePlayerResponse {\n");
            _sb.Append("}\n");
            return _sb.ToString();
        }
    }
    /// <summary>
    /// Has no fields; it prints the header and the brace.
    /// </summary>
    public class GuildRemovalFacilityRequest : RequestModel {
        public override string ToString() {
            var  _sb = new System.Text.StringBuilder();
            _sb.Append("class GuildRemovalFacilityRequest {\n");
            _sb.Append("}\n");
            return _sb.ToString();
        }
    }
    /// <summary>
    /// Fieldless response with fixed output.
    /// </summary>
    public class GuildRemovalFacilityResponse : ResponseModel {
        public override string ToString() {
            var  _sb = new System.Text.StringBuilder();
            _sb.Append("class GuildRemovalFacilityResponse {\n");
            _sb.Append("}\n");
            return _sb.ToString();
        }
    }
    /// <summary>
    /// Carries only a Name string; null and empty print alike after the label.
    /// </summary>
    public class GuildSearchGuildRequest : RequestModel {
        public string Name;
        public override string ToString() {
            var  _sb = new System.Text.StringBuilder();
            _sb.Append("class GuildSearchGuildRequest {\n");
            _sb.Append("  Name: ").Append(Name).Append("\n");
            _sb.Append("}\n");
            return _sb.ToString();
        }
    }
    /// <summary>
    /// Returns a TGuild list; ToString shows its type name, not the guilds.
    /// </summary>
    public class GuildSearchGuildResponse : ResponseModel {
        public List<TGuild> TGuilds;
        public override string ToString() {
            var  _sb = new System.Text.StringBuilder();
            _sb.Append("class GuildSearchGuildResponse {\n");
            _sb.Append("  TGuilds: ").Append(TGuilds).Append("\n");
            _sb.Append("}\n");
            return _sb.ToString();
        }
    }
    /// <summary>
    /// Has the same single TGuilds field as GuildSearchGuildResponse yet is a separate type, so one
    /// cannot stand in for the other where a specific type is required.
    /// </summary>
    public class GuildSearchRecruitingGuildResponse : ResponseModel {
        public List<TGuild> TGuilds;
        public override string ToString() {
            var  _sb = new System.Text.StringBuilder();
            _sb.Append("class GuildSearchRecruitingGuildResponse {\n");
            _sb.Append("  TGuilds: ").Append(TGuilds).Append("\n");
            _sb.Append("}\n");
            return _sb.ToString();
        }
    }
    /// <summary>
    /// Unlike the guild search responses, this one has no list field; ToString prints the header
    /// and the brace.
    /// </summary>
    public class GuildSearchRecruitingUserResponse : ResponseModel {
        public override string ToString() {
            var  _sb = new System.Text.StringBuilder();
            _sb.Append("class GuildSearchRecruitingUserResponse {\n");
            _sb.Append("}\n");
            return _sb.ToString();
        }
    }
    /// <summary>
    /// Pairs a three-state IsSubMaster flag with a string PublicId; a null IsSubMaster is distinct
    /// from false.
    /// </summary>
    public class GuildUpdateSubMasterRequest : RequestModel {
        public bool? IsSubMaster;
        public string PublicId;
        public override string ToString() {
            var  _sb = new System.Text.StringBuilder();
            _sb.Append("class GuildUpdateSubMasterRequest {\n");
            // Prints True or False when set and nothing when null, e.g. false gives "
            // IsSubMaster: False".
            _sb.Append("  IsSubMaster: ").Append(IsSubMaster).Append("\n");
            _sb.Append("  PublicId: ").Append(PublicId).Append("\n");
            _sb.Append("}\n");
            return _sb.ToString();
        }
    }
    /// <summary>
    /// Returns the same TGuildMembers list shape as GuildExpelResponse.
    /// </summary>
    public class GuildUpdateSubMasterResponse : ResponseModel {
        public List<TGuildMember> TGuildMembers;
        public override string ToString() {
            var  _sb = new System.Text.StringBuilder();
            _sb.Append("class GuildUpdateSubMasterResponse {\n");
            // Shows the list's type name, or nothing when it is null.
            _sb.Append("  TGuildMembers: ").Append(TGuildMembers).Append("\n");
            _sb.Append("}\n");
            return _sb.ToString();
        }
    }
}
