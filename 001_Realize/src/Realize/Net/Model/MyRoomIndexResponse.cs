/*
 * Response bundling a user record, public info, a jewel count, login-bonus rewards, tutorial
 * displays, guild data, rank and point values, login-state records and a banner root path. Every
 * field can be null independently of the others. ToString writes them in declaration order, and
 * list fields show only their type names.
 */
using System;
using System.Text;
using System.Collections.Generic;


namespace Realize.Net.Model
{
    public class MyRoomIndexResponse : ResponseModel
    {
        
        /// <summary>
        /// Gets or Sets TUser
        /// </summary>
        public TUser TUser;

        /// <summary>
        /// Gets or Sets TPublicInfo
        /// </summary>
        public TPublicInfo TPublicInfo;

        public int? ManaJewel;

        /// <summary>
        /// A null list and an empty list are distinct values here, so code reading this field has
        /// to handle both.
        /// </summary>
        public List<LoginBonusReward> LoginBonusRewards;

        public bool? IsNewFollower;

        public List<TTutorialDisp> TTutorialDisps;

        /// <summary>
        /// Gets or Sets TGuild
        /// </summary>
        public TGuild TGuild;

        /// <summary>
        /// Rank is int? while Point is long?, so Point can hold values above int.MaxValue.
        /// </summary>
        public int? Rank;

        public long? Point;

        /// <summary>
        /// A nullable flag with three states: true, false or null.
        /// </summary>
        public bool? IsCanBeCreatedGuild;

        /// <summary>
        /// Gets or Sets TUserLoginState
        /// </summary>
        public TUserLoginState TUserLoginState;

        /// <summary>
        /// This list is kept beside the single TUserLoginState above; nothing in this class links
        /// the two.
        /// </summary>
        public List<TUserLoginStateEvent> TUserLoginStateEvents;

        /// <summary>
        /// A plain string; when it is null, ToString prints nothing after the label.
        /// </summary>
        public string BannerRootPath;


        /// <summary>
        /// Get the string presentation of the object
        /// </summary>
        /// <returns>String presentation of the object</returns>
        public override string ToString()
        {
            StringBuilder sb = new StringBuilder();
            sb.Append("class MyRoomIndexResponse {\n");
            sb.Append("  TUser: ").Append(TUser).Append("\n");
            sb.Append("  TPublicInfo: ").Append(TPublicInfo).Append("\n");
            sb.Append("  ManaJewel: ").Append(ManaJewel).Append("\n");
            sb.Append("  LoginBonusRewards: ").Append(LoginBonusRewards).Append("\n");
            sb.Append("  IsNewFollower: ").Append(IsNewFollower).Append("\n");
            sb.Append("  TTutorialDisps: ").Append(TTutorialDisps).Append("\n");
            sb.Append("  TGuild: ").Append(TGuild).Append("\n");
            sb.Append("  Rank: ").Append(Rank).Append("\n");
            sb.Append("  Point: ").Append(Point).Append("\n");
            sb.Append("  IsCanBeCreatedGuild: ").Append(IsCanBeCreatedGuild).Append("\n");
            sb.Append("  TUserLoginState: ").Append(TUserLoginState).Append("\n");
            sb.Append("  TUserLoginStateEvents: ").Append(TUserLoginStateEvents).Append("\n");
            sb.Append("  BannerRootPath: ").Append(BannerRootPath).Append("\n");
            sb.Append("}\n");
            return sb.ToString();
        }

    }
}
