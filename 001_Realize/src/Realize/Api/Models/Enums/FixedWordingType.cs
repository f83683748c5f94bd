/*
 * Keys for fixed wording, numbered 1 to 10. They cover the in-box overflow, default and level-up
 * titles and descriptions, a user's first comment, and three home mission words.
 */
namespace Realize.Api.Models.Enums
{
    public enum FixedWordingType 
    {
        None = 0,      // なし
        OverflowInBoxTitle = 1,
        OverflowInBoxDescription = 2,
        DefaultInBoxTitle = 3,
        DefaultInBoxDescription = 4,
        LvUpInBoxDescription = 5,
        LvUpInBoxTitle = 6,
        UserFirstComment = 7,
        HomeArenaMissionWord = 8,
        HomeGvEMissionWord = 9,
        HomeGuildMissionWord = 10,

    }
}
