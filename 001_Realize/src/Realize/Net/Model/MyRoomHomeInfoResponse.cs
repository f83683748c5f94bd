/*
 * Response holding campaign and banner lists, an unreceipted count, a last time-interval-bonus
 * date and a latest chat-log id, all nullable. ToString dumps them in declaration order.
 */
using System;
using System.Text;
using System.Collections.Generic;


namespace Realize.Net.Model
{
    public class MyRoomHomeInfoResponse : ResponseModel
    {
        
        public List<MCampaign> MCampaigns;

        public List<MHomeBanner> MHomeBanners;

        public int? UnReceiptedCount;

        /// <summary>
        /// Null when absent. ToString prints a set value in the current culture's date format, so
        /// the output differs between machines.
        /// </summary>
        public DateTime? LastGetTimeIntervalBonusDate;

        /// <summary>
        /// A long?, so ids above int.MaxValue fit here.
        /// </summary>
        public long? LatestChatLogId;


        /// <summary>
        /// Get the string presentation of the object
        /// </summary>
        /// <returns>String presentation of the object</returns>
        public override string ToString()
        {
            StringBuilder sb = new StringBuilder();
            sb.Append("class MyRoomHomeInfoResponse {\n");
            sb.Append("  MCampaigns: ").Append(MCampaigns).Append("\n");
            sb.Append("  MHomeBanners: ").Append(MHomeBanners).Append("\n");
            sb.Append("  UnReceiptedCount: ").Append(UnReceiptedCount).Append("\n");
            sb.Append("  LastGetTimeIntervalBonusDate: ").Append(LastGetTimeIntervalBonusDate).Append("\n");
            sb.Append("  LatestChatLogId: ").Append(LatestChatLogId).Append("\n");
            sb.Append("}\n");
            return sb.ToString();
        }

    }
}
