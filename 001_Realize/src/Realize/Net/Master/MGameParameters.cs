/*
 * Row type of the game parameter master table: keyed by Id, each row pairs a GameParameterType
 * number with a float Param.
 */
namespace Realize.Net.Master {
    /// <summary>
    /// ゲームパラメータテーブルクラス.
    /// </summary>
    public class MGameParameters {
        #region Accesser

        [EasySQLiteManager.PrimaryKey]
        public int Id { get; set; }
        public int GameParameterType { get; set; }
        public float Param { get; set; }

        #endregion Accesser
    }
}
