namespace Realize.Net.Master {
    /// <summary>
    /// イベント交換所アイテムテーブルクラス.
    /// </summary>
    public class MEventShopItems {
        #region Accesser

        /// <summary>
        /// ID.
        /// </summary>
        [EasySQLiteManager.PrimaryKey]
        public int Id { get; set; }
        /// <summary>
        /// イベント交換所ID.
        /// </summary>
        public int MEventShopId { get; set; }
        /// <summary>
        /// タイトル.
        /// </summary>
        public string Title { get; set; }
        /// <summary>
        /// 説明.
        /// </summary>
        public string Description { get; set; }
        /// <summary>
        /// アイテム種類.
        /// </summary>
        public int ItemType { get; set; }
        /// <summary>
        /// アイテムID.
        /// </summary>
        public int MItemId { get; set; }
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
        /// 入手数.
        /// </summary>
        public int GetQuantity { get; set; }
        /// <summary>
        /// イベント交換所使用スタックアイテムグループID.
        /// </summary>
        public int MEventShopUseStackItemGroupId { get; set; }
        /// <summary>
        /// 交換可能回数.
        /// </summary>
        public int ExchangePossibleNum { get; set; }
        /// <summary>
        /// 並び順.
        /// </summary>
        public double Sort { get; set; }
        /// <summary>
        /// アクセサリのパッシブスキルを適用するか.
        /// </summary>
        public bool IsUseMAccessoryPassiveSkill { get; set; }

        #endregion Accesser
    }
}
