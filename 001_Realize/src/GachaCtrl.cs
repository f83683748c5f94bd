/*
 * Builds the gacha catalogue from the server's gacha info and shows the current group, and runs a
 * draw. GachaInit first fetches the info and keeps the groups open at server time, sorted. It then
 * keeps their gachas, prunes the groups, builds the pickups and selects a group. DoGacha checks
 * the payment and starts ExecGacha. ExecGacha calls the server, counts the draw locally, plays the
 * presentation, prunes again and refreshes the top. GachaDatas and GachaUI singletons hold the
 * shared state. isGachaRunning keeps draws from overlapping.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using Assets.API.User;
using Assets.Game.Gacha.Top;
using Assets.Game.Tutorial;
using Realize.Api.Models.Enums;
using Realize.Net.Api;
using Realize.Net.Master;
using Realize.Net.Model;
using UnityEngine;

/// <summary>
/// The gacha top's flow: builds the catalogue (open groups less the pruned ones, with their pickups), shows the
/// current group, and runs a draw from its payment check through the server and the presentation back to the top.
/// </summary>
public class GachaCtrl : SingletonMonoBehaviour<GachaCtrl>
{
    /// <summary>
    /// Shown instead of drawing when CanPay fails.
    /// </summary>
    [SerializeField] GameObject paymentLessConfirmPopupPrefab = null;

    /// <summary>
    /// Set before the draw's first yield and cleared at its end or by Succeeded on error, so
    /// DoGacha ignores taps meanwhile.
    /// </summary>
    public bool isGachaRunning { get; private set; }

    public IEnumerator GachaInit()
    {
        var datas = GachaDatas.Instance;
        datas.MasterCache();
        yield return datas.ExecGachaInfoApi();
        // A failed info call stops here, before the lists are rebuilt or the UI touched.
        if (!datas.apiSuccess) yield break;

        // Server time decides which groups are open, not the device clock.
        DateTime now = ApiClient.ServerTime;
        datas.gachaGroupList = datas.mGachaGroupses.Where(g => IsOpen(g, now)).OrderBy(g => g.Sort).ToList();
        // A gacha is kept only if its group passed the open filter.
        datas.gachaList = datas.mGachases.Where(m => datas.gachaGroupList.Exists(g => g.Id == m.MGachaGroupId)).ToList();
        // Pruning runs before Pickups, so pickups are built only for the groups that remain.
        Prune(datas);
        datas.pickupItems = Pickups(datas);

        var ui = GachaUI.Instance;
        ui.BtnInit();
        // With no group to select, the tutorial switch and the display are skipped.
        if (!SelectGroup(datas, datas.nowGachaEmissionType)) yield break;
        if (TutorialStartupFlow.Instance != null) datas.ChangeTutorialGacha();
        IntoDate();
        ui.UpdateLimitedBtn();
    }

    /// <summary>Shows the current group: its pickup, big banner and draw buttons, and the tabs' state.</summary>
    public void IntoDate()
    {
        var datas = GachaDatas.Instance;
        var ui = GachaUI.Instance;
        if (datas.NowGachaGroup == null) return;
        datas.PickupIdInit();
        ui.ResetWindows();
        // NowPickUpItem is only asked when the current group has pickups; otherwise the pickup
        // panel stays as ResetWindows left it.
        var pickup = datas.pickupItems.Any(p => p.mGachaGroupId == datas.NowGachaGroup.Id) ? datas.NowPickUpItem() : null;
        if (pickup != null) ui.ChangePickupUi(pickup);
        ui.ChangeBigBannerUi();
        ui.ChangeNowButton();
        ui.UpdateChangeGachaEnabled();
    }

    public void DoGacha(MGachas mGacha)
    {
        if (isGachaRunning) return;
        // A null gacha only closes the draw window.
        if (mGacha == null)
        {
            GachaUI.Instance.isWindowShow = false;
            return;
        }
        if (!CanPay(mGacha))
        {
            var popup = Instantiate(paymentLessConfirmPopupPrefab).GetComponent<PaymentLessConfirmPopup>();
            // The popup goes under the UI's root so it sits over the gacha screen.
            popup.transform.SetParent(GachaUI.Instance.transform.root);
            popup.Setup(() => GachaUI.Instance.GoToShop(), () => GachaUI.Instance.isWindowShow = false);
            return;
        }
        StartCoroutine(ExecGacha(mGacha));
    }

    /// <summary>Jewels (paid ones only for ManaJewelOnly) or the stack item the draw costs.</summary>
    public static bool CanPay(MGachas mGacha)
    {
        switch ((GachaUsedItemType)mGacha.GachaUsedItemType)
        {
            case GachaUsedItemType.StackItem:
                var item = ApiUser.Instance.GetTStackItems().Find(t => t.MStackItemId == mGacha.UseMStackItemId);
                // A missing stack item cannot pay; a null quantity counts as 0. Example: cost 10,
                // held 9, gives false.
                return item != null && item.Quantity.GetValueOrDefault() >= mGacha.UseStackItemQuantity;
            case GachaUsedItemType.ManaJewelOnly:
                // Only the paid jewel count kept in GachaDatas is compared here.
                return GachaDatas.Instance.paidManaJewelQuantity >= mGacha.Price;
            default:
                // Other types compare the total mana jewels, with null taken as 0.
                return ApiUser.Instance.GetManaJewel().GetValueOrDefault() >= mGacha.Price;
        }
    }

    IEnumerator ExecGacha(MGachas mGacha)
    {
        isGachaRunning = true;
        var datas = GachaDatas.Instance;
        var ui = GachaUI.Instance;
        datas.nowSelectedGacha = mGacha;
        // Taken before the draw and the later pruning, so it reflects the box gacha at the time of
        // the draw.
        bool isBox = datas.NowBoxGacha() == mGacha;
        if (TutorialStartupFlow.Instance != null)
        {
            var api = GachaApi.GachaTutorialFixing(new GachaTutorialFixingRequest { MGachaId = mGacha.Id });
            yield return api.WaitForDone();
            // On error Succeeded has already cleared the flag and closed the window; the draw ends
            // without counting.
            if (!Succeeded(api)) yield break;
            GachaGacha.Instance.TutorialGacha(api);
        }
        else
        {
            var api = GachaApi.GachaExec(new GachaExecRequest { MGachaId = mGacha.Id });
            yield return api.WaitForDone();
            if (!Succeeded(api)) yield break;
            // The exec response is kept only on the normal path; the tutorial path does not store
            // it.
            datas.gachaExecResData = api;
            GachaGacha.Instance.ExcecGacha(api);
        }
        CountDraw(datas, mGacha, isBox);

        // The gacha canvas is hidden while the presentation plays and revived after it.
        ui.CanvasDead();
        yield return GachaGetSceneCtrl.Instance.Play();
        ui.CanvasRevive();

        // Re-pruning uses the new local counts; if the current group was pruned away, a group is
        // reselected by emission type.
        Prune(datas);
        if (datas.NowGachaGroup == null || !datas.gachaGroupList.Contains(datas.NowGachaGroup))
        {
            SelectGroup(datas, datas.nowGachaEmissionType);
        }
        IntoDate();
        ui.UpdateLimitedBtn();
        ui.isWindowShow = false;
        // Cleared last, after the UI is refreshed and the window closed.
        isGachaRunning = false;
    }

    bool Succeeded(ApiRequest api)
    {
        // On error this shows the game error, closes the window and clears the running flag, so
        // callers only need to stop.
        if (!api.IsError) return true;
        UIControler.Instance.OpenGameError(api);
        GachaUI.Instance.isWindowShow = false;
        isGachaRunning = false;
        return false;
    }

    /// <summary>The draw counts at once here (the server's states come with the next info fetch).</summary>
    static void CountDraw(GachaDatas datas, MGachas mGacha, bool isBox)
    {
        var state = datas.tUserGachaStates.Find(s => s.MGachaId == mGacha.Id);
        // A gacha never drawn gets a new state first; a null ExecCount counts as 0, so the first
        // draw gives 1.
        if (state == null) datas.tUserGachaStates.Add(state = new TUserGachaState { MGachaId = mGacha.Id, ExecCount = 0 });
        state.ExecCount = state.ExecCount.GetValueOrDefault() + 1;
        if (!isBox) return;
        // Box draws add max(1, FixedTurn + FixedBorderCount) plays. Example: FixedTurn 10 and
        // FixedBorderCount 0 add 10; both 0 add 1.
        for (int i = Math.Max(1, mGacha.FixedTurn + mGacha.FixedBorderCount); i > 0; i--) datas.GachaBoxPlayCountAdd();
    }

    static void Prune(GachaDatas datas)
    {
        datas.UpdateLimitedGachaGroup();
        datas.UpdateStepUpGachaGroup();
        datas.UpdateBoxGachaGroup();
    }

    /// <summary>The first group of the emission type, else the first group; then its banners.</summary>
    static bool SelectGroup(GachaDatas datas, int emissionType)
    {
        datas.ChangeGachaByEmissionType(emissionType);
        // Falls back to the first group of the sorted list when the emission type matches none.
        if (datas.NowGachaGroup == null && datas.gachaGroupList.Count > 0) datas.ChangeGachaByGroupId(datas.gachaGroupList[0].Id);
        if (datas.NowGachaGroup == null) return false;
        GachaUI.Instance.UpdateGachaBanner((GachaEmissionsItemType)datas.nowGachaEmissionType);
        GachaUI.Instance.ShowGachaBanner(datas.NowGachaGroup.Id);
        return true;
    }

    /// <summary>Open from StartDate to EndDate (either may be empty: no bound).</summary>
    static bool IsOpen(MGachaGroups group, DateTime now)
    {
        DateTime d;
        // An empty or unparsable StartDate sets no bound; before a parsed start the group is
        // closed.
        if (!string.IsNullOrEmpty(group.StartDate) && DateTime.TryParse(group.StartDate, CultureInfo.InvariantCulture, DateTimeStyles.None, out d) && now < d) return false;
        // A group stays open up to and including the parsed end time.
        if (!string.IsNullOrEmpty(group.EndDate) && DateTime.TryParse(group.EndDate, CultureInfo.InvariantCulture, DateTimeStyles.None, out d) && now > d) return false;
        return true;
    }

    /// <summary>Each group's pickups: the rewards of its PickUpMGachaRewardGroupId, in reward order.</summary>
    static List<GachaDatas.PickUpItem> Pickups(GachaDatas datas)
    {
        var items = new List<GachaDatas.PickUpItem>();
        var rewards = MasterDataCache.Instance.Get<MGachaRewards>();
        foreach (var group in datas.gachaGroupList)
        {
            // A group with PickUpMGachaRewardGroupId 0 gets no pickups.
            foreach (var reward in rewards.Where(r => r.MGachaRewardGroupId == group.PickUpMGachaRewardGroupId && group.PickUpMGachaRewardGroupId != 0))
            {
                // The id is the list count when the item is made; skipped rewards are never added,
                // so ids run 0, 1, 2 with no gaps.
                var item = new GachaDatas.PickUpItem { id = items.Count, pickupGachaId = reward.Id, mGachaGroupId = group.Id, type = reward.ItemType, sortPriority = reward.Id };
                switch ((ItemType)reward.ItemType)
                {
                    case ItemType.Hero:
                        item.hero = datas.mHeroeses.Find(h => h.Id == reward.ItemId);
                        // A reward whose master row is missing is skipped.
                        if (item.hero == null) continue;
                        item.name = item.hero.Name;
                        item.rareId = item.hero.MRareId;
                        item.passiveSkillFst = item.hero.HeroSkillName;
                        item.passiveSkillFstDesc = item.hero.HeroSkillDescription;
                        break;
                    case ItemType.Weapon:
                        item.weapon = datas.mWeaponses.Find(w => w.Id == reward.ItemId);
                        if (item.weapon == null) continue;
                        item.name = item.weapon.GetName();
                        item.rareId = item.weapon.MRareId;
                        item.mElements = MasterDataCache.Instance.Get<MElements>(item.weapon.MElementId);
                        // The reward's active skill overrides the weapon's first active skill when
                        // it is set.
                        item.activeSkill = MasterDataCache.Instance.Get<MWeaponActiveSkills>(reward.WeaponActiveSkillId != 0 ? reward.WeaponActiveSkillId : item.weapon.MWeaponActiveSkillId_1);
                        if (reward.WeaponPassiveSkillId != 0) item.weaponPassiveSkillId = reward.WeaponPassiveSkillId;
                        break;
                    case ItemType.Accessory:
                        item.accessory = datas.mAccessorieses.Find(a => a.Id == reward.ItemId);
                        if (item.accessory == null) continue;
                        item.name = item.accessory.Name;
                        item.rareId = item.accessory.MRareId;
                        break;
                    default:
                        // Other item types are not shown as pickups.
                        continue;
                }
                items.Add(item);
            }
        }
        return items;
    }
}
