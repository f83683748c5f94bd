using System;

namespace Realize.Net.Master {
    /// <summary>
    /// 事故発生時刻テーブルクラス.
    /// </summary>
    public class MAccidentTimeTables {
        #region Accesser

        /// <summary>
        /// ID.
        /// </summary>
        [EasySQLiteManager.PrimaryKey]
        public int Id { get; set; }
        /// <summary>
        /// 予定表マスタ秘境エリア拠点ID.
        /// </summary>
        public int MTreasureHuntAreaSpotId { get; set; }
        /// <summary>
        /// 曜日.
        /// </summary>
        public int Week { get; set; }
        /// <summary>
        /// 発生時刻.
        /// </summary>
        public TimeSpan GenerationTime { get; set; }
        /// <summary>
        /// 発生誤差、何分後までかを決める.
        /// </summary>
        public int GenerationErrorMinute { get; set; }
        /// <summary>
        /// イベントが発生した確率.単位はパーセント.
        /// </summary>
        public int EventProbability { get; set; }
        /// <summary>
        /// 事故ID.
        /// </summary>
        public int MAccidentId { get; set; }

        #endregion Accesser
    }
}
