/*
 * Carries a join request toward a guild: the desired guild id, post date, comment and a
 * TPublicInfo. It derives from RequestModel, whereas every other model here derives from
 * BaseModel.
 */
using System;
using System.Text;
namespace Realize.Net.Model
{
  public class TPlayerToGuildJoinRequest : RequestModel {
    
    public Nullable<int> Id;
    public Nullable<int> DesiredTGuildId;
    public Nullable<DateTime> PostDate;
    public string Comment;
    public TPublicInfo TPublicInfo;

    public TPlayerToGuildJoinRequest() { }

    public override string ToString() {
      var sb = new StringBuilder();
      sb.Append("class TPlayerToGuildJoinRequest {\n");
      sb.Append("  Id: ").Append(Id).Append("\n");
      sb.Append("  DesiredTGuildId: ").Append(DesiredTGuildId).Append("\n");
      sb.Append("  PostDate: ").Append(PostDate).Append("\n");
      sb.Append("  Comment: ").Append(Comment).Append("\n");
      sb.Append("  TPublicInfo: ").Append(TPublicInfo).Append("\n");
      sb.Append("}\n");
      return sb.ToString();
    }
  }
}
