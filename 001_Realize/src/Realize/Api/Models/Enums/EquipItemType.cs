namespace Realize.Api.Models.Enums
{
    /// <summary>
    /// 装備品の種類
    /// </summary>
    public enum EquipItemType 
    {
        None = 0,      // なし
        /// <summary>
        /// Weapon is 1 and Accessory is 2, unlike BoxType's 2 and 3.
        /// </summary>
        Weapon = 1,    // 武器
        Accessory = 2, // アクセサリー
    }
}
