/*
 * Holds a skill Name and Description text; Id is the key that MasterDataCache indexes.
 */
namespace Realize.Net.Master {
    /// <summary>
    /// 秘境スキルテーブルクラス.
    /// </summary>
    public class MTreasureHuntSkills {
        #region Accesser

        [EasySQLiteManager.PrimaryKey]
        public int Id { get; set; }
        public string Name { get; set; }
        public string Description { get; set; }

        #endregion Accesser
    }
}
