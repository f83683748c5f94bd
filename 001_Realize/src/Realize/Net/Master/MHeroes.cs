/*
 * Holds the columns of one hero row. The other parts of this partial class add motif accessory ids
 * with IsMotif, and GetBattleDataLoader, which builds its path from Id.
 */
namespace Realize.Net.Master {
    /// <summary>
    /// ヒーローテーブルクラス.
    /// </summary>
    public partial class MHeroes {
        #region Accesser

        /// <summary>
        /// Id is the key for MasterDataCache lookups and the last segment of the battle-data path,
        /// e.g. Id 7 gives BattleData/Hero/7.
        /// </summary>
        [EasySQLiteManager.PrimaryKey]
        public int Id { get; set; }
        public string Name { get; set; }
        public string Cv { get; set; }
        public int MRareId { get; set; }
        public int MRoleId { get; set; }
        public int MStyleId { get; set; }
        public string ModelName { get; set; }
        public string HeroSkillName { get; set; }
        public string HeroSkillDescription { get; set; }
        public double HpCurve { get; set; }
        public double MpCurve { get; set; }
        public double AtkCurve { get; set; }
        public double DefCurve { get; set; }
        public double MAtkCurve { get; set; }
        public double MDefCurve { get; set; }

        #endregion Accesser
    }
}
