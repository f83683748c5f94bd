/*
 * Records one achievement of a mission by a user: the mission and mission ids plus the achievement
 * time. Unlike TMission, it has no received flag or achieved count.
 */
using System;
using System.Text;
namespace Realize.Net.Model
{
  public class TMissionAchieved : BaseModel {
    
    public Nullable<int> Id;
    public Nullable<long> TUserId;
    public Nullable<int> Mission;
    public Nullable<int> MMissionId;
    public Nullable<DateTime> AchieveDate;

    public TMissionAchieved() { }

    public override string ToString() {
      var sb = new StringBuilder();
      sb.Append("class TMissionAchieved {\n");
      sb.Append("  Id: ").Append(Id).Append("\n");
      sb.Append("  TUserId: ").Append(TUserId).Append("\n");
      sb.Append("  Mission: ").Append(Mission).Append("\n");
      sb.Append("  MMissionId: ").Append(MMissionId).Append("\n");
      // A null AchieveDate gives an empty value after the label.
      sb.Append("  AchieveDate: ").Append(AchieveDate).Append("\n");
      sb.Append("}\n");
      return sb.ToString();
    }
  }
}
