namespace Realize.Api.Models.Enums
{
     // 緊急クエの補正内容
    public enum AccidentType 
    {
        /// <summary>
        /// Values are explicit, so reordering lines keeps the numbers; the next free value is 9.
        /// </summary>
        None            = 0,     // なし
        HpRelated       = 1,     // HPジワジワ減る
        ExitTimeDelay   = 2,     // 帰還時間が遅くなる
        ProgressSpeedRelated = 3,// 探索スピードが遅くなる
        ProgressRecession = 4,   // 後退スピードが速くなる
        ProgressStop      = 5,   // 進行が停止する
        EncountRateUp     = 6,   // エンカウント率が上がる
        InGameMoneyPlus   = 7,   // ゴールド獲得量が増える
        ItemGet           = 8,   // アイテム獲得
    }
}
