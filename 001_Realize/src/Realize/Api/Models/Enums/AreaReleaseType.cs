/*
 * Area unlock condition kinds. Each value selects its requirement: a story clear, an arena win
 * count, or a domination count.
 */
namespace Realize.Api.Models.Enums
{
    // エリア解放条件
    public enum AreaReleaseType 
    {
        None = 0,       // なし
        
        TargetStoryClear = 1,           // 指定ストーリー/クリアが必要
        ArenaBattleCount = 2,           // アリーナ/指定回数勝利
        TreasureHuntingAreaDomination = 3,  // トレジャーハントエリア制覇回数
        MainEventDomination = 4,       // メインイベント制覇回数
    }
}
