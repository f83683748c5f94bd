/*
 * Maps one row of the table named after this class, pairing a stack-item id with a long Quantity.
 */
namespace Realize.Net.Master {
    /// <summary>
    /// ギルド施設コストアイテムテーブルクラス.
    /// </summary>
    public class MGuildFacilityCostItems {
        #region Accesser

        [EasySQLiteManager.PrimaryKey]
        public int Id { get; set; }
        public int MStackItemId { get; set; }
        public long Quantity { get; set; }

        #endregion Accesser
    }
}
