/*
 * Gives a short battle loadout: a hero master id, a level and two weapons. Each weapon id is
 * paired with the evolution flag of the same suffix, so _1 and _2 must be read together.
 */
using System;
using System.Text;
namespace Realize.Net.Model
{
  public class TPublicBattleInfo : BaseModel {
    
    public Nullable<int> MHeroId;
    public Nullable<int> Level;
    public Nullable<int> MWeaponId_1;
    public Nullable<Boolean> IsWeaponEvolution_1;
    public Nullable<int> MWeaponId_2;
    public Nullable<Boolean> IsWeaponEvolution_2;

    public TPublicBattleInfo() { }

    public override string ToString() {
      var sb = new StringBuilder();
      sb.Append("class TPublicBattleInfo {\n");
      sb.Append("  MHeroId: ").Append(MHeroId).Append("\n");
      sb.Append("  Level: ").Append(Level).Append("\n");
      sb.Append("  MWeaponId_1: ").Append(MWeaponId_1).Append("\n");
      // A null flag prints nothing, which reads differently from False in the text output.
      sb.Append("  IsWeaponEvolution_1: ").Append(IsWeaponEvolution_1).Append("\n");
      sb.Append("  MWeaponId_2: ").Append(MWeaponId_2).Append("\n");
      sb.Append("  IsWeaponEvolution_2: ").Append(IsWeaponEvolution_2).Append("\n");
      sb.Append("}\n");
      return sb.ToString();
    }
  }
}
