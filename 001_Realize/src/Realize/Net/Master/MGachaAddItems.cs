namespace Realize.Net.Master {
    /// <summary>
    /// 追加アイテムテーブルクラス.
    /// </summary>
    public class MGachaAddItems {
        #region Accesser

        /// <summary>
        /// ID.
        /// </summary>
        [EasySQLiteManager.PrimaryKey]
        public int Id { get; set; }
        /// <summary>
        /// ガチャID.
        /// </summary>
        public int MGachaId { get; set; }
        /// <summary>
        /// アイテム種類.
        /// </summary>
        public int ItemType { get; set; }
        /// <summary>
        /// アイテムID.
        /// </summary>
        public int ItemId { get; set; }
        /// <summary>
        /// タイトル.
        /// </summary>
        public string Title { get; set; }
        /// <summary>
        /// 説明.
        /// </summary>
        public string Description { get; set; }
        /// <summary>
        /// 武器の強化レベル.
        /// </summary>
        public int WeaponLevel { get; set; }
        /// <summary>
        /// 武器のアクティブスキルID.
        /// </summary>
        public int WeaponActiveSkillId { get; set; }
        /// <summary>
        /// 武器のアクティブスキルLv.
        /// </summary>
        public int WeaponActiveSkillLv { get; set; }
        /// <summary>
        /// 武器のパッシブスキルID.
        /// </summary>
        public int WeaponPassiveSkillId { get; set; }
        /// <summary>
        /// 武器のパッシブスキルLv.
        /// </summary>
        public int WeaponPassiveSkillLv { get; set; }
        /// <summary>
        /// アクセサリのパッシブスキルID_1.
        /// </summary>
        public int AccessoryPassiveSkillId_1 { get; set; }
        /// <summary>
        /// アクセサリのパッシブスキルID_2.
        /// </summary>
        public int AccessoryPassiveSkillId_2 { get; set; }
        /// <summary>
        /// アクセサリのパッシブスキルID_3.
        /// </summary>
        public int AccessoryPassiveSkillId_3 { get; set; }
        /// <summary>
        /// アクセサリの幸運度.
        /// </summary>
        public int AccessoryLuck { get; set; }
        /// <summary>
        /// 個数.
        /// </summary>
        public int Quantity { get; set; }
        /// <summary>
        /// アクセサリのパッシブスキルを適用するか.
        /// </summary>
        public bool IsUseMAccessoryPassiveSkill { get; set; }
        /// <summary>
        /// 武器のリミット回数.
        /// </summary>
        public int WeaponLimitBreakCount { get; set; }
        /// <summary>
        /// 英雄のリミット回数.
        /// </summary>
        public int HeroLimitBreakCount { get; set; }

        #endregion Accesser
    }
}
