/*
 * Activity kinds: None is 0, then Story through Menu take 1 to 5.
 */
namespace Realize.Api.Models.Enums
{
    public enum BehaviorType
    {
        None = 0,      // なし
        Story,
        TreasureHunt,
        Arena,
        ArenaInTeam,
        Menu,
    }
}
