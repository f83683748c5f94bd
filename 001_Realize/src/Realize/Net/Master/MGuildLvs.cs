/*
 * Holds one Level with its MemberNum; MasterDataCache.Get(id) looks rows up by Id, not by Level.
 */
namespace Realize.Net.Master {
    /// <summary>
    /// ギルドレベルテーブルクラス.
    /// </summary>
    public class MGuildLvs {
        #region Accesser

        [EasySQLiteManager.PrimaryKey]
        public int Id { get; set; }
        public int Level { get; set; }
        public int MemberNum { get; set; }

        #endregion Accesser
    }
}
