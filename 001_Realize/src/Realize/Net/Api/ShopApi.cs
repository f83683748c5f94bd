/*
 * Wraps nine Shop endpoints: box extension, listing and trading for the event and item shops, and
 * the ManaJewel product list, transaction start and purchase verify. Each method is a static call
 * with no state. It builds a fixed POST path and an empty query dictionary, then forwards the
 * request with the same-named ApiClient.Settings member to ApiClient.CallApi. Nothing here ties a
 * list call to the trade after it, or a transaction start to its verify. Any value linking them
 * travels only in the request objects that callers build.
 */
using System.Collections.Generic;
using Realize.Net;
using Realize.Net.Model;

namespace Realize.Net.Api
{
    public static class ShopApi
    {
        /// <summary>
        /// BOXエントリー増加
        /// </summary>
        public static ApiRequest<ShopBoxExtensionResponse> ShopBoxExtension(ShopBoxExtensionRequest request) 
        {
            // create path and map variables
            var path = "/api/Shop/BoxExtension";
            var queryParams = new Dictionary<string, string>();

            // Box extension forwards its request untouched, and the returned ApiRequest is typed
            // to ShopBoxExtensionResponse.
            return ApiClient.CallApi<ShopBoxExtensionResponse>(ApiClient.Settings.ShopBoxExtension, "POST", path, queryParams, request);
        }
        /// <summary>
        /// イベントショップアイテム一覧
        /// </summary>
        public static ApiRequest<ShopEventItemListResponse> ShopEventItemList(ShopEventItemListRequest request) 
        {
            // create path and map variables
            var path = "/api/Shop/EventItemList";
            var queryParams = new Dictionary<string, string>();

            // EventItemList and EventList are separate paths with their own request and response
            // types; calling one does not fetch the other.
            return ApiClient.CallApi<ShopEventItemListResponse>(ApiClient.Settings.ShopEventItemList, "POST", path, queryParams, request);
        }
        /// <summary>
        /// イベントショップ取引実行
        /// </summary>
        public static ApiRequest<ShopEventItemTradeResponse> ShopEventItemTrade(ShopEventItemTradeRequest request) 
        {
            // create path and map variables
            var path = "/api/Shop/EventItemTrade";
            var queryParams = new Dictionary<string, string>();

            // The trade request is passed through as given, as every request in this class is; no
            // data from an earlier list call is merged in here.
            return ApiClient.CallApi<ShopEventItemTradeResponse>(ApiClient.Settings.ShopEventItemTrade, "POST", path, queryParams, request);
        }
        /// <summary>
        /// イベントショップリスト
        /// </summary>
        public static ApiRequest<ShopEventListResponse> ShopEventList(ShopEventListRequest request) 
        {
            // create path and map variables
            var path = "/api/Shop/EventList";
            var queryParams = new Dictionary<string, string>();

            return ApiClient.CallApi<ShopEventListResponse>(ApiClient.Settings.ShopEventList, "POST", path, queryParams, request);
        }
        /// <summary>
        /// アイテムショップアイテム一覧
        /// </summary>
        public static ApiRequest<ShopItemListResponse> ShopItemList(ShopItemListRequest request) 
        {
            // create path and map variables
            var path = "/api/Shop/ItemList";
            var queryParams = new Dictionary<string, string>();

            // The item shop list and trade pair mirrors the event pair, differing only in path
            // segment, Settings member and the request and response types.
            return ApiClient.CallApi<ShopItemListResponse>(ApiClient.Settings.ShopItemList, "POST", path, queryParams, request);
        }
        /// <summary>
        /// アイテムショップ取引実行
        /// </summary>
        public static ApiRequest<ShopItemTradeResponse> ShopItemTrade(ShopItemTradeRequest request) 
        {
            // create path and map variables
            var path = "/api/Shop/ItemTrade";
            var queryParams = new Dictionary<string, string>();

            return ApiClient.CallApi<ShopItemTradeResponse>(ApiClient.Settings.ShopItemTrade, "POST", path, queryParams, request);
        }
        /// <summary>
        /// ゲーム内通貨(課金)商品リスト
        /// </summary>
        public static ApiRequest<ShopManaJewelProductListResponse> ShopManaJewelProductList(ShopManaJewelProductListRequest request) 
        {
            // create path and map variables
            var path = "/api/Shop/ManaJewelProductList";
            var queryParams = new Dictionary<string, string>();

            // The product list is its own endpoint, apart from the transaction calls, and the
            // class keeps no copy of it between calls.
            return ApiClient.CallApi<ShopManaJewelProductListResponse>(ApiClient.Settings.ShopManaJewelProductList, "POST", path, queryParams, request);
        }
        /// <summary>
        /// ゲーム内通貨取引検証
        /// </summary>
        public static ApiRequest<ShopManaJewelPurchaseVerifyResponse> ShopManaJewelPurchaseVerify(ShopManaJewelPurchaseVerifyRequest request) 
        {
            // create path and map variables
            var path = "/api/Shop/ManaJewelPurchaseVerify";
            var queryParams = new Dictionary<string, string>();

            // Verify is declared before transaction start, but declaration order has no effect.
            // Each verify call sends only what its own request holds, because the class keeps no
            // transaction state.
            return ApiClient.CallApi<ShopManaJewelPurchaseVerifyResponse>(ApiClient.Settings.ShopManaJewelPurchaseVerify, "POST", path, queryParams, request);
        }
        /// <summary>
        /// ゲーム内通貨取引開始
        /// </summary>
        public static ApiRequest<ShopManaJewelTransactionStartResponse> ShopManaJewelTransactionStart(ShopManaJewelTransactionStartRequest request) 
        {
            // create path and map variables
            var path = "/api/Shop/ManaJewelTransactionStart";
            var queryParams = new Dictionary<string, string>();

            // Transaction start returns an ApiRequest typed to
            // ShopManaJewelTransactionStartResponse; this method records nothing from it for a
            // later verify call.
            return ApiClient.CallApi<ShopManaJewelTransactionStartResponse>(ApiClient.Settings.ShopManaJewelTransactionStart, "POST", path, queryParams, request);
        }
    }
}
