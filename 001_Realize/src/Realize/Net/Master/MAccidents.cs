namespace Realize.Net.Master {
    /// <summary>
    /// 事故テーブルクラス.
    /// </summary>
    public class MAccidents {
        #region Accesser

        /// <summary>
        /// ID.
        /// </summary>
        [EasySQLiteManager.PrimaryKey]
        public int Id { get; set; }
        /// <summary>
        /// 事故レア度.
        /// </summary>
        public int MAccidentRankId { get; set; }
        /// <summary>
        /// 回避専用判定効果の適用.
        /// </summary>
        public bool IsEffectApplyingOnDodge { get; set; }
        /// <summary>
        /// 判定効果種別.
        /// </summary>
        public int DeterminationTargetType { get; set; }
        /// <summary>
        /// 対象数値_1.
        /// </summary>
        public int DeterminationTargetValue_1 { get; set; }
        /// <summary>
        /// 対象数値_2.
        /// </summary>
        public int DeterminationTargetValue_2 { get; set; }
        /// <summary>
        /// 対象数値_3.
        /// </summary>
        public int DeterminationTargetValue_3 { get; set; }
        /// <summary>
        /// 対象数値_4.
        /// </summary>
        public int DeterminationTargetValue_4 { get; set; }
        /// <summary>
        /// 対象数値_5.
        /// </summary>
        public int DeterminationTargetValue_5 { get; set; }
        /// <summary>
        /// 事故名.
        /// </summary>
        public string AccidentTitle { get; set; }
        /// <summary>
        /// 事故文章.
        /// </summary>
        public string AccidentText { get; set; }
        /// <summary>
        /// 判定成功時の文章.
        /// </summary>
        public string DeterminationText { get; set; }
        /// <summary>
        /// 判定失敗時の文章.
        /// </summary>
        public string FailDeterminationText { get; set; }

        #endregion Accesser
    }
}
