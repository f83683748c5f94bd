using System;using System.Collections.Generic;
namespace Realize.Net.Model {
    public class TTreasureHuntLogGroup : BaseModel {
        public override string ToString() {
            var  _sb = new System.Text.StringBuilder();
            _sb.Append("class TTreasureHuntLogGroup {\n");
            _sb.Append("}\n");
            return _sb.ToString();
        }
    }
}
