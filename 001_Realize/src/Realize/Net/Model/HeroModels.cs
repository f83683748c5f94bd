// Request and response models of HeroApi.
using System;using System.Collections.Generic;
namespace Realize.Net.Model {
    /// <summary>
    /// Request type that declares no fields. Every model in this file has the same shape: a
    /// subclass whose ToString prints only its name between braces.
    /// </summary>
    public class HeroEpisodeExecRequest : RequestModel {
        public override string ToString() {
            var  _sb = new System.Text.StringBuilder();
            // The class name is a string literal, not read from the type, so renaming the class
            // leaves this text stale unless it is edited too.
            _sb.Append("class HeroEpisodeExecRequest {\n");
            _sb.Append("}\n");
            // The result is the header line followed by a line holding only the closing brace,
            // each ending in a newline.
            return _sb.ToString();
        }
    }
    public class HeroEpisodeExecResponse : ResponseModel {
        public override string ToString() {
            var  _sb = new System.Text.StringBuilder();
            _sb.Append("class HeroEpisodeExecResponse {\n");
            _sb.Append("}\n");
            return _sb.ToString();
        }
    }
    /// <summary>
    /// Adds no fields of its own to what ResponseModel declares, so its text holds only the class
    /// name.
    /// </summary>
    public class HeroEpisodeListResponse : ResponseModel {
        public override string ToString() {
            var  _sb = new System.Text.StringBuilder();
            _sb.Append("class HeroEpisodeListResponse {\n");
            _sb.Append("}\n");
            return _sb.ToString();
        }
    }
    /// <summary>
    /// Equipment request and response share this empty shape; their printed text differs only in
    /// the class name, so telling them apart relies on the type.
    /// </summary>
    public class HeroEquipmentRequest : RequestModel {
        public override string ToString() {
            var  _sb = new System.Text.StringBuilder();
            _sb.Append("class HeroEquipmentRequest {\n");
            _sb.Append("}\n");
            return _sb.ToString();
        }
    }
    public class HeroEquipmentResponse : ResponseModel {
        public override string ToString() {
            var  _sb = new System.Text.StringBuilder();
            _sb.Append("class HeroEquipmentResponse {\n");
            _sb.Append("}\n");
            return _sb.ToString();
        }
    }
    public class HeroFavoriteRequest : RequestModel {
        public override string ToString() {
            var  _sb = new System.Text.StringBuilder();
            _sb.Append("class HeroFavoriteRequest {\n");
            _sb.Append("}\n");
            return _sb.ToString();
        }
    }
    public class HeroFavoriteResponse : ResponseModel {
        public override string ToString() {
            var  _sb = new System.Text.StringBuilder();
            _sb.Append("class HeroFavoriteResponse {\n");
            _sb.Append("}\n");
            return _sb.ToString();
        }
    }
    /// <summary>
    /// The identical-hero and item limit-break requests are separate types even though both are
    /// empty, so code can tell the two apart by type alone.
    /// </summary>
    public class HeroLimitBreakIdenticalHeroRequest : RequestModel {
        public override string ToString() {
            var  _sb = new System.Text.StringBuilder();
            _sb.Append("class HeroLimitBreakIdenticalHeroRequest {\n");
            _sb.Append("}\n");
            return _sb.ToString();
        }
    }
    public class HeroLimitBreakIdenticalHeroResponse : ResponseModel {
        public override string ToString() {
            var  _sb = new System.Text.StringBuilder();
            // A subclass of this response would still print this literal name, because the text is
            // not taken from the runtime type.
            _sb.Append("class HeroLimitBreakIdenticalHeroResponse {\n");
            _sb.Append("}\n");
            return _sb.ToString();
        }
    }
    public class HeroLimitBreakItemRequest : RequestModel {
        public override string ToString() {
            var  _sb = new System.Text.StringBuilder();
            _sb.Append("class HeroLimitBreakItemRequest {\n");
            _sb.Append("}\n");
            return _sb.ToString();
        }
    }
    public class HeroLimitBreakItemResponse : ResponseModel {
        public override string ToString() {
            var  _sb = new System.Text.StringBuilder();
            _sb.Append("class HeroLimitBreakItemResponse {\n");
            _sb.Append("}\n");
            return _sb.ToString();
        }
    }
    /// <summary>
    /// Quest deck request is empty, like its response, and prints only its header and closing
    /// brace.
    /// </summary>
    public class HeroQuestDeckRequest : RequestModel {
        public override string ToString() {
            var  _sb = new System.Text.StringBuilder();
            _sb.Append("class HeroQuestDeckRequest {\n");
            _sb.Append("}\n");
            return _sb.ToString();
        }
    }
    public class HeroQuestDeckResponse : ResponseModel {
        public override string ToString() {
            var  _sb = new System.Text.StringBuilder();
            _sb.Append("class HeroQuestDeckResponse {\n");
            _sb.Append("}\n");
            return _sb.ToString();
        }
    }
    /// <summary>
    /// Like every other type here, it overrides ToString without calling base.ToString, so nothing
    /// from RequestModel appears in the output.
    /// </summary>
    public class HeroReincarnationRequest : RequestModel {
        public override string ToString() {
            var  _sb = new System.Text.StringBuilder();
            _sb.Append("class HeroReincarnationRequest {\n");
            _sb.Append("}\n");
            return _sb.ToString();
        }
    }
    /// <summary>
    /// Reincarnation response is empty; each ToString call builds its own StringBuilder, so
    /// separate calls share no state.
    /// </summary>
    public class HeroReincarnationResponse : ResponseModel {
        public override string ToString() {
            var  _sb = new System.Text.StringBuilder();
            _sb.Append("class HeroReincarnationResponse {\n");
            _sb.Append("}\n");
            return _sb.ToString();
        }
    }
}
