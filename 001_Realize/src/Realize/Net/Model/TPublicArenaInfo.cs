/*
 * Gives a short arena loadout: a hero master id and level, two weapon master ids and three
 * accessory master ids, numbered by slot suffix. No level or skill is stored for any weapon or
 * accessory.
 */
using System;
using System.Text;
namespace Realize.Net.Model
{
  public class TPublicArenaInfo : BaseModel {
    
    public Nullable<int> MHeroId;
    public Nullable<int> Level;
    public Nullable<int> MWeaponId_1;
    public Nullable<int> MWeaponId_2;
    public Nullable<int> MAccessoryId_1;
    public Nullable<int> MAccessoryId_2;
    public Nullable<int> MAccessoryId_3;

    public TPublicArenaInfo() { }

    /// <summary>
    /// The output lists the fields in declaration order, one labelled line each, and closes with a
    /// brace line.
    /// </summary>
    public override string ToString() {
      var sb = new StringBuilder();
      sb.Append("class TPublicArenaInfo {\n");
      sb.Append("  MHeroId: ").Append(MHeroId).Append("\n");
      sb.Append("  Level: ").Append(Level).Append("\n");
      sb.Append("  MWeaponId_1: ").Append(MWeaponId_1).Append("\n");
      sb.Append("  MWeaponId_2: ").Append(MWeaponId_2).Append("\n");
      sb.Append("  MAccessoryId_1: ").Append(MAccessoryId_1).Append("\n");
      sb.Append("  MAccessoryId_2: ").Append(MAccessoryId_2).Append("\n");
      sb.Append("  MAccessoryId_3: ").Append(MAccessoryId_3).Append("\n");
      sb.Append("}\n");
      return sb.ToString();
    }
  }
}
