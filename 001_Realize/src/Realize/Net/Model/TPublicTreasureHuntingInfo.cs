/*
 * Declares no fields; ToString returns the class name heading and a closing brace, two lines in
 * all.
 */
using System;using System.Collections.Generic;
namespace Realize.Net.Model {
    public class TPublicTreasureHuntingInfo : BaseModel {
        public override string ToString() {
            var  _sb = new System.Text.StringBuilder();
            _sb.Append("class TPublicTreasureHuntingInfo {\n");
            _sb.Append("}\n");
            return _sb.ToString();
        }
    }
}
