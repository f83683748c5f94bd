/*
 * Row type of the battle character master table. It is keyed by Id, and isMonster is derived from
 * its CharacterType column.
 */
namespace Realize.Net.Master {
    /// <summary>
    /// バトルキャラクターテーブルクラス.
    /// </summary>
    public class MBattleCharacters {
        #region Accesser

        [EasySQLiteManager.PrimaryKey]
        public int Id { get; set; }
        public string Name { get; set; }
        /// <summary>
        /// CharacterType (0:Hero, 1:Monster).
        /// </summary>
        public int CharacterType { get; set; }
        /// <summary>
        /// 倒した味方のHP回復量(最大値の%).
        /// </summary>
        public float KillingHp { get; set; }
        public float KillingMp { get; set; }

        #endregion Accesser

        /// <summary>
        /// True only when CharacterType equals the battle model's Monster value; any other number
        /// reads as not a monster.
        /// </summary>
        public bool isMonster {
            get { return CharacterType == (int)Realize.Battle.Model.CharacterType.Monster; }
        }
    }
}
