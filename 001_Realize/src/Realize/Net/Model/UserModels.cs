// Request and response models of UserApi.
using System;using System.Collections.Generic;
namespace Realize.Net.Model {
    /// <summary>
    /// Declares no fields here; ToString prints just the header and the closing brace, as does
    /// every other field-less model in this file.
    /// </summary>
    public class UserApRecoveryRequest : RequestModel {
        public override string ToString() {
            var  _sb = new System.Text.StringBuilder();
            _sb.Append("class UserApRecoveryRequest {\n");
            _sb.Append("}\n");
            return _sb.ToString();
        }
    }
    public class UserApRecoveryResponse : ResponseModel {
        public override string ToString() {
            var  _sb = new System.Text.StringBuilder();
            _sb.Append("class UserApRecoveryResponse {\n");
            _sb.Append("}\n");
            return _sb.ToString();
        }
    }
    public class UserChangeUserCommentRequest : RequestModel {
        /// <summary>
        /// Printed raw: a Comment containing line breaks spreads over several lines of the ToString
        /// output and breaks the one-field-per-line layout.
        /// </summary>
        public string Comment;
        public override string ToString() {
            var  _sb = new System.Text.StringBuilder();
            _sb.Append("class UserChangeUserCommentRequest {\n");
            _sb.Append("  Comment: ").Append(Comment).Append("\n");
            _sb.Append("}\n");
            return _sb.ToString();
        }
    }
    public class UserChangeUserCommentResponse : ResponseModel {
        public override string ToString() {
            var  _sb = new System.Text.StringBuilder();
            _sb.Append("class UserChangeUserCommentResponse {\n");
            _sb.Append("}\n");
            return _sb.ToString();
        }
    }
    /// <summary>
    /// Name alone; the combined request further down sends it together with Comment.
    /// </summary>
    public class UserChangeUserNameRequest : RequestModel {
        public string Name;
        public override string ToString() {
            var  _sb = new System.Text.StringBuilder();
            _sb.Append("class UserChangeUserNameRequest {\n");
            _sb.Append("  Name: ").Append(Name).Append("\n");
            _sb.Append("}\n");
            return _sb.ToString();
        }
    }
    public class UserChangeUserNameResponse : ResponseModel {
        public override string ToString() {
            var  _sb = new System.Text.StringBuilder();
            _sb.Append("class UserChangeUserNameResponse {\n");
            _sb.Append("}\n");
            return _sb.ToString();
        }
    }
    /// <summary>
    /// Carries the fields of both requests above; ToString prints Name before Comment.
    /// </summary>
    public class UserChangeUserNameAndCommentRequest : RequestModel {
        public string Name;
        public string Comment;
        public override string ToString() {
            var  _sb = new System.Text.StringBuilder();
            _sb.Append("class UserChangeUserNameAndCommentRequest {\n");
            _sb.Append("  Name: ").Append(Name).Append("\n");
            _sb.Append("  Comment: ").Append(Comment).Append("\n");
            _sb.Append("}\n");
            return _sb.ToString();
        }
    }
    public class UserChangeUserNameAndCommentResponse : ResponseModel {
        public override string ToString() {
            var  _sb = new System.Text.StringBuilder();
            _sb.Append("class UserChangeUserNameAndCommentResponse {\n");
            _sb.Append("}\n");
            return _sb.ToString();
        }
    }
    public class UserCreateTokenRequest : RequestModel {
        /// <summary>
        /// UUID is a plain string; Device is int?, so a null Device prints as an empty value rather
        /// than 0.
        /// </summary>
        public string UUID;
        public int? Device;
        public override string ToString() {
            var  _sb = new System.Text.StringBuilder();
            _sb.Append("class UserCreateTokenRequest {\n");
            _sb.Append("  UUID: ").Append(UUID).Append("\n");
            _sb.Append("  Device: ").Append(Device).Append("\n");
            _sb.Append("}\n");
            return _sb.ToString();
        }
    }
    public class UserCreateTokenResponse : ResponseModel {
        /// <summary>
        /// ToString writes the Token value itself into its text; a null Token prints as empty.
        /// </summary>
        public string Token;
        public override string ToString() {
            var  _sb = new System.Text.StringBuilder();
            _sb.Append("class UserCreateTokenResponse {\n");
            _sb.Append("  Token: ").Append(Token).Append("\n");
            _sb.Append("}\n");
            return _sb.ToString();
        }
    }
    /// <summary>
    /// Prints its four fields in order: UUID, Name, Device, TerminalId. UUID and Device have the
    /// same names and types as the fields of UserCreateTokenRequest.
    /// </summary>
    public class UserEntryRequest : RequestModel {
        public string UUID;
        public string Name;
        public int? Device;
        /// <summary>
        /// TerminalId appears only in this request among the models of this file.
        /// </summary>
        public string TerminalId;
        public override string ToString() {
            var  _sb = new System.Text.StringBuilder();
            _sb.Append("class UserEntryRequest {\n");
            _sb.Append("  UUID: ").Append(UUID).Append("\n");
            _sb.Append("  Name: ").Append(Name).Append("\n");
            _sb.Append("  Device: ").Append(Device).Append("\n");
            _sb.Append("  TerminalId: ").Append(TerminalId).Append("\n");
            _sb.Append("}\n");
            return _sb.ToString();
        }
    }
    /// <summary>
    /// Declares no fields, unlike UserCreateTokenResponse, which returns a Token.
    /// </summary>
    public class UserEntryResponse : ResponseModel {
        public override string ToString() {
            var  _sb = new System.Text.StringBuilder();
            _sb.Append("class UserEntryResponse {\n");
            _sb.Append("}\n");
            return _sb.ToString();
        }
    }
    /// <summary>
    /// No UserLoginResponse is declared in this file.
    /// </summary>
    public class UserLoginRequest : RequestModel {
        public string AdvertisingId;
        /// <summary>
        /// Has three states: true and false print as "True" and "False" through bool's ToString,
        /// and null prints nothing.
        /// </summary>
        public bool? IsTrackingEnabled;
        public override string ToString() {
            var  _sb = new System.Text.StringBuilder();
            _sb.Append("class UserLoginRequest {\n");
            _sb.Append("  AdvertisingId: ").Append(AdvertisingId).Append("\n");
            _sb.Append("  IsTrackingEnabled: ").Append(IsTrackingEnabled).Append("\n");
            _sb.Append("}\n");
            return _sb.ToString();
        }
    }
    /// <summary>
    /// Has no matching request model in this file; the same holds for UserPlayerStatusResponse and
    /// UserSupportRequestInfoResponse.
    /// </summary>
    public class UserManaJewelDetailResponse : ResponseModel {
        public override string ToString() {
            var  _sb = new System.Text.StringBuilder();
            _sb.Append("class UserManaJewelDetailResponse {\n");
            _sb.Append("}\n");
            return _sb.ToString();
        }
    }
    public class UserOtherPlayerStatusRequest : RequestModel {
        /// <summary>
        /// Names the other player; the response below returns a single TPublicInfo.
        /// </summary>
        public string PublicId;
        public override string ToString() {
            var  _sb = new System.Text.StringBuilder();
            _sb.Append("class UserOtherPlayerStatusRequest {\n");
            _sb.Append("  PublicId: ").Append(PublicId).Append("\n");
            _sb.Append("}\n");
            return _sb.ToString();
        }
    }
    public class UserOtherPlayerStatusResponse : ResponseModel {
        /// <summary>
        /// Printed through TPublicInfo's own ToString; a null value prints as empty.
        /// </summary>
        public TPublicInfo TPublicInfo;
        public override string ToString() {
            var  _sb = new System.Text.StringBuilder();
            _sb.Append("class UserOtherPlayerStatusResponse {\n");
            _sb.Append("  TPublicInfo: ").Append(TPublicInfo).Append("\n");
            _sb.Append("}\n");
            return _sb.ToString();
        }
    }
    public class UserPlayerStatusResponse : ResponseModel {
        public override string ToString() {
            var  _sb = new System.Text.StringBuilder();
            _sb.Append("class UserPlayerStatusResponse {\n");
            _sb.Append("}\n");
            return _sb.ToString();
        }
    }
    public class UserSupportRequestInfoResponse : ResponseModel {
        public override string ToString() {
            var  _sb = new System.Text.StringBuilder();
            _sb.Append("class UserSupportRequestInfoResponse {\n");
            _sb.Append("}\n");
            return _sb.ToString();
        }
    }
    /// <summary>
    /// No fields here; the matching response below has none either.
    /// </summary>
    public class UserUpdateTutorialDispRequest : RequestModel {
        public override string ToString() {
            var  _sb = new System.Text.StringBuilder();
            _sb.Append("class UserUpdateTutorialDispRequest {\n");
            _sb.Append("}\n");
            return _sb.ToString();
        }
    }
    public class UserUpdateTutorialDispResponse : ResponseModel {
        public override string ToString() {
            var  _sb = new System.Text.StringBuilder();
            _sb.Append("class UserUpdateTutorialDispResponse {\n");
            _sb.Append("}\n");
            return _sb.ToString();
        }
    }
}
