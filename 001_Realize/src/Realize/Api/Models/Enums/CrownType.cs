namespace Realize.Api.Models.Enums
{
    public enum CrownType 
    {
        None = 0,          // なし
        /// <summary>
        /// Wood through Gold take 1 to 4 in declared order.
        /// </summary>
        Wood = 1,          // 木
        Copper = 2,        // 銅
        Silver = 3,        // 銀
        Gold = 4,          // 金
    }
}
