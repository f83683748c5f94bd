// Request and response models of GvEApi.
using System;using System.Collections.Generic;
namespace Realize.Net.Model {
    /// <summary>
    /// Declares no fields, so its ToString always returns two lines: the class header with an
    /// opening brace, then the closing brace.
    /// </summary>
    public class GvEClearLogsResponse : ResponseModel {
        public override string ToString() {
            var  _sb = new System.Text.StringBuilder();
            // The name is written as a literal, so a renamed or derived class would still print
            // GvEClearLogsResponse.
            _sb.Append("class GvEClearLogsResponse {\n");
            _sb.Append("}\n");
            return _sb.ToString();
        }
    }
    /// <summary>
    /// Gate request and response are both empty; only their types and printed names differ.
    /// </summary>
    public class GvEGateRequest : RequestModel {
        public override string ToString() {
            var  _sb = new System.Text.StringBuilder();
            _sb.Append("class GvEGateRequest {\n");
            _sb.Append("}\n");
            return _sb.ToString();
        }
    }
    public class GvEGateResponse : ResponseModel {
        public override string ToString() {
            var  _sb = new System.Text.StringBuilder();
            _sb.Append("class GvEGateResponse {\n");
            _sb.Append("}\n");
            return _sb.ToString();
        }
    }
    /// <summary>
    /// Party request adds nothing to RequestModel, and its ToString does not call base.ToString, so
    /// base members never appear in its text.
    /// </summary>
    public class GvEPartyRequest : RequestModel {
        public override string ToString() {
            var  _sb = new System.Text.StringBuilder();
            _sb.Append("class GvEPartyRequest {\n");
            _sb.Append("}\n");
            return _sb.ToString();
        }
    }
    /// <summary>
    /// Random cancel and random entry each have an empty request type and an empty response type.
    /// </summary>
    public class GvERandomCancelRequest : RequestModel {
        public override string ToString() {
            var  _sb = new System.Text.StringBuilder();
            _sb.Append("class GvERandomCancelRequest {\n");
            _sb.Append("}\n");
            return _sb.ToString();
        }
    }
    public class GvERandomCancelResponse : ResponseModel {
        public override string ToString() {
            var  _sb = new System.Text.StringBuilder();
            _sb.Append("class GvERandomCancelResponse {\n");
            _sb.Append("}\n");
            return _sb.ToString();
        }
    }
    public class GvERandomEntryRequest : RequestModel {
        public override string ToString() {
            var  _sb = new System.Text.StringBuilder();
            _sb.Append("class GvERandomEntryRequest {\n");
            _sb.Append("}\n");
            // A new StringBuilder is made on each call, so results are independent and the
            // returned string is the same on every call.
            return _sb.ToString();
        }
    }
    public class GvERandomEntryResponse : ResponseModel {
        public override string ToString() {
            var  _sb = new System.Text.StringBuilder();
            _sb.Append("class GvERandomEntryResponse {\n");
            _sb.Append("}\n");
            return _sb.ToString();
        }
    }
}
