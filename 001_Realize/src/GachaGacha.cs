/*
 * Turns a gacha draw response, or the fixed tutorial draw response, into display entries in the
 * get scene's GachaResultData and into updates of the cached player data in ApiUser. Each reward
 * goes through the accessory, weapon and hero helpers. Each helper appends the granted records to
 * a list and builds one display entry per granted or in-box id from the master record in
 * GachaDatas. The lists and the summed money are then pushed to ApiUser, and the get scene is
 * refreshed. The helpers read gachaDatas, which is set only in Start, so draws must be processed
 * after Start has run.
 */
using UnityEngine;
using System;
using System.Collections.Generic;
using System.Linq;
using Realize.Net.Api;
using Realize.Net.Model;
using Realize.Net;
using Realize.Net.Master;
using Realize.Security;
using Assets.Game.Common;
using Assets.Game.Common.Header;
using Assets.API.Net;
using Assets.API.User;

using UnityEngine.UI;


public class GachaGacha : SingletonMonoBehaviour<GachaGacha> 
{
	GachaDatas gachaDatas;

	// Use this for initialization
	void Start () {
		// Cached once; every master lookup in the result helpers reads this instance's lists.
		gachaDatas = SingletonMonoBehaviour<GachaDatas>.Instance;
	}
	
	/// <summary>
	/// GachaExec後のResponseから必要な情報を抜き出して保持するだけ。
	/// </summary>
	/// <param name="gachaExecResponse">Gacha exec response.</param>
	public void ExcecGacha(ApiRequest<GachaExecResponse> gachaExecResponse) 
	{
		List<TAccessory> accessories = new List<TAccessory>();
		List<TWeapon> weapons = new List<TWeapon>();
		List<TStackItem> items = new List<TStackItem>();
		List<THero> heroes = new List<THero>();
		int money = 0;

		GachaResultData gachaResultData = SingletonMonoBehaviour<GachaGetSceneCtrl>.Instance.gachaResultData;
		// Refreshed before any reward is read, because the helpers only append to dataList.
		gachaResultData.Refresh ();
		
		foreach(GachaReward gachaReward in gachaExecResponse.response.GachaRewards) 
		{
			// Rewards of any other type are skipped entirely and add nothing to the display list,
			// the inventory lists or the money total.
			if(gachaReward.GachaRewardType.Value == GachaRewardType.Normal || gachaReward.GachaRewardType.Value == GachaRewardType.EggMenZero) 
			{
				AcceResult(accessories,gachaReward.Reward, gachaResultData);
				WeaponResult(weapons, gachaReward.Reward, gachaResultData);
				HeroResult(heroes, gachaReward.Reward, gachaResultData);
				items.AddRange(gachaReward.Reward.StackItems);
				// InGameMoney is nullable and Value throws if a counted reward has none; amounts
				// are summed, e.g. 100 and 50 give one AddInGameMoney(150) call.
				money += gachaReward.Reward.InGameMoney.Value;
			}
		}

		// Appended to the same item list so it reaches ApiUser in the single UpdateTStackItems
		// call below.
		if (gachaExecResponse.response.AfterTStackItem != null) 
		{
			items.Add (gachaExecResponse.response.AfterTStackItem);
		}

		if (gachaExecResponse.response.ManaJewel != null)
		{
			// Updated only when the response includes it; the header refresh is skipped if no
			// header instance exists.
			SingletonMonoBehaviour<ApiUser>.Instance.SetManaJewel(gachaExecResponse.response.ManaJewel);
			HeaderSceneController header = SingletonMonoBehaviour<HeaderSceneController>.Instance;
			if (header != null) header.UpdateInfo();
		}
		SingletonMonoBehaviour<ApiUser>.Instance.UpdateTAccessory(accessories);
		SingletonMonoBehaviour<ApiUser>.Instance.UpdateTHeros(heroes);
		SingletonMonoBehaviour<ApiUser>.Instance.UpdateTWeapons(weapons);
		SingletonMonoBehaviour<ApiUser>.Instance.UpdateTStackItems(items);
		SingletonMonoBehaviour<ApiUser>.Instance.AddInGameMoney(money);

		//Refresh Gacha
		SingletonMonoBehaviour<GachaGetSceneCtrl>.Instance.RefreshData();
	}

