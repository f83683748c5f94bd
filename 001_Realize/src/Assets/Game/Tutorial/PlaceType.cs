/*
 * Tutorial check starting places with fixed codes. FirstPlay is 1, the values from 1050 to 1180
 * are mostly navigation tips, and 2000 to 2020 are tutorial steps.
 */
using UnityEngine;

namespace Assets.Game.Tutorial
{
    /// <summary>
    /// チェック開始をどこからかの記録用
    /// </summary>
    public enum PlaceType
    {
        FirstPlay = 1,
        ManaBoardNaviTips = 1050,
        ArenaNaviTips = 1110,
        EquipNaviTips = 1130,
        GvENaviTips = 1140,
        GvEMovieTutorial = 1150,
        GuildNaviTips = 1160,
        EventShopNaviTips = 1170,
        SupportNaviTips = 1180,

        GachaTutorial = 2000,
        DeckTutorial = 2010,
        FinishTutorial = 2020,
    }
}
