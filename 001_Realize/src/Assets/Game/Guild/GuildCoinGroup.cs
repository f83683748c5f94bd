/*
 * Shows red guild-coin amounts in a single text field. Each public overload turns its source
 * (investment totals, member investments or facility costs) into a list of Data and passes it to
 * the private SetGuildCoinsData, which resets the text to zero and then writes the red coin's
 * quantity. SetParsonalGuildCoin subtracts invested amounts from the user's stack items, pushes
 * the reduced items back to ApiUser and keeps the red count for GetGuildCoinNum.
 * SetLevelUpNeedCoins instead shows how many red coins a level-up still needs.
 */
using Assets.API.User;
using Realize.Net.Master;
using Realize.Net.Model;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

namespace Assets.Game.Guild
{
	public class GuildCoinGroup : MonoBehaviour
	{
		private const int RED_GUILD_COIN_ID = 4120001;

		[SerializeField]
		private Text redCoinText;

		private int haveGuildCoin;

		/// <summary>
		/// Item id and quantity in a common form, so each source type can use the same display
		/// step.
		/// </summary>
		public class Data
		{
			public int mStackItemId;
			public long quantity;
		}

		/// <summary>
		/// Only the red amount is displayed; the other three arguments are ignored. "N0" adds digit
		/// grouping, so 12345 shows as 12,345 in cultures that use commas.
		/// </summary>
		public void SetCoinsText(int red, int yellow, int blue, int purple)
		{
			redCoinText.text = red.ToString("N0");
		}

		//パーソナルギルドコインセット
		public void SetParsonalGuildCoin(List<InvestmentMStakItemInfo> param = null)
		{
			List<TStackItem> tStackItems = SingletonMonoBehaviour<ApiUser>.Instance.GetTStackItems();

			List<Data> guildCoinData = new List<Data>();

			foreach (TStackItem item in tStackItems)
			{
				int quantity = item.Quantity.Value;
				//投資情報があった場合、投資額を引く
				if (param != null)
				{
					InvestmentMStakItemInfo investmentTotalHas = param.Find(x => x.MStackItemId == item.MStackItemId);
					if (investmentTotalHas != null)
					{
						//合計数量
						quantity = quantity - (int)investmentTotalHas.Quantity.Value;
						// The net value is stored on the item so that UpdateTStackItems below
						// receives it. For example, 1000 held minus 300 invested gives 700.
						item.Quantity = quantity;
					}
				}

				guildCoinData.Add(new Data() { mStackItemId = item.MStackItemId.Value, quantity = quantity });
			}
			SetGuildCoinsData(guildCoinData);

			// If the user holds no red coins, GetGuildCoinNum returns 0.
			Data redGuildCoin = guildCoinData.Find(x => x.mStackItemId == RED_GUILD_COIN_ID);
			if (redGuildCoin != null)
			{
				haveGuildCoin = (int)redGuildCoin.quantity;
			}
			else
			{
				haveGuildCoin = 0;
			}

			SingletonMonoBehaviour<ApiUser>.Instance.UpdateTStackItems(tStackItems);
		}

		public void SetLevelUpNeedCoins(List<MGuildLvUpRequestItems> levelUpNeedCoinsData, List<InvestmentMStakItemInfo> totalGuildCoins)
		{
			foreach (MGuildLvUpRequestItems levelUpNeedCoin in levelUpNeedCoinsData)
			{
				InvestmentMStakItemInfo investmentItem = totalGuildCoins.Find(x => x.MStackItemId == levelUpNeedCoin.MStackItemId);

				long nowPointAmount = investmentItem != null ? investmentItem.Quantity.Value : 0;

				// Coins already invested beyond the requirement are clamped to zero: a requirement
				// of 500 with 650 invested gives -150, which is shown as 0.
				long balance = levelUpNeedCoin.Quantity - nowPointAmount;

				if (balance < 0)
				{
					balance = 0;
				}

				switch (levelUpNeedCoin.MStackItemId)
				{
					case RED_GUILD_COIN_ID:
						// Written without the "N0" grouping that the other display paths use.
						redCoinText.text = balance.ToString();
						break;
					default:
						break;
				}
			}
		}

		//TInvestmentItemsからのセット
		public void SetGuildCoinsData(List<InvestmentMStakItemInfo> nowInvestmentTStakItemInfos)
		{
			List<Data> datas = new List<Data>();
			foreach (InvestmentMStakItemInfo nowInvestmentTStakItemInfo in nowInvestmentTStakItemInfos)
			{
				datas.Add(new Data() { mStackItemId = nowInvestmentTStakItemInfo.MStackItemId.Value, quantity = nowInvestmentTStakItemInfo.Quantity.Value });
			}
			SetGuildCoinsData(datas);
		}

		//投資情報からの取得
		public void SetGuildCoinsData(List<TGuildMemberInvestment> memberInvestments)
		{
			List<Data> datas = new List<Data>();
			// A null list still passes through the reset, so the text shows 0.
			if (memberInvestments != null)
			{
				foreach (TGuildMemberInvestment memberInvestment in memberInvestments)
				{
					datas.Add(new Data() { mStackItemId = memberInvestment.InvestmentMStakItemId.Value, quantity = memberInvestment.InvestmentQuantity.Value });
				}
			}
			SetGuildCoinsData(datas);
		}

		public void SetGuildCoinsData(List<MGuildFacilityCostItems> costItems)
		{
			List<Data> datas = new List<Data>();
			foreach (MGuildFacilityCostItems costItem in costItems)
			{
				datas.Add(new Data() { mStackItemId = costItem.MStackItemId, quantity = costItem.Quantity });
			}
			SetGuildCoinsData(datas);
		}

		private void SetGuildCoinsData(List<Data> datas)
		{
			// Resetting first means a source with no red entry shows 0. If the list holds more
			// than one red entry, the last one wins.
			SetCoinsText(0, 0, 0, 0);

			foreach (Data data in datas)
			{
				switch (data.mStackItemId)
				{
					case RED_GUILD_COIN_ID:
						redCoinText.text = data.quantity.ToString("N0");
						break;
					default:
						break;
				}
			}
		}

		public int GetGuildCoinNum()
		{
			return haveGuildCoin;
		}
	}
}
