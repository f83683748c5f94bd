// Request and response models of VersionApi.
using System;using System.Collections.Generic;
namespace Realize.Net.Model {
    /// <summary>
    /// Adds no fields here, so ToString yields only the "class VersionIndexResponse {" line and a
    /// closing brace.
    /// </summary>
    public class VersionIndexResponse : ResponseModel {
        public override string ToString() {
            var  _sb = new System.Text.StringBuilder();
            _sb.Append("class VersionIndexResponse {\n");
            _sb.Append("}\n");
            return _sb.ToString();
        }
    }
}
