/*
 * Holds one accessory slot of a hero as a data model, with every field nullable so that an unset
 * value stays null rather than zero. The master-id constructor fills only the nested TAccessory,
 * and ToString renders all fields as a labelled multi-line block.
 */
using System;
using System.Text;
namespace Realize.Net.Model
{
  public class THeroEquipAccessory : BaseModel {
    
    public Nullable<int> Id;
    public Nullable<long> TUserId;
    public Nullable<int> THeroId;
    public Nullable<int> Position;
    public TAccessory TAccessory;

    public THeroEquipAccessory() { }

    /// <summary>
    /// Id, TUserId, THeroId and Position stay null. Only the nested accessory is built, with zero
    /// ids, zero passive skill ids and level 1 in each of the three passive slots.
    /// </summary>
    public THeroEquipAccessory(int accessoryMasterId) : base() {
      TAccessory = new TAccessory() {
        Id = 0,
        TUserId = 0,
        MAccessoryId = accessoryMasterId,
        MPassiveSkillId_1 = 0,
        MPassiveSkillId_2 = 0,
        MPassiveSkillId_3 = 0,
        MPassiveSkillLevel_1 = 1,
        MPassiveSkillLevel_2 = 1,
        MPassiveSkillLevel_3 = 1,
        IsFavorite = false
      };
    }

    public override string ToString() {
      var sb = new StringBuilder();
      sb.Append("class THeroEquipAccessory {\n");
      sb.Append("  Id: ").Append(Id).Append("\n");
      sb.Append("  TUserId: ").Append(TUserId).Append("\n");
      sb.Append("  THeroId: ").Append(THeroId).Append("\n");
      sb.Append("  Position: ").Append(Position).Append("\n");
      sb.Append("  TAccessory: ").Append(TAccessory).Append("\n");
      sb.Append("}\n");
      return sb.ToString();
    }
  }
}
