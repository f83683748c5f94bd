/*
 * Holds the skill's Name, Description and IconName; the BattleData part passes Description on to
 * the skill's SkillBattleDataLoader.
 */
namespace Realize.Net.Master {
    /// <summary>
    /// 武器アクティブスキルテーブルクラス.
    /// </summary>
    public partial class MWeaponActiveSkills {
        #region Accesser

        [EasySQLiteManager.PrimaryKey]
        public int Id { get; set; }
        public string Name { get; set; }
        public string Description { get; set; }
        public string IconName { get; set; }

        #endregion Accesser
    }
}
