/*
 * An empty model deriving from BaseModel; ToString returns the class name heading and a closing
 * brace, two lines in all.
 */
using System;using System.Collections.Generic;
namespace Realize.Net.Model {
    public class MInAppProductAddItemGroup : BaseModel {
        public override string ToString() {
            var  _sb = new System.Text.StringBuilder();
            _sb.Append("class MInAppProductAddItemGroup {\n");
            _sb.Append("}\n");
            return _sb.ToString();
        }
    }
}
