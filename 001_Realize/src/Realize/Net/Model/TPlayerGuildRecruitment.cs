/*
 * Holds a guild recruitment post: its post and appeal comments, the post date, and a nested
 * TPublicInfo, all printed by ToString in that order.
 */
using System;
using System.Text;
namespace Realize.Net.Model
{
  public class TPlayerGuildRecruitment : BaseModel {
    
    public string PostComment;
    public string AppealComment;
    public Nullable<DateTime> PostDate;
    public TPublicInfo TPublicInfo;

    public TPlayerGuildRecruitment() { }

    public override string ToString() {
      var sb = new StringBuilder();
      sb.Append("class TPlayerGuildRecruitment {\n");
      sb.Append("  PostComment: ").Append(PostComment).Append("\n");
      sb.Append("  AppealComment: ").Append(AppealComment).Append("\n");
      sb.Append("  PostDate: ").Append(PostDate).Append("\n");
      // The nested TPublicInfo expands into its own multi-line block after this label.
      sb.Append("  TPublicInfo: ").Append(TPublicInfo).Append("\n");
      sb.Append("}\n");
      return sb.ToString();
    }
  }
}
