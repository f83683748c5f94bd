// Request and response models of FriendApi.
using System;using System.Collections.Generic;
namespace Realize.Net.Model {
    /// <summary>
    /// Carries no fields of its own, so its ToString is only the header line and a closing brace,
    /// each ending in a newline.
    /// </summary>
    public class FriendIndexRequest : RequestModel {
        /// <summary>
        /// The class name in the output is a string literal, so renaming the class without editing
        /// it leaves the old name in this text.
        /// </summary>
        public override string ToString() {
            var  _sb = new System.Text.StringBuilder();
            _sb.Append("class FriendIndexRequest {\n");
            _sb.Append("}\n");
            return _sb.ToString();
        }
    }
    /// <summary>
    /// Has the same empty shape as the request; the two share no member, so nothing here links them
    /// except the name.
    /// </summary>
    public class FriendIndexResponse : ResponseModel {
        public override string ToString() {
            var  _sb = new System.Text.StringBuilder();
            _sb.Append("class FriendIndexResponse {\n");
            _sb.Append("}\n");
            return _sb.ToString();
        }
    }
    /// <summary>
    /// Another fieldless request; its ToString output is exactly "class FriendMenuRequest {\n}\n".
    /// </summary>
    public class FriendMenuRequest : RequestModel {
        public override string ToString() {
            var  _sb = new System.Text.StringBuilder();
            _sb.Append("class FriendMenuRequest {\n");
            _sb.Append("}\n");
            return _sb.ToString();
        }
    }
    /// <summary>
    /// Returns the same two-line string on every call, since there is no state to print.
    /// </summary>
    public class FriendMenuResponse : ResponseModel {
        public override string ToString() {
            var  _sb = new System.Text.StringBuilder();
            _sb.Append("class FriendMenuResponse {\n");
            _sb.Append("}\n");
            return _sb.ToString();
        }
    }
    /// <summary>
    /// Fieldless like the others; its ToString output differs from its neighbours only in the class
    /// name.
    /// </summary>
    public class FriendProfileUpdateRequest : RequestModel {
        public override string ToString() {
            var  _sb = new System.Text.StringBuilder();
            _sb.Append("class FriendProfileUpdateRequest {\n");
            _sb.Append("}\n");
            return _sb.ToString();
        }
    }
    public class FriendProfileUpdateResponse : ResponseModel {
        public override string ToString() {
            var  _sb = new System.Text.StringBuilder();
            _sb.Append("class FriendProfileUpdateResponse {\n");
            _sb.Append("}\n");
            return _sb.ToString();
        }
    }
    /// <summary>
    /// ToString gives just "class FriendSearchRequest {\n}\n".
    /// </summary>
    public class FriendSearchRequest : RequestModel {
        public override string ToString() {
            var  _sb = new System.Text.StringBuilder();
            _sb.Append("class FriendSearchRequest {\n");
            _sb.Append("}\n");
            return _sb.ToString();
        }
    }
    /// <summary>
    /// Each call builds a new StringBuilder, so no buffer is shared between calls.
    /// </summary>
    public class FriendSearchResponse : ResponseModel {
        public override string ToString() {
            var  _sb = new System.Text.StringBuilder();
            _sb.Append("class FriendSearchResponse {\n");
            _sb.Append("}\n");
            return _sb.ToString();
        }
    }
    /// <summary>
    /// Fieldless as well; its output ends in a newline, so outputs joined back to back keep each
    /// closing brace on its own line.
    /// </summary>
    public class FriendSettingRequest : RequestModel {
        public override string ToString() {
            var  _sb = new System.Text.StringBuilder();
            _sb.Append("class FriendSettingRequest {\n");
            _sb.Append("}\n");
            return _sb.ToString();
        }
    }
    public class FriendSettingResponse : ResponseModel {
        public override string ToString() {
            var  _sb = new System.Text.StringBuilder();
            _sb.Append("class FriendSettingResponse {\n");
            _sb.Append("}\n");
            return _sb.ToString();
        }
    }
}
