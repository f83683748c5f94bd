/*
 * Sends hero operations through ApiClient.CallApi. Each static method takes its own request model
 * and names a fixed path under /api/Hero. It creates an empty parameter dictionary, passes
 * everything with POST and the ApiClient.Settings member that shares the method's name, and hands
 * back the ApiRequest it receives. No method keeps state or calls another.
 */
using Realize.Net.Model;
using System.Collections.Generic;

namespace Realize.Net.Api
{
	/// <summary> ヒーロー API クラス </summary>
	public static class HeroApi
	{
		/// <summary> ヒーロー エピソード使用 </summary>
		public static ApiRequest<HeroEpisodeExecResponse> HeroEpisodeExec( HeroEpisodeExecRequest request )
		{
			// Each path is the method name minus its Hero prefix, so HeroEpisodeExec gives
			// /api/Hero/EpisodeExec; the one exception is HeroLimitBreakItemItem.
			string stubUrl = "/api/Hero/EpisodeExec";

			Dictionary<string,string> optionalParams = new Dictionary<string,string>();

			return ApiClient.CallApi<HeroEpisodeExecResponse>
			( ApiClient.Settings.HeroEpisodeExec, "POST" ,stubUrl ,optionalParams ,request );
		}

		/// <summary> ヒーロー エピソードリスト取得 </summary>
		public static ApiRequest<HeroEpisodeListResponse> HeroEpisodeList( HeroEpisodeListRequest request )
		{
			string stubUrl = "/api/Hero/EpisodeList";

			Dictionary<string,string> optionalParams = new Dictionary<string,string>();

			return ApiClient.CallApi<HeroEpisodeListResponse>
			( ApiClient.Settings.HeroEpisodeList, "POST" ,stubUrl ,optionalParams ,request );
		}

		/// <summary> ヒーロー 装備</summary>
		public static ApiRequest<HeroEquipmentResponse> HeroEquipment( HeroEquipmentRequest request )
		{
			string stubUrl = "/api/Hero/Equipment";

			Dictionary<string,string> optionalParams = new Dictionary<string,string>();

			return ApiClient.CallApi<HeroEquipmentResponse>
			( ApiClient.Settings.HeroEquipment, "POST" ,stubUrl ,optionalParams ,request );
		}

		/// <summary> ヒーロー お気に入り</summary>
		public static ApiRequest<HeroFavoriteResponse> HeroFavorite( HeroFavoriteRequest request )
		{
			string stubUrl = "/api/Hero/Favorite";

			Dictionary<string,string> optionalParams = new Dictionary<string,string>();

			return ApiClient.CallApi<HeroFavoriteResponse>
			( ApiClient.Settings.HeroFavorite, "POST" ,stubUrl ,optionalParams ,request );
		}

		/// <summary> 同じヒーローによる限界突破 </summary>
		public static ApiRequest<HeroLimitBreakIdenticalHeroResponse> HeroLimitBreakIdenticalHero( HeroLimitBreakIdenticalHeroRequest request )
		{
			// LimitBreakIdenticalHero and LimitBreakItem below are two endpoints with distinct
			// request and response types; neither method calls the other.
			string stubUrl = "/api/Hero/LimitBreakIdenticalHero";

			Dictionary<string,string> optionalParams = new Dictionary<string,string>();

			return ApiClient.CallApi<HeroLimitBreakIdenticalHeroResponse>
			( ApiClient.Settings.HeroLimitBreakIdenticalHero, "POST" ,stubUrl ,optionalParams ,request );
		}

		/// <summary> 限界突破 </summary>
		public static ApiRequest<HeroLimitBreakItemResponse> HeroLimitBreakItemItem( HeroLimitBreakItemRequest request )
		{
			// The method and its Settings member are both HeroLimitBreakItemItem, while the path
			// and model types use LimitBreakItem, so searching for one spelling will not find the
			// other.
			string stubUrl = "/api/Hero/LimitBreakItem";

			Dictionary<string,string> optionalParams = new Dictionary<string,string>();

			return ApiClient.CallApi<HeroLimitBreakItemResponse>
			( ApiClient.Settings.HeroLimitBreakItemItem, "POST" ,stubUrl ,optionalParams ,request );
		}

		/// <summary> クエスト編成の交換 </summary>
		public static ApiRequest<HeroQuestDeckResponse> HeroQuestDeck( HeroQuestDeckRequest request )
		{
			// QuestDeck posts a HeroQuestDeckRequest to /api/Hero/QuestDeck and adds no parameters
			// of its own.
			string stubUrl = "/api/Hero/QuestDeck";

			Dictionary<string,string> optionalParams = new Dictionary<string,string>();

			return ApiClient.CallApi<HeroQuestDeckResponse>
			( ApiClient.Settings.HeroQuestDeck, "POST" ,stubUrl ,optionalParams ,request );
		}

		/// <summary> 転生 </summary>
		public static ApiRequest<HeroReincarnationResponse> HeroReincarnation( HeroReincarnationRequest request )
		{
			// Reincarnation follows the same pattern: Settings.HeroReincarnation, POST, the fixed
			// path, an empty dictionary and the request.
			string stubUrl = "/api/Hero/Reincarnation";

			Dictionary<string,string> optionalParams = new Dictionary<string,string>();

			return ApiClient.CallApi<HeroReincarnationResponse>
			( ApiClient.Settings.HeroReincarnation, "POST" ,stubUrl ,optionalParams ,request );
		}
	}
}
