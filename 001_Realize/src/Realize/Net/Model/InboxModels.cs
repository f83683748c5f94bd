// Request and response models of InboxApi.
using System;using System.Collections.Generic;
namespace Realize.Net.Model {
    /// <summary>
    /// Declares no fields and prints only its class name between braces. Its ToString does not call
    /// the base implementation, so RequestModel contributes nothing to the text.
    /// </summary>
    public class InboxHistoryRequest : RequestModel {
        public override string ToString() {
            var  _sb = new System.Text.StringBuilder();
            // Renaming the class also needs this literal updated, since the printed name is not
            // taken from the type.
            _sb.Append("class InboxHistoryRequest {\n");
            _sb.Append("}\n");
            return _sb.ToString();
        }
    }
    public class InboxHistoryResponse : ResponseModel {
        public override string ToString() {
            var  _sb = new System.Text.StringBuilder();
            _sb.Append("class InboxHistoryResponse {\n");
            _sb.Append("}\n");
            return _sb.ToString();
        }
    }
    /// <summary>
    /// List request and response are distinct empty types; only the type and the printed header
    /// tell them apart.
    /// </summary>
    public class InboxListRequest : RequestModel {
        public override string ToString() {
            var  _sb = new System.Text.StringBuilder();
            _sb.Append("class InboxListRequest {\n");
            _sb.Append("}\n");
            return _sb.ToString();
        }
    }
    public class InboxListResponse : ResponseModel {
        public override string ToString() {
            var  _sb = new System.Text.StringBuilder();
            _sb.Append("class InboxListResponse {\n");
            _sb.Append("}\n");
            return _sb.ToString();
        }
    }
    public class InboxReceiveRequest : RequestModel {
        public override string ToString() {
            var  _sb = new System.Text.StringBuilder();
            _sb.Append("class InboxReceiveRequest {\n");
            _sb.Append("}\n");
            return _sb.ToString();
        }
    }
    /// <summary>
    /// Receive response adds no fields to ResponseModel and prints just its name between braces.
    /// </summary>
    public class InboxReceiveResponse : ResponseModel {
        public override string ToString() {
            var  _sb = new System.Text.StringBuilder();
            _sb.Append("class InboxReceiveResponse {\n");
            _sb.Append("}\n");
            return _sb.ToString();
        }
    }
    /// <summary>
    /// Count request and response follow the same empty pattern. Each call builds a new
    /// StringBuilder, so output is not shared between calls.
    /// </summary>
    public class InboxUnReceiptedCountRequest : RequestModel {
        public override string ToString() {
            var  _sb = new System.Text.StringBuilder();
            _sb.Append("class InboxUnReceiptedCountRequest {\n");
            _sb.Append("}\n");
            return _sb.ToString();
        }
    }
    /// <summary>
    /// The text is always exactly two newline-terminated lines: the header with an opening brace,
    /// then the closing brace.
    /// </summary>
    public class InboxUnReceiptedCountResponse : ResponseModel {
        public override string ToString() {
            var  _sb = new System.Text.StringBuilder();
            _sb.Append("class InboxUnReceiptedCountResponse {\n");
            _sb.Append("}\n");
            return _sb.ToString();
        }
    }
}
