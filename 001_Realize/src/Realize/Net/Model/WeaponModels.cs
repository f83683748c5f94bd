// Request and response models of WeaponApi.
using System;using System.Collections.Generic;
namespace Realize.Net.Model {
    /// <summary>
    /// Declares no fields here; ToString prints just its header and closing brace, as does every
    /// model in this file except WeaponFavoriteRequest.
    /// </summary>
    public class WeaponEnhancementInGameMoneyRequest : RequestModel {
        public override string ToString() {
            var  _sb = new System.Text.StringBuilder();
            _sb.Append("class WeaponEnhancementInGameMoneyRequest {\n");
            _sb.Append("}\n");
            return _sb.ToString();
        }
    }
    public class WeaponEnhancementInGameMoneyResponse : ResponseModel {
        public override string ToString() {
            var  _sb = new System.Text.StringBuilder();
            _sb.Append("class WeaponEnhancementInGameMoneyResponse {\n");
            _sb.Append("}\n");
            return _sb.ToString();
        }
    }
    public class WeaponEnhancementMaterialWeaponsAndItemsRequest : RequestModel {
        public override string ToString() {
            var  _sb = new System.Text.StringBuilder();
            _sb.Append("class WeaponEnhancementMaterialWeaponsAndItemsRequest {\n");
            _sb.Append("}\n");
            return _sb.ToString();
        }
    }
    public class WeaponEnhancementMaterialWeaponsAndItemsResponse : ResponseModel {
        public override string ToString() {
            var  _sb = new System.Text.StringBuilder();
            _sb.Append("class WeaponEnhancementMaterialWeaponsAndItemsResponse {\n");
            _sb.Append("}\n");
            return _sb.ToString();
        }
    }
    /// <summary>
    /// The only model in this file with a field, and the only request here without a response
    /// model.
    /// </summary>
    public class WeaponFavoriteRequest : RequestModel {
        /// <summary>
        /// Elements are int?, so entries may be null; ToString prints the list as its generic type
        /// name, not the ids.
        /// </summary>
        public List<int?> TWeaponIds;
        public override string ToString() {
            var  _sb = new System.Text.StringBuilder();
            _sb.Append("class WeaponFavoriteRequest {\n");
            _sb.Append("  TWeaponIds: ").Append(TWeaponIds).Append("\n");
            _sb.Append("}\n");
            return _sb.ToString();
        }
    }
    public class WeaponLimitBreakMaterialItemsRequest : RequestModel {
        public override string ToString() {
            var  _sb = new System.Text.StringBuilder();
            _sb.Append("class WeaponLimitBreakMaterialItemsRequest {\n");
            _sb.Append("}\n");
            return _sb.ToString();
        }
    }
    public class WeaponLimitBreakMaterialItemsResponse : ResponseModel {
        public override string ToString() {
            var  _sb = new System.Text.StringBuilder();
            _sb.Append("class WeaponLimitBreakMaterialItemsResponse {\n");
            _sb.Append("}\n");
            return _sb.ToString();
        }
    }
    public class WeaponSaleRequest : RequestModel {
        public override string ToString() {
            var  _sb = new System.Text.StringBuilder();
            _sb.Append("class WeaponSaleRequest {\n");
            _sb.Append("}\n");
            return _sb.ToString();
        }
    }
    public class WeaponSaleResponse : ResponseModel {
        public override string ToString() {
            var  _sb = new System.Text.StringBuilder();
            _sb.Append("class WeaponSaleResponse {\n");
            _sb.Append("}\n");
            return _sb.ToString();
        }
    }
    /// <summary>
    /// Like the other pairs here, this request and response share a name prefix and differ only in
    /// their base class and ToString header.
    /// </summary>
    public class WeaponSkillInheritanceRequest : RequestModel {
        public override string ToString() {
            var  _sb = new System.Text.StringBuilder();
            _sb.Append("class WeaponSkillInheritanceRequest {\n");
            _sb.Append("}\n");
            return _sb.ToString();
        }
    }
    public class WeaponSkillInheritanceResponse : ResponseModel {
        public override string ToString() {
            var  _sb = new System.Text.StringBuilder();
            _sb.Append("class WeaponSkillInheritanceResponse {\n");
            _sb.Append("}\n");
            return _sb.ToString();
        }
    }
}
