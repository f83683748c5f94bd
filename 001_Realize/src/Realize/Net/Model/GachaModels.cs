// Request and response models of GachaApi.
using System;using System.Collections.Generic;
namespace Realize.Net.Model {
    /// <summary>
    /// Has no fields, so ToString prints only the header line and the closing brace.
    /// </summary>
    public class GachaDiscountInfoRequest : RequestModel {
        public override string ToString() {
            var  _sb = new System.Text.StringBuilder();
            _sb.Append("class GachaDiscountInfoRequest {\n");
            _sb.Append("}\n");
            return _sb.ToString();
        }
    }
    /// <summary>
    /// Has the same fieldless shape as the request before it.
    /// </summary>
    public class GachaDiscountInfoResponse : ResponseModel {
        public override string ToString() {
            var  _sb = new System.Text.StringBuilder();
            _sb.Append("class GachaDiscountInfoResponse {\n");
            _sb.Append("}\n");
            return _sb.ToString();
        }
    }
    /// <summary>
    /// Sends a single nullable MGachaId; null leaves the ToString line as "  MGachaId: " with
    /// nothing after it.
    /// </summary>
    public class GachaExecRequest : RequestModel {
        public int? MGachaId;
        public override string ToString() {
            var  _sb = new System.Text.StringBuilder();
            _sb.Append("class GachaExecRequest {\n");
            // An int? goes through Append(object), printing its digits when set, e.g. 3 gives "
            // MGachaId: 3".
            _sb.Append("  MGachaId: ").Append(MGachaId).Append("\n");
            _sb.Append("}\n");
            return _sb.ToString();
        }
    }
    /// <summary>
    /// Fieldless; ToString is "class GachaInfoRequest {\n}\n".
    /// </summary>
    public class GachaInfoRequest : RequestModel {
        public override string ToString() {
            var  _sb = new System.Text.StringBuilder();
            _sb.Append("class GachaInfoRequest {\n");
            _sb.Append("}\n");
            return _sb.ToString();
        }
    }
    public class GachaInfoResponse : ResponseModel {
        /// <summary>
        /// Printed through List.ToString, so the output shows the list type name and never the
        /// gacha states inside.
        /// </summary>
        public List<TUserGachaState> TUserGachaStates;
        public List<TUserGachaBoxState> TUserGachaBoxStates;
        /// <summary>
        /// Nullable, so an absent quantity shows as an empty value after its label instead of 0.
        /// </summary>
        public int? PaidManaJewelQuantity;
        public override string ToString() {
            var  _sb = new System.Text.StringBuilder();
            _sb.Append("class GachaInfoResponse {\n");
            _sb.Append("  TUserGachaStates: ").Append(TUserGachaStates).Append("\n");
            _sb.Append("  TUserGachaBoxStates: ").Append(TUserGachaBoxStates).Append("\n");
            _sb.Append("  PaidManaJewelQuantity: ").Append(PaidManaJewelQuantity).Append("\n");
            _sb.Append("}\n");
            return _sb.ToString();
        }
    }
    /// <summary>
    /// Has no fields; the output carries the class name only.
    /// </summary>
    public class GachaPercentageListRequest : RequestModel {
        public override string ToString() {
            var  _sb = new System.Text.StringBuilder();
            _sb.Append("class GachaPercentageListRequest {\n");
            _sb.Append("}\n");
            return _sb.ToString();
        }
    }
    /// <summary>
    /// Fieldless response, paired by name with the request above.
    /// </summary>
    public class GachaPercentageListResponse : ResponseModel {
        public override string ToString() {
            var  _sb = new System.Text.StringBuilder();
            _sb.Append("class GachaPercentageListResponse {\n");
            _sb.Append("}\n");
            return _sb.ToString();
        }
    }
    /// <summary>
    /// Has the same single MGachaId field as GachaExecRequest but is a separate type, with its own
    /// header in ToString.
    /// </summary>
    public class GachaTutorialFixingRequest : RequestModel {
        public int? MGachaId;
        public override string ToString() {
            var  _sb = new System.Text.StringBuilder();
            _sb.Append("class GachaTutorialFixingRequest {\n");
            _sb.Append("  MGachaId: ").Append(MGachaId).Append("\n");
            _sb.Append("}\n");
            return _sb.ToString();
        }
    }
}
