/*
 * Reduces an AP cost by a campaign discount percentage capped at 99, truncating the result and
 * clamping it at zero.
 */
namespace Realize.Calculators
{
    public class UserCalculator : CommonCalculator
    {
        public int GetCampaignConsumedAP(int consumedAP, int campaignEffectValueSum)
        {
            campaignEffectValueSum = campaignEffectValueSum < 99 ? campaignEffectValueSum : 99;
            // Example: 15 AP with a discount of 30 gives 15 * 70 / 100 = 10.5, truncated to 10.
            var campaignConsumedAP = (int)((double)consumedAP * (100 - campaignEffectValueSum) / 100.0);
            return campaignConsumedAP >= 0 ? campaignConsumedAP : 0;
        }
    }
}
