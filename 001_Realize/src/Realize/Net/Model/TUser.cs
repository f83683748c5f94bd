/*
 * Holds a user's name and creation date. ToString prints both, the date in the current culture's
 * format, and leaves a null value blank.
 */
using System;using System.Collections.Generic;
namespace Realize.Net.Model {
    public class TUser : BaseModel {
        public string Name;
        public DateTime? UserCreateDate;
        public override string ToString() {
            var  _sb = new System.Text.StringBuilder();
            _sb.Append("class TUser {\n");
            _sb.Append("  Name: ").Append(Name).Append("\n");
            _sb.Append("  UserCreateDate: ").Append(UserCreateDate).Append("\n");
            _sb.Append("}\n");
            return _sb.ToString();
        }
    }
}
