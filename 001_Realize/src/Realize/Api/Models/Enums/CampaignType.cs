namespace Realize.Api.Models.Enums
{
    // キャンペーン種類
    public enum CampaignType 
    {
        None = 0,              // なし
        Ap     = 1,            // 体力減少
        WeaponStrengthenCost  = 2,  // 武器強化
        HeroFame = 3,          // 名声値
        /// <summary>
        /// CompoundGreat and CompoundSuper share a label but are distinct values, 4 and 5.
        /// </summary>
        CompoundGreat = 4,     // 合成確率
        CompoundSuper = 5,     // 合成確率
    }
}