	/// <summary>
	/// Gacha内で使う
	/// </summary>
	void AcceResult(List<TAccessory> accessories, DistributeResult reward, GachaResultData gachaResultData)
	{
		accessories.AddRange(reward.Accessories);
		// Display ids combine granted and in-box accessories, but only the granted ones go into
		// the inventory list; e.g. 2 granted and 1 in-box give 3 display entries and 2 inventory
		// records.
		List<int?> mAccessoryIds = reward.Accessories.Select(t => t.MAccessoryId).ToList();
		mAccessoryIds.AddRange(reward.InBoxAccessories.Select(t => t.MAccessoryId).ToList());
		
		List<MAccessories> mAccessoriesList = new List<MAccessories>();
		// First throws if the master list has no record with the id, so master data must cover
		// every reward; a repeated id yields a repeated display entry.
		for (int i = 0; i < mAccessoryIds.Count; i++)
			mAccessoriesList.Add(gachaDatas.mAccessorieses.First(m => m.Id == mAccessoryIds[i]));
		
		foreach(MAccessories mAccessories in mAccessoriesList) {
			GachaResultData.ResultData resultData = new GachaResultData.ResultData();
			resultData.id = mAccessories.Id;
			resultData.name = mAccessories.Name;
			resultData.type = GachaResultData.ResultData.Type.Accessories;
			resultData.rareId = mAccessories.MRareId;
			// Marked as newly acquired when the reward's NewItemIds contains the master id.
			resultData.isAcquired = reward.NewItemIds.Contains(resultData.id);

			gachaResultData.dataList.Add (resultData);
		}
	}
	void WeaponResult(List<TWeapon> weapons, DistributeResult reward, GachaResultData gachaResultData)
	{
		weapons.AddRange (reward.Weapons);
		// Same split as accessories: in-box weapons are shown but not added to the weapons list.
		List<int?> mWeaponIds = reward.Weapons.Select (t => t.MWeaponId).ToList ();
		mWeaponIds.AddRange(reward.InBoxWeapons.Select(t => t.MWeaponId).ToList());
		
		List<MWeapons> mWeaponsList = new List<MWeapons> ();
		for (int i = 0; i < mWeaponIds.Count; i++)
			mWeaponsList.Add (gachaDatas.mWeaponses.First (m => m.Id == mWeaponIds [i]));
		
		foreach (MWeapons mWeapons in mWeaponsList) 
		{
			GachaResultData.ResultData resultData = new GachaResultData.ResultData();
			resultData.id = mWeapons.Id;
			resultData.name = mWeapons.GetName();
			resultData.type = GachaResultData.ResultData.Type.Weapon;
			resultData.rareId = mWeapons.MRareId;
			resultData.isAcquired = reward.NewItemIds.Contains(resultData.id);

			gachaResultData.dataList.Add (resultData);
		}
	}
	void HeroResult(List<THero> heroes, DistributeResult reward, GachaResultData gachaResultData)
	{
		heroes.AddRange (reward.Heroes);
		List<int?> mHeroIds = reward.Heroes.Select (t => t.MHeroId).ToList ();
		mHeroIds.AddRange(reward.InBoxHeroes.Select(t => t.MHeroId).ToList());
		
		List<MHeroes> mHeroesList = new List<MHeroes> ();
		for (int i = 0; i < mHeroIds.Count; i++)
			mHeroesList.Add (gachaDatas.mHeroeses.First (m => m.Id == mHeroIds [i]));
		
		foreach (MHeroes mHeroes in mHeroesList) 
		{
			GachaResultData.ResultData resultData = new GachaResultData.ResultData();
			resultData.id = mHeroes.Id;
			resultData.name = mHeroes.Name;
			resultData.type = GachaResultData.ResultData.Type.Hero;
			resultData.rareId = mHeroes.MRareId;
			resultData.isAcquired = reward.NewItemIds.Contains(resultData.id);

			gachaResultData.dataList.Add (resultData);
		}
	}

	/// <summary>
	/// Handles the tutorial draw like ExcecGacha, but with a single reward, no reward-type filter
	/// and no AfterTStackItem or ManaJewel handling.
	/// </summary>
	public void TutorialGacha(ApiRequest<GachaTutorialFixingResponse> tutorialResponse) 
	{
		List<TAccessory> accessories = new List<TAccessory>();
		List<TWeapon> weapons = new List<TWeapon>();
		List<TStackItem> items = new List<TStackItem>();
		List<THero> heroes = new List<THero>();
		int money = 0;

		GachaResultData gachaResultData = SingletonMonoBehaviour<GachaGetSceneCtrl>.Instance.gachaResultData;
		gachaResultData.Refresh ();

		DistributeResult reward = tutorialResponse.response.Reward;
		AcceResult(accessories,reward, gachaResultData);
		WeaponResult(weapons, reward, gachaResultData);
		HeroResult(heroes, reward, gachaResultData);
		items.AddRange(reward.StackItems);
		money += reward.InGameMoney.Value;

		SingletonMonoBehaviour<ApiUser>.Instance.UpdateTAccessory(accessories);
		SingletonMonoBehaviour<ApiUser>.Instance.UpdateTHeros(heroes);
		SingletonMonoBehaviour<ApiUser>.Instance.UpdateTWeapons(weapons);
		SingletonMonoBehaviour<ApiUser>.Instance.UpdateTStackItems(items);
		SingletonMonoBehaviour<ApiUser>.Instance.AddInGameMoney(money);
		SingletonMonoBehaviour<GachaGetSceneCtrl>.Instance.RefreshData();
	}
}
