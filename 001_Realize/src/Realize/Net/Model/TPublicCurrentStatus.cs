/*
 * Holds a hero's current totals: the level, the hero master id and eight combined stats. It also
 * holds the hero detail as a nested TPublicCurrentHero and a support stat block as a nested
 * TPublicCurrentSupportSlotSpec. ToString prints the scalars first, then both nested objects
 * through their own ToString.
 */
using System;
using System.Text;
using Realize.Net.Model;
namespace Realize.Net.Model
{
  /// <summary>
  /// 現在のステータス
  /// </summary>
  public class TPublicCurrentStatus : BaseModel {
    
    /// <summary>
    /// 主人公レベル
    /// </summary>
    public Nullable<int> Level;
    /// <summary>
    /// 主人公ID
    /// </summary>
    public Nullable<int> MHeroId;
    /// <summary>
    /// 体力（化身主人公合計）
    /// </summary>
    public Nullable<int> Hp;
    /// <summary>
    /// 気力（化身主人公合計）
    /// </summary>
    public Nullable<int> Mp;
    /// <summary>
    /// 攻撃力（化身主人公合計）
    /// </summary>
    public Nullable<int> Atk;
    /// <summary>
    /// 防御力（化身主人公合計）
    /// </summary>
    public Nullable<int> Def;
    /// <summary>
    /// 魔力（化身主人公合計）
    /// </summary>
    public Nullable<int> MAtk;
    /// <summary>
    /// 魔法防御力（化身主人公合計）
    /// </summary>
    public Nullable<int> MDef;
    /// <summary>
    /// 捕獲率（化身主人公合計）
    /// </summary>
    public Nullable<int> Capture;
    /// <summary>
    /// 移動速度（化身主人公合計）
    /// </summary>
    public Nullable<int> MovingSpeed;
    /// <summary>
    /// 化身：主人公
    /// </summary>
    public TPublicCurrentHero TArenaTeamMemberHero;
    /// <summary>
    /// サポートステータス
    /// </summary>
    public TPublicCurrentSupportSlotSpec SupportSlotSpec;

    /// <summary>
    /// Both nested objects start null and must be assigned before their data can be read.
    /// </summary>
    public TPublicCurrentStatus() { }

    public override string ToString() {
      var sb = new StringBuilder();
      sb.Append("class TPublicCurrentStatus {\n");
      sb.Append("  Level: ").Append(Level).Append("\n");
      sb.Append("  MHeroId: ").Append(MHeroId).Append("\n");
      sb.Append("  Hp: ").Append(Hp).Append("\n");
      sb.Append("  Mp: ").Append(Mp).Append("\n");
      sb.Append("  Atk: ").Append(Atk).Append("\n");
      sb.Append("  Def: ").Append(Def).Append("\n");
      sb.Append("  MAtk: ").Append(MAtk).Append("\n");
      sb.Append("  MDef: ").Append(MDef).Append("\n");
      sb.Append("  Capture: ").Append(Capture).Append("\n");
      sb.Append("  MovingSpeed: ").Append(MovingSpeed).Append("\n");
      // The nested text begins on this label's line, and its field lines are not indented further.
      // Its trailing newline plus the one added here leave a blank line before SupportSlotSpec.
      sb.Append("  TArenaTeamMemberHero: ").Append(TArenaTeamMemberHero).Append("\n");
      // A null SupportSlotSpec leaves "  SupportSlotSpec: " with nothing after it.
      sb.Append("  SupportSlotSpec: ").Append(SupportSlotSpec).Append("\n");
      sb.Append("}\n");
      return sb.ToString();
    }
  }
}
