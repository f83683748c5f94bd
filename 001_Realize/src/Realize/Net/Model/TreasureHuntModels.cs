// Request and response models of TreasureHuntApi.
using System;using System.Collections.Generic;
namespace Realize.Net.Model {
    /// <summary>
    /// Like every model in this file, ToString writes the class name and then one indented "Name:
    /// value" line per declared field. A null nullable field appends nothing, so a null TeamNo
    /// prints as "  TeamNo: " with an empty value.
    /// </summary>
    public class TreasureHuntExecImmediateReturnRequest : RequestModel {
        public int? TeamNo;
        public override string ToString() {
            var  _sb = new System.Text.StringBuilder();
            _sb.Append("class TreasureHuntExecImmediateReturnRequest {\n");
            _sb.Append("  TeamNo: ").Append(TeamNo).Append("\n");
            _sb.Append("}\n");
            return _sb.ToString();
        }
    }
    public class TreasureHuntExecImmediateReturnResponse : ResponseModel {
        /// <summary>
        /// Nullable, so null and 0 stay distinct; ToString prints null as an empty value.
        /// </summary>
        public int? NowManaJewel;
        public override string ToString() {
            var  _sb = new System.Text.StringBuilder();
            _sb.Append("class TreasureHuntExecImmediateReturnResponse {\n");
            _sb.Append("  NowManaJewel: ").Append(NowManaJewel).Append("\n");
            _sb.Append("}\n");
            return _sb.ToString();
        }
    }
    /// <summary>
    /// Declares no fields here, so ToString yields just the header and the closing brace, as do the
    /// other field-less models in this file.
    /// </summary>
    public class TreasureHuntExecRetireRequest : RequestModel {
        public override string ToString() {
            var  _sb = new System.Text.StringBuilder();
            _sb.Append("class TreasureHuntExecRetireRequest {\n");
            _sb.Append("}\n");
            return _sb.ToString();
        }
    }
    public class TreasureHuntExecRetireResponse : ResponseModel {
        public override string ToString() {
            var  _sb = new System.Text.StringBuilder();
            _sb.Append("class TreasureHuntExecRetireResponse {\n");
            _sb.Append("}\n");
            return _sb.ToString();
        }
    }
    /// <summary>
    /// Same TeamNo-only shape as TreasureHuntExecImmediateReturnRequest, but its response below
    /// carries no NowManaJewel.
    /// </summary>
    public class TreasureHuntExecReturnRequest : RequestModel {
        public int? TeamNo;
        public override string ToString() {
            var  _sb = new System.Text.StringBuilder();
            _sb.Append("class TreasureHuntExecReturnRequest {\n");
            _sb.Append("  TeamNo: ").Append(TeamNo).Append("\n");
            _sb.Append("}\n");
            return _sb.ToString();
        }
    }
    public class TreasureHuntExecReturnResponse : ResponseModel {
        public override string ToString() {
            var  _sb = new System.Text.StringBuilder();
            _sb.Append("class TreasureHuntExecReturnResponse {\n");
            _sb.Append("}\n");
            return _sb.ToString();
        }
    }
    public class TreasureHuntExecStartRequest : RequestModel {
        public int? MTreasureHuntAreaSpotId;
        public int? TeamNo;
        public string PublicId;
        /// <summary>
        /// Fields print in declaration order: MTreasureHuntAreaSpotId, TeamNo, then PublicId. A
        /// null PublicId appends nothing after its label.
        /// </summary>
        public override string ToString() {
            var  _sb = new System.Text.StringBuilder();
            _sb.Append("class TreasureHuntExecStartRequest {\n");
            _sb.Append("  MTreasureHuntAreaSpotId: ").Append(MTreasureHuntAreaSpotId).Append("\n");
            _sb.Append("  TeamNo: ").Append(TeamNo).Append("\n");
            _sb.Append("  PublicId: ").Append(PublicId).Append("\n");
            _sb.Append("}\n");
            return _sb.ToString();
        }
    }
    public class TreasureHuntExecStartResponse : ResponseModel {
        public override string ToString() {
            var  _sb = new System.Text.StringBuilder();
            _sb.Append("class TreasureHuntExecStartResponse {\n");
            _sb.Append("}\n");
            return _sb.ToString();
        }
    }
    /// <summary>
    /// A request with no fields; the response below carries five lists.
    /// </summary>
    public class TreasureHuntInfoRequest : RequestModel {
        public override string ToString() {
            var  _sb = new System.Text.StringBuilder();
            _sb.Append("class TreasureHuntInfoRequest {\n");
            _sb.Append("}\n");
            return _sb.ToString();
        }
    }
    public class TreasureHuntInfoResponse : ResponseModel {
        public List<TTreasureHuntTeam> TTreasureHuntTeams;
        public List<TTreasureHuntLogGroup> TTreasureHuntLogGroups;
        public List<TTreasureHuntClearState> TTreasureHuntClearStates;
        /// <summary>
        /// Elements are int?, so the list may hold null entries as well as ids.
        /// </summary>
        public List<int?> ClearMQuestIds;
        public List<TPublicInfo> TPublicInfos;
        public override string ToString() {
            var  _sb = new System.Text.StringBuilder();
            _sb.Append("class TreasureHuntInfoResponse {\n");
            // Appending a List uses List's own ToString, which gives the generic type name rather
            // than the elements. These lines therefore show only whether each list is null (empty
            // value) or set.
            _sb.Append("  TTreasureHuntTeams: ").Append(TTreasureHuntTeams).Append("\n");
            _sb.Append("  TTreasureHuntLogGroups: ").Append(TTreasureHuntLogGroups).Append("\n");
            _sb.Append("  TTreasureHuntClearStates: ").Append(TTreasureHuntClearStates).Append("\n");
            _sb.Append("  ClearMQuestIds: ").Append(ClearMQuestIds).Append("\n");
            _sb.Append("  TPublicInfos: ").Append(TPublicInfos).Append("\n");
            _sb.Append("}\n");
            return _sb.ToString();
        }
    }
    public class TreasureHuntTeamOrganizationRequest : RequestModel {
        public int? TeamNo;
        /// <summary>
        /// Elements are int?; like the lists above, ToString prints this list as its type name, not
        /// the ids.
        /// </summary>
        public List<int?> THeroIds;
        public override string ToString() {
            var  _sb = new System.Text.StringBuilder();
            _sb.Append("class TreasureHuntTeamOrganizationRequest {\n");
            _sb.Append("  TeamNo: ").Append(TeamNo).Append("\n");
            _sb.Append("  THeroIds: ").Append(THeroIds).Append("\n");
            _sb.Append("}\n");
            return _sb.ToString();
        }
    }
    public class TreasureHuntTeamOrganizationResponse : ResponseModel {
        public TTreasureHuntTeam TTreasureHuntTeam;
        public override string ToString() {
            var  _sb = new System.Text.StringBuilder();
            _sb.Append("class TreasureHuntTeamOrganizationResponse {\n");
            // Appending the object runs TTreasureHuntTeam's own ToString; a null team prints an
            // empty value.
            _sb.Append("  TTreasureHuntTeam: ").Append(TTreasureHuntTeam).Append("\n");
            _sb.Append("}\n");
            return _sb.ToString();
        }
    }
}
