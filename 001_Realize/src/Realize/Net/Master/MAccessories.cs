/*
 * Row type of the accessory master table: Id is the primary key, and the other columns are plain
 * values.
 */
namespace Realize.Net.Master {
    /// <summary>
    /// アクセサリーテーブルクラス.
    /// </summary>
    public class MAccessories {
        #region Accesser

        [EasySQLiteManager.PrimaryKey]
        public int Id { get; set; }
        public string Name { get; set; }
        public int MRareId { get; set; }
        public string ModelName { get; set; }

        #endregion Accesser
    }
}
