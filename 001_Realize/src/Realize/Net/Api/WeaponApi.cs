/*
 * Wraps six Weapon endpoints: EnhancementInGameMoney, EnhancementMaterialWeaponsAndItems,
 * Favorite, LimitBreakMaterialItems, Sale and SkillInheritance. Each method is static and has no
 * state. It sets a fixed POST path and an empty query dictionary, then forwards the caller's
 * request with the same-named ApiClient.Settings member to ApiClient.CallApi. The material lookups
 * and the enhancement call are separate calls, and nothing here carries data from one to the
 * other.
 */
using System.Collections.Generic;
using Realize.Net;
using Realize.Net.Model;

namespace Realize.Net.Api
{
    public static class WeaponApi
    {
        /// <summary>
        /// 強化（ゴールド）
        /// </summary>
        public static ApiRequest<WeaponEnhancementInGameMoneyResponse> WeaponEnhancementInGameMoney(WeaponEnhancementInGameMoneyRequest request) 
        {
            // create path and map variables
            var path = "/api/Weapon/EnhancementInGameMoney";
            var queryParams = new Dictionary<string, string>();

            // Enhancement posts only what its request holds; results from the material lookup
            // below are not merged in by this method.
            return ApiClient.CallApi<WeaponEnhancementInGameMoneyResponse>(ApiClient.Settings.WeaponEnhancementInGameMoney, "POST", path, queryParams, request);
        }
        /// <summary>
        /// 素材武器/アイテム情報
        /// </summary>
        public static ApiRequest<WeaponEnhancementMaterialWeaponsAndItemsResponse> WeaponEnhancementMaterialWeaponsAndItems(WeaponEnhancementMaterialWeaponsAndItemsRequest request) 
        {
            // create path and map variables
            var path = "/api/Weapon/EnhancementMaterialWeaponsAndItems";
            var queryParams = new Dictionary<string, string>();

            return ApiClient.CallApi<WeaponEnhancementMaterialWeaponsAndItemsResponse>(ApiClient.Settings.WeaponEnhancementMaterialWeaponsAndItems, "POST", path, queryParams, request);
        }
        /// <summary>
        /// お気に入り登録/解除
        /// </summary>
        public static ApiRequest<WeaponFavoriteResponse> WeaponFavorite(WeaponFavoriteRequest request) 
        {
            // create path and map variables
            var path = "/api/Weapon/Favorite";
            var queryParams = new Dictionary<string, string>();

            // Favorite has a single path and Settings member, so any difference between two calls
            // comes only from the request contents.
            return ApiClient.CallApi<WeaponFavoriteResponse>(ApiClient.Settings.WeaponFavorite, "POST", path, queryParams, request);
        }
        /// <summary>
        /// 限界突破素材情報
        /// </summary>
        public static ApiRequest<WeaponLimitBreakMaterialItemsResponse> WeaponLimitBreakMaterialItems(WeaponLimitBreakMaterialItemsRequest request) 
        {
            // create path and map variables
            var path = "/api/Weapon/LimitBreakMaterialItems";
            var queryParams = new Dictionary<string, string>();

            // Limit break materials have their own lookup path, separate from the enhancement
            // material lookup above.
            return ApiClient.CallApi<WeaponLimitBreakMaterialItemsResponse>(ApiClient.Settings.WeaponLimitBreakMaterialItems, "POST", path, queryParams, request);
        }
        /// <summary>
        /// 武器の売却
        /// </summary>
        public static ApiRequest<WeaponSaleResponse> WeaponSale(WeaponSaleRequest request) 
        {
            // create path and map variables
            var path = "/api/Weapon/Sale";
            var queryParams = new Dictionary<string, string>();

            // Sale forwards the WeaponSaleRequest unchanged; this method neither checks nor alters
            // it.
            return ApiClient.CallApi<WeaponSaleResponse>(ApiClient.Settings.WeaponSale, "POST", path, queryParams, request);
        }
        /// <summary>
        /// スキル継承
        /// </summary>
        public static ApiRequest<WeaponSkillInheritanceResponse> WeaponSkillInheritance(WeaponSkillInheritanceRequest request) 
        {
            // create path and map variables
            var path = "/api/Weapon/SkillInheritance";
            var queryParams = new Dictionary<string, string>();

            // Skill inheritance is a single POST call, and this class does not split it into
            // steps.
            return ApiClient.CallApi<WeaponSkillInheritanceResponse>(ApiClient.Settings.WeaponSkillInheritance, "POST", path, queryParams, request);
        }
    }
}
