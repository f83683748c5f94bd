/*
 * Has no fields of its own; ToString emits the class name line followed by a closing brace line.
 */
using System;using System.Collections.Generic;
namespace Realize.Net.Model {
    public class TUserLoginStateEvent : BaseModel {
        public override string ToString() {
            var  _sb = new System.Text.StringBuilder();
            _sb.Append("class TUserLoginStateEvent {\n");
            _sb.Append("}\n");
            return _sb.ToString();
        }
    }
}
