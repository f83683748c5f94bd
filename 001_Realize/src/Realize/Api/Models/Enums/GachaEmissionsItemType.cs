namespace Realize.Api.Models.Enums
{
    public enum GachaEmissionsItemType 
    {
        None = 0,      // なし
        /// <summary>
        /// These are the same numbers as BoxType: Hero 1, Weapon 2, Accessory 3.
        /// </summary>
        Hero = 1,      // 英雄
        Weapon = 2,    // 武器
        Accessory = 3, // アクセサリー
    }
}
