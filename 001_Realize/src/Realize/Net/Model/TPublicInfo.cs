/*
 * Holds a public profile: the public and guild ids, the name, level and rank, a comment, last
 * access data, continent, treasure hunt area, spot and arena opening ids, and counters. It also
 * nests arena, battle and treasure hunting info, the current status block, follow flags and follow
 * tags. This is the profile embedded in TPlayerGuildRecruitment and TPlayerToGuildJoinRequest, and
 * ToString walks the same order, expanding each nested model through its own ToString.
 */
using System;
using System.Text;
using System.Collections.Generic;
using Realize.Net.Model;
namespace Realize.Net.Model
{
  public class TPublicInfo : BaseModel {
    
    public string PublicId;
    public Nullable<int> TGuildId;
    public string Name;
    public Nullable<int> Level;
    public Nullable<int> Rank;
    public string Comment;
    /// <summary>
    /// LastAccessDateTime and LastAccessDate are separate fields, and nothing here derives one from
    /// the other, so each must be set on its own.
    /// </summary>
    public Nullable<DateTime> LastAccessDateTime;
    public Nullable<int> LastBehavior;
    public Nullable<DateTime> LastAccessDate;
    public Nullable<int> LoginCount;
    public Nullable<int> MContinentId;
    public Nullable<int> MTreasureHuntAreaId;
    public Nullable<int> MTreasureHuntAreaSpotId;
    public Nullable<int> MArenaOpeningInformationId;
    public Nullable<int> MaxRank;
    public Nullable<int> Goodjob;
    public Nullable<int> MVP;
    public TPublicArenaInfo TPublicArenaInfo;
    public TPublicBattleInfo TPublicBattleInfo;
    public TPublicTreasureHuntingInfo TPublicTreasureHuntingInfo;
    /// <summary>
    /// TArenaTeamMember is a TPublicCurrentStatus, which in turn nests a TPublicCurrentHero, so
    /// printing a profile can run three levels deep.
    /// </summary>
    public TPublicCurrentStatus TArenaTeamMember;
    /// <summary>
    /// The three follow flags are independent nullables, and nothing here keeps IsFriend consistent
    /// with IsFollow and IsFollower.
    /// </summary>
    public Nullable<Boolean> IsFollow;
    public Nullable<Boolean> IsFollower;
    public Nullable<Boolean> IsFriend;
    public Nullable<int> FollowScene;
    public List<TFollowTag> TFollowTags;

    public TPublicInfo() { }

    public override string ToString() {
      var sb = new StringBuilder();
      sb.Append("class TPublicInfo {\n");
      sb.Append("  PublicId: ").Append(PublicId).Append("\n");
      sb.Append("  TGuildId: ").Append(TGuildId).Append("\n");
      sb.Append("  Name: ").Append(Name).Append("\n");
      sb.Append("  Level: ").Append(Level).Append("\n");
      sb.Append("  Rank: ").Append(Rank).Append("\n");
      sb.Append("  Comment: ").Append(Comment).Append("\n");
      sb.Append("  LastAccessDateTime: ").Append(LastAccessDateTime).Append("\n");
      sb.Append("  LastBehavior: ").Append(LastBehavior).Append("\n");
      sb.Append("  LastAccessDate: ").Append(LastAccessDate).Append("\n");
      sb.Append("  LoginCount: ").Append(LoginCount).Append("\n");
      sb.Append("  MContinentId: ").Append(MContinentId).Append("\n");
      sb.Append("  MTreasureHuntAreaId: ").Append(MTreasureHuntAreaId).Append("\n");
      sb.Append("  MTreasureHuntAreaSpotId: ").Append(MTreasureHuntAreaSpotId).Append("\n");
      sb.Append("  MArenaOpeningInformationId: ").Append(MArenaOpeningInformationId).Append("\n");
      sb.Append("  MaxRank: ").Append(MaxRank).Append("\n");
      sb.Append("  Goodjob: ").Append(Goodjob).Append("\n");
      sb.Append("  MVP: ").Append(MVP).Append("\n");
      sb.Append("  TPublicArenaInfo: ").Append(TPublicArenaInfo).Append("\n");
      sb.Append("  TPublicBattleInfo: ").Append(TPublicBattleInfo).Append("\n");
      sb.Append("  TPublicTreasureHuntingInfo: ").Append(TPublicTreasureHuntingInfo).Append("\n");
      sb.Append("  TArenaTeamMember: ").Append(TArenaTeamMember).Append("\n");
      sb.Append("  IsFollow: ").Append(IsFollow).Append("\n");
      sb.Append("  IsFollower: ").Append(IsFollower).Append("\n");
      sb.Append("  IsFriend: ").Append(IsFriend).Append("\n");
      sb.Append("  FollowScene: ").Append(FollowScene).Append("\n");
      // As with the hero equipment lists, List<T> prints its type name, so the follow tags do not
      // appear by content.
      sb.Append("  TFollowTags: ").Append(TFollowTags).Append("\n");
      sb.Append("}\n");
      return sb.ToString();
    }
  }
}
