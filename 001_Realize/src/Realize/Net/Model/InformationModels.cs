// Request and response models of InformationApi.
using System;using System.Collections.Generic;
namespace Realize.Net.Model {
    /// <summary>
    /// Detail request has no fields of its own. Its ToString prints only the header and closing
    /// brace and skips base.ToString.
    /// </summary>
    public class InformationDetailRequest : RequestModel {
        public override string ToString() {
            var  _sb = new System.Text.StringBuilder();
            _sb.Append("class InformationDetailRequest {\n");
            _sb.Append("}\n");
            return _sb.ToString();
        }
    }
    public class InformationDetailResponse : ResponseModel {
        public override string ToString() {
            var  _sb = new System.Text.StringBuilder();
            _sb.Append("class InformationDetailResponse {\n");
            _sb.Append("}\n");
            return _sb.ToString();
        }
    }
    /// <summary>
    /// List request and response are separate types although both are empty, so the type alone
    /// distinguishes them.
    /// </summary>
    public class InformationListRequest : RequestModel {
        public override string ToString() {
            var  _sb = new System.Text.StringBuilder();
            _sb.Append("class InformationListRequest {\n");
            _sb.Append("}\n");
            return _sb.ToString();
        }
    }
    public class InformationListResponse : ResponseModel {
        public override string ToString() {
            var  _sb = new System.Text.StringBuilder();
            // The printed name comes from this literal, not the runtime type, so a subclass would
            // still print InformationListResponse.
            _sb.Append("class InformationListResponse {\n");
            _sb.Append("}\n");
            return _sb.ToString();
        }
    }
}
