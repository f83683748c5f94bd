/*
 * Holds progress on one mission: the mission line and mission it belongs to, how often it was
 * achieved, whether it was received, its category and when it expires. ToString writes each field
 * on its own labelled line.
 */
using System;
using System.Text;
using Realize.Net.Model;
using Realize.Net.Master;
namespace Realize.Net.Model
{
  /// <summary>
  /// ミッション
  /// </summary>
  public class TMission : BaseModel {
    
    /// <summary>
    /// ID
    /// </summary>
    public Nullable<int> Id;
    /// <summary>
    /// ミッション
    /// </summary>
    public Nullable<int> Mission;
    /// <summary>
    /// ミッション系統ID
    /// </summary>
    public Nullable<int> MMissionLineId;
    /// <summary>
    /// ミッションID
    /// </summary>
    public Nullable<int> MMissionId;
    /// <summary>
    /// 達成回数
    /// </summary>
    public Nullable<int> AchievedCount;
    /// <summary>
    /// ミッション受け取りステータス
    /// </summary>
    public Nullable<Boolean> IsReceived;
    /// <summary>
    /// ミッションカテゴリ
    /// ミッション表示の上限チェックにはこちらを使用
    /// </summary>
    public Nullable<int> MissionCategory;
    /// <summary>
    /// ミッション期限日時
    /// </summary>
    public Nullable<DateTime> ExpireDate;

    /// <summary>
    /// No constructor sets the fields, so they stay null until assigned directly.
    /// </summary>
    public TMission() { }

    public override string ToString() {
      var sb = new StringBuilder();
      sb.Append("class TMission {\n");
      sb.Append("  Id: ").Append(Id).Append("\n");
      sb.Append("  Mission: ").Append(Mission).Append("\n");
      sb.Append("  MMissionLineId: ").Append(MMissionLineId).Append("\n");
      sb.Append("  MMissionId: ").Append(MMissionId).Append("\n");
      sb.Append("  AchievedCount: ").Append(AchievedCount).Append("\n");
      // IsReceived prints as True or False, or as nothing when it is null.
      sb.Append("  IsReceived: ").Append(IsReceived).Append("\n");
      sb.Append("  MissionCategory: ").Append(MissionCategory).Append("\n");
      // ExpireDate is written with the current culture's date formatting and is left blank when
      // null.
      sb.Append("  ExpireDate: ").Append(ExpireDate).Append("\n");
      sb.Append("}\n");
      return sb.ToString();
    }
  }
}
