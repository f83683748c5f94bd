/*
 * Arena battle stages used as end conditions. None is 0, then the stages run 1 to 4 from match to
 * battle end.
 */
namespace Realize.Api.Models.Enums
{
    // アリーナバトル終了条件
    public enum ArenaBattleConditionType 
    {
        None = 0,      // なし
        BattleMatched,         // バトルマッチ成立時
        Ready                  // Ready（相手が了承するとこ）時
        ,
        BattleStart            // バトルスタート時
        ,
        BattleEnd              // バトル終了時
    }
}
