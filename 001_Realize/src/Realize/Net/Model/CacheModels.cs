// Request and response models of CacheApi.
using System;using System.Collections.Generic;
namespace Realize.Net.Model {
    /// <summary>
    /// Has no fields of its own, so ToString returns exactly "class KeysOnMemoryCacheResponse
    /// {\n}\n"; that name is a literal to edit by hand on a rename.
    /// </summary>
    public class KeysOnMemoryCacheResponse : ResponseModel {
        public override string ToString() {
            var  _sb = new System.Text.StringBuilder();
            _sb.Append("class KeysOnMemoryCacheResponse {\n");
            _sb.Append("}\n");
            return _sb.ToString();
        }
    }
}
