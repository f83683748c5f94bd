/*
 * An empty model over BaseModel whose ToString emits just a header naming the class and a final
 * brace line.
 */
using System;using System.Collections.Generic;
namespace Realize.Net.Model {
    public class TArenaRandomMatchingEntry : BaseModel {
        public override string ToString() {
            var  _sb = new System.Text.StringBuilder();
            _sb.Append("class TArenaRandomMatchingEntry {\n");
            _sb.Append("}\n");
            return _sb.ToString();
        }
    }
}
