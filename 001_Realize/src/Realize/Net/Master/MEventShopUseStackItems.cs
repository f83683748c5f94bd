namespace Realize.Net.Master {
    /// <summary>
    /// イベント交換所使用スタックアイテムテーブルクラス.
    /// </summary>
    public class MEventShopUseStackItems {
        #region Accesser

        /// <summary>
        /// ID.
        /// </summary>
        [EasySQLiteManager.PrimaryKey]
        public int Id { get; set; }
        /// <summary>
        /// イベント交換所スタックアイテムグループID.
        /// </summary>
        public int MEventShopUseStackItemGroupId { get; set; }
        /// <summary>
        /// 使用スタックアイテムID.
        /// </summary>
        public int UseMStackItemId { get; set; }
        /// <summary>
        /// 使用スタックアイテムの数.
        /// </summary>
        public int UseMStackItemQuantity { get; set; }

        #endregion Accesser
    }
}
