/*
 * Row type of the gacha master table. It is keyed by Id and has columns for group, step, price,
 * draw counts, item cost and display text.
 */
namespace Realize.Net.Master {
    /// <summary>
    /// ガチャテーブルクラス.
    /// </summary>
    public class MGachas {
        #region Accesser

        [EasySQLiteManager.PrimaryKey]
        public int Id { get; set; }
        public int MGachaGroupId { get; set; }
        public int Step { get; set; }
        public int Price { get; set; }
        public int ExecutableNum { get; set; }
        public int FixedTurn { get; set; }
        public int FixedBorderCount { get; set; }
        /// <summary>
        /// IsFixedTurn is a separate column stored beside FixedTurn; this class derives nothing
        /// from the two of them.
        /// </summary>
        public bool IsFixedTurn { get; set; }
        public int GachaUsedItemType { get; set; }
        public int UseMStackItemId { get; set; }
        public int UseStackItemQuantity { get; set; }
        public int MGachaBoxRewardGroupId { get; set; }
        public string HintText { get; set; }
        public string StepUpBannerImagePath { get; set; }
        public int PurchasabilityTimeFromAGameStart { get; set; }

        #endregion Accesser
    }
}
