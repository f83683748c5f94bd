/*
 * Holds a weapon row whose normal and evolved names and icons sit in separate columns. GetName and
 * GetIconName choose between them by a flag.
 */
namespace Realize.Net.Master {
    /// <summary>
    /// 武器テーブルクラス.
    /// </summary>
    public class MWeapons {
        #region Accesser

        [EasySQLiteManager.PrimaryKey]
        public int Id { get; set; }
        public string Name { get; set; }
        public string IconName { get; set; }
        public int MRareId { get; set; }
        public int MStyleId { get; set; }
        public int MElementId { get; set; }
        public string ModelName { get; set; }
        public int MWeaponActiveSkillId_1 { get; set; }
        public int MaxLevelLimit { get; set; }
        public long MaxExp { get; set; }
        public double ExpCurve { get; set; }
        public string EvoName { get; set; }
        public string EvoIconName { get; set; }

        #endregion Accesser

        /// <summary>
        /// 進化後は進化名.
        /// </summary>
        public string GetName(bool isEvolution = false) {
            // There is no fallback: with the flag set, a null or empty EvoName is returned as it
            // is rather than Name.
            return isEvolution ? EvoName : Name;
        }

        /// <summary>
        /// 進化後は進化アイコン名.
        /// </summary>
        public string GetIconName(bool isEvolution) {
            // Unlike GetName, the flag has no default here, so every caller must pass it.
            return isEvolution ? EvoIconName : IconName;
        }
    }
}
