/*
 * Keeps the state the gacha screen works from: master tables, the user's gacha progress from the
 * server, and the currently selected gacha group. MasterCache loads the master tables and picks
 * the starting emission type. ExecGachaInfoApi fetches the user's draw and box states. The
 * Update*GachaGroup methods then remove finished or expired groups from gachaList and
 * gachaGroupList. ChangeGachaByEmissionType or ChangeGachaByGroupId sets NowGachaGroup, which the
 * is* properties, the Now* queries and the pickup methods all read, so a group must be selected
 * before any of them is used.
 */
using Assets.API;
using Assets.API.User;
using Assets.UI.Dialog;
using Realize.Api.Models.Enums;
using Realize.Net.Api;
using Realize.Net.Model;
using Realize.Net.Master;
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;

public class GachaDatas : SingletonMonoBehaviour<GachaDatas>
{
    public Transform itemRoot;
    public Transform heroRoot;
    /// <summary>
    /// Items shown in the pickup carousel, for all groups. They are filtered by mGachaGroupId and
    /// ordered by sortPriority when read. This must be assigned before PickupIdInit or
    /// NowPickUpItem runs, or those calls throw.
    /// </summary>
    public IEnumerable<PickUpItem> pickupItems;
    /// <summary>
    /// Index into the current group's pickup items. pickUpRange is the last valid index, the item
    /// count minus one, so it is -1 when the group has no items.
    /// </summary>
    private int nowPickUpId;
    private int pickUpRange;
    /// <summary>
    /// Box draws made locally since the last GachaInfo response. GetBoxGachaGetNum adds it to the
    /// server count, and EndExecGachaInfoApiProc resets it once the server states include those
    /// draws.
    /// </summary>
    private int playBoxGachaCount;
    /// <summary>
    /// gachaGroupList and gachaList are working lists that the Update methods shrink. The
    /// mGachaGroupses and mGachases fields hold the full master tables loaded by MasterCache.
    /// </summary>
    public List<MGachaGroups> gachaGroupList = new List<MGachaGroups>();
    public List<MGachas> gachaList = new List<MGachas>();
    public List<TUserGachaState> tUserGachaStates = new List<TUserGachaState>();
    public List<TUserGachaBoxState> tUserGachaBoxStates = new List<TUserGachaBoxState>();
    public List<MGachaGroups> mGachaGroupses;
    public List<MGachas> mGachases;
    public List<MHeroes> mHeroeses;
    public List<MWeapons> mWeaponses;
    public List<MAccessories> mAccessorieses;
    public List<MGachaPickups> mPickupses;

    public int paidManaJewelQuantity { get; private set; }

    public ApiRequest<GachaExecResponse> gachaExecResData { get; set; }

    public MGachaGroups NowGachaGroup { get; private set; }

    public int nowGachaEmissionType { get; private set; }

    /// <summary>
    /// The emission and type checks compare against NowGachaGroup without a null check, so they
    /// throw until a group is selected.
    /// </summary>
    public bool isGachaEmissionHero
    {
        get
        {
            return (NowGachaGroup.EmissionsItemType == 1);
        }
    }
    public bool isGachaEmissionWeapon
    {
        get
        {
            return (NowGachaGroup.EmissionsItemType == 2);
        }
    }
    public bool isGachaEmissionAcce
    {
        get
        {
            return (NowGachaGroup.EmissionsItemType == 3);
        }
    }
    /// <summary>
    /// A type-1 group with a single-draw entry and no box entry. A type-1 group that has a box
    /// entry counts as a box gacha instead, even if it also has a single-draw entry.
    /// </summary>
    public bool isNormalGacha
    {
        get
        {
            return (NowGachaGroup.GachaType == 1 &&
                    NowSingleGacha() != null &&
                    NowBoxGacha() == null);
        }
    }
    public bool isStepUpGacha
    {
        get
        {
            return (NowGachaGroup.GachaType == 2);
        }
    }
    public bool isBoxGacha
    {
        get
        {
            return (NowGachaGroup.GachaType == 1 &&
                    NowBoxGacha() != null);
        }
    }
    /// <summary>
    /// NowLimitedGacha returns null whenever a single-draw entry exists, so this needs a group with
    /// no single-draw entry but with a fixed-turn, time-limited entry.
    /// </summary>
    public bool isLimitedGacha
    {
        get
        {
            return (!isNormalGacha && NowLimitedGacha() != null);
        }
    }
    public MGachas nowSelectedGacha { get; set; }
    public bool apiSuccess { get; private set; }

    /// <summary>
    /// ガチャに使用するマスターデータ読み込み
    /// </summary>
    public void MasterCache()
    {
        nowGachaEmissionType = SingletonMonoBehaviour<ApiUser>.Instance.gachaTypeDefault;
        // A default of 0, or a value outside GachaEmissionsItemType, falls back to Hero.
        if (nowGachaEmissionType == 0 || !Enum.IsDefined(typeof(Realize.Api.Models.Enums.GachaEmissionsItemType), nowGachaEmissionType))
        {
            nowGachaEmissionType = (int)Realize.Api.Models.Enums.GachaEmissionsItemType.Hero;
        }
        // The default is consumed here: it is cleared, so the next call falls back to Hero unless
        // the value is set again.
        SingletonMonoBehaviour<ApiUser>.Instance.gachaTypeDefault = 0;
        mGachaGroupses = SingletonMonoBehaviour<MasterDataCache>.Instance.Get<MGachaGroups>();
        mGachases = SingletonMonoBehaviour<MasterDataCache>.Instance.Get<MGachas>();

        mHeroeses = SingletonMonoBehaviour<MasterDataCache>.Instance.Get<MHeroes>();
        mWeaponses = SingletonMonoBehaviour<MasterDataCache>.Instance.Get<MWeapons>();
        mAccessorieses = SingletonMonoBehaviour<MasterDataCache>.Instance.Get<MAccessories>();
        mPickupses = MasterData.SelectAll<MGachaPickups>();
    }

    public IEnumerator ExecGachaInfoApi()
    {
        yield return StartGachaInfoApiProc();
    }

    /// <summary>
    /// Retries the GachaInfo call until it succeeds. On a connection error, the error dialog's
    /// first callback does nothing, so closing it loops and retries. The second callback marks a
    /// cancel and changes to the title scene. Any other API error opens the game error and exits
    /// with apiSuccess still false.
    /// </summary>
    private IEnumerator StartGachaInfoApiProc()
    {
        apiSuccess = false;
        bool isCancel = false;
        ApiRequest<GachaInfoResponse> api = null;

        for (; ; )
        {
            api = GachaApi.GachaInfo(new GachaInfoRequest());
            yield return api.WaitForDone();

            if (api.IsConnectionError)
            {
                SingletonMonoBehaviour<DialogControler>.Instance.OpenErrorDialog(
                    24,
                    null,
                    (obj) =>
                    {
                    },
                    (obj) =>
                    {
                        isCancel = true;
                        SingletonMonoBehaviour<UIControler>.Instance.ChangeNextSceneTitle();
                    });
                // Waits until the dialog closes so that isCancel reflects the user's choice before
                // deciding whether to retry.
                yield return new WaitWhile(() => SingletonMonoBehaviour<DialogControler>.Instance.isShowDialog);
                if (isCancel)
                {
                    yield break;
                }
            }
            else if (api.IsError)
            {
                SingletonMonoBehaviour<UIControler>.Instance.OpenGameError(api);
                yield break;
            }
            else
            {
                break;
            }
        }

        // apiSuccess becomes true only on this path, so a caller can check it after yielding
        // ExecGachaInfoApi.
        apiSuccess = true;
        EndExecGachaInfoApiProc(api.response);
    }

    private void EndExecGachaInfoApiProc(GachaInfoResponse response)
    {
        tUserGachaStates = response.TUserGachaStates;
        tUserGachaBoxStates = response.TUserGachaBoxStates;
        // A missing paid quantity is treated as 0.
        paidManaJewelQuantity = (response.PaidManaJewelQuantity ?? 0);
        playBoxGachaCount = 0;
    }

    public MGachas NowSingleGacha()
    {
        // A single draw is the group's entry that is neither fixed-turn nor box-linked.
        // NowTenGacha picks the fixed-turn entry with no time limit, and NowLimitedGacha picks the
        // fixed-turn entry with one.
        return gachaList.Find(x => x.MGachaGroupId == NowGachaGroup.Id && !x.IsFixedTurn && x.MGachaBoxRewardGroupId == 0);
    }

    public MGachas NowTenGacha()
    {
        return gachaList.Find(x => x.MGachaGroupId == NowGachaGroup.Id && x.IsFixedTurn && x.PurchasabilityTimeFromAGameStart == 0);
    }

    /// <summary>
    /// 期間限定ガチャ
    /// </summary>
    /// <returns></returns>
    public MGachas NowLimitedGacha()
    {
        if (NowSingleGacha() != null)
        {
            return null;
        }
        return gachaList.Find(x => x.MGachaGroupId == NowGachaGroup.Id && x.IsFixedTurn && x.PurchasabilityTimeFromAGameStart != 0);
    }

    public MGachas NowStepupGacha()
    {
        // Returns the lowest step that the user has not executed yet. For example, with steps 1, 2
        // and 3 and a state showing step 1 executed, this returns step 2. With no states at all it
        // returns step 1, and once every step is executed it returns null.
        List<MGachas> lstGacha = gachaList.FindAll((MGachas data) => data.MGachaGroupId == NowGachaGroup.Id && data.Step > 0);
        if (lstGacha == null || lstGacha.Count == 0)
        {
            return null;
        }
        lstGacha.Sort((MGachas x, MGachas y) => x.Step - y.Step);
        foreach (var gacha in lstGacha)
        {
            if (tUserGachaStates == null || tUserGachaStates.Count == 0)
            {
                return gacha;
            }
            TUserGachaState state = tUserGachaStates.Find(s => s.MGachaId == gacha.Id && s.ExecCount >= 1);
            if (state == null)
            {
                return gacha;
            }
        }
        return null;
    }

    public int NowStepupGachaMaxStep()
    {
        // Counts the step entries rather than reading the highest Step value, so gaps in the step
        // numbers change the result.
        return gachaList.Count(data => data.MGachaGroupId == NowGachaGroup.Id && data.Step > 0);
    }

    public MGachas NowBoxGacha()
    {
        return gachaList.Find(data => data.MGachaGroupId == NowGachaGroup.Id && data.MGachaBoxRewardGroupId > 0);

    }

    public int GetBoxGachaTotalNum()
    {
        if (NowBoxGacha() == null)
        {
            return 0;
        }
        // The total is the number of reward rows in the box gacha's reward group.
        IEnumerable<MGachaBoxRewards> gachaChestGroup = SingletonMonoBehaviour<MasterDataCache>.Instance.Get<MGachaBoxRewards>()
            .Where(m => m.MGachaBoxRewardGroupId == NowBoxGacha().MGachaBoxRewardGroupId);
        return gachaChestGroup.Count();
    }

    public int GetBoxGachaGetNum()
    {
        if (NowBoxGacha() == null)
        {
            return 0;
        }
        var idList =
            SingletonMonoBehaviour<MasterDataCache>
            .Instance.Get<MGachaBoxRewards>()
            .Where(m => m.MGachaBoxRewardGroupId == NowBoxGacha().MGachaBoxRewardGroupId)
            .Select(x => x.Id)
            .ToList();

        // Obtained count is the local draws plus the server box states for this box gacha whose
        // reward belongs to the group. A state with a null MGachaBoxRewardId throws on .Value.
        return playBoxGachaCount + SingletonMonoBehaviour<GachaDatas>.Instance.tUserGachaBoxStates.Count(x => x.MGachaId == NowBoxGacha().Id && idList.Contains(x.MGachaBoxRewardId.Value));
    }

    public void GachaBoxPlayCountAdd()
    {
        ++playBoxGachaCount;
    }

    public void UpdateLimitedGachaGroup()
    {
        // Only Normal-type groups are checked here. A group with no gacha entries is always
        // removed.
        List<MGachaGroups> limitedGachaList = gachaGroupList.FindAll((MGachaGroups data) => data.GachaType == (int)Realize.Api.Models.Enums.GachaType.Normal);
        List<int> deleteGroupIdList = new List<int>();
        DateTime userCreateDate = SingletonMonoBehaviour<ApiUser>.Instance.GetTUser().UserCreateDate.Value;
        DateTime currentDate = Realize.Net.Api.ApiClient.ServerTime;
        // Account age is measured in server time, so the limit follows the server clock rather
        // than the device clock.
        TimeSpan premiumCountTime = currentDate - userCreateDate;
        foreach (var mGachaGroup in limitedGachaList)
        {
            List<MGachas> lstGacha = gachaList.FindAll((MGachas data) => data.MGachaGroupId == mGachaGroup.Id);
            if (lstGacha == null || lstGacha.Count == 0)
            {
                deleteGroupIdList.Add(mGachaGroup.Id);
                continue;
            }
            bool isDelete = false;
            foreach (var gacha in lstGacha)
            {
                // The limit is in hours. For example, 72 becomes 259200 seconds, and an account
                // created 80 hours ago (288000 seconds) removes the group. A limit of 0 means no
                // time limit.
                double lifeTime = gacha.PurchasabilityTimeFromAGameStart * 3600;
                if (lifeTime > 0 && premiumCountTime.TotalSeconds >= lifeTime)
                {
                    isDelete = true;
                    break;
                }
                // The loop stops at the first entry the user has not executed, so entries after it
                // are not checked against their time or count limits.
                if (tUserGachaStates == null || tUserGachaStates.Count == 0)
                {
                    break;
                }
                TUserGachaState state = tUserGachaStates.Find(s => s.MGachaId == gacha.Id && s.ExecCount >= 1);
                if (state == null)
                {
                    break;
                }
                // An ExecutableNum of 0 means unlimited. Otherwise, reaching the execution count
                // removes the group.
                if (gacha.ExecutableNum >= 1 && state.ExecCount >= gacha.ExecutableNum)
                {
                    isDelete = true;
                    break;
                }
            }
            if (isDelete)
            {
                deleteGroupIdList.Add(mGachaGroup.Id);
            }
        }
        // Entries are removed by group id before the groups themselves. Both lists shrink in
        // place, so a NowGachaGroup that has been removed still points at the old object.
        gachaList.RemoveAll((MGachas data) => deleteGroupIdList.Contains(data.MGachaGroupId));
        gachaGroupList.RemoveAll((MGachaGroups data) => deleteGroupIdList.Contains(data.Id));
    }

    public void UpdateStepUpGachaGroup()
    {

        // A step-up group is removed only when every step has a state with at least one execution.
        // A group with no steps is removed, and an empty state list keeps every group.
        List<MGachaGroups> lstGachaGroup = gachaGroupList.FindAll((MGachaGroups data) => data.GachaType == (int)Realize.Api.Models.Enums.GachaType.Stepup);
        List<int> deleteGroupIdList = new List<int>();
        foreach (var mGachaGroup in lstGachaGroup)
        {
            List<MGachas> lstGacha = gachaList.FindAll((MGachas data) => data.MGachaGroupId == mGachaGroup.Id && data.Step > 0);
            if (lstGacha == null || lstGacha.Count == 0)
            {
                deleteGroupIdList.Add(mGachaGroup.Id);
                continue;
            }
            bool isDelete = true;
            foreach (var gacha in lstGacha)
            {
                if (tUserGachaStates == null || tUserGachaStates.Count == 0)
                {
                    isDelete = false;
                    break;
                }
                TUserGachaState state = tUserGachaStates.Find(s => s.MGachaId == gacha.Id && s.ExecCount >= 1);
                if (state == null)
                {
                    isDelete = false;
                    break;
                }
            }
            if (isDelete)
            {
                deleteGroupIdList.Add(mGachaGroup.Id);
            }
        }
        gachaList.RemoveAll((MGachas data) => deleteGroupIdList.Contains(data.MGachaGroupId));
        gachaGroupList.RemoveAll((MGachaGroups data) => deleteGroupIdList.Contains(data.Id));
    }

    public void UpdateBoxGachaGroup()
    {
        List<MGachaGroups> normalGachaGroups = gachaGroupList.FindAll((MGachaGroups data) => data.GachaType == (int)Realize.Api.Models.Enums.GachaType.Normal);
        List<int> deleteGroupIdList = new List<int>();
        foreach (var mGachaGroup in normalGachaGroups)
        {
            // Normal groups without a box-linked entry are skipped.
            MGachas mGacha = gachaList.Find(data => data.MGachaGroupId == mGachaGroup.Id && data.MGachaBoxRewardGroupId > 0);
            if (mGacha == null)
            {
                continue;
            }

            var idList =
                SingletonMonoBehaviour<MasterDataCache>
                .Instance.Get<MGachaBoxRewards>()
                .Where(m => m.MGachaBoxRewardGroupId == mGacha.MGachaBoxRewardGroupId)
                .Select(x => x.Id)
                .ToList();
            var rewardNum = idList.Count;
            // Only server states count here; playBoxGachaCount is not included. For example, 10
            // rewards and 10 matching states remove the group. A reward group with no rows gives 0
            // >= 0, which also removes it.
            var resultNum = tUserGachaBoxStates.Count(x => x.MGachaId.Value == mGacha.Id && idList.Contains(x.MGachaBoxRewardId.Value));

            if (resultNum >= rewardNum)
            {
                deleteGroupIdList.Add(mGachaGroup.Id);
            }


        }
        gachaList.RemoveAll((MGachas data) => deleteGroupIdList.Contains(data.MGachaGroupId));
        gachaGroupList.RemoveAll((MGachaGroups data) => deleteGroupIdList.Contains(data.Id));
    }

    /// <summary>
    /// 次のピックアップを表示
    /// </summary>
    /// <returns>表示しているItemのID</returns>
    public int NextPickupId()
    {
        // Cycles through the indexes. With pickUpRange 2 (three items), successive calls return 1,
        // 2, 0, 1 and so on. With a range of -1 the index stays 0.
        if (nowPickUpId < pickUpRange)
        {
            nowPickUpId++;
        }
        else
        {
            nowPickUpId = 0;
        }
        return nowPickUpId;
    }

    /// <summary>
    /// 表示しているピックアップのIDを初期化
    /// </summary>
    public void PickupIdInit()
    {
        nowPickUpId = 0;
        // Must run after selecting a group and after pickupItems is set, because the range depends
        // on both.
        pickUpRange = pickupItems.Count(rewardgroup => rewardgroup.mGachaGroupId == NowGachaGroup.Id) - 1;
    }

    /// <summary>
    /// ピックアップ結果を返す
    /// </summary>
    /// <returns>ピックアップ結果</returns>
    public PickUpItem NowPickUpItem()
    {
        // Step-up groups and accessory groups show no pickup.
        if (isStepUpGacha || isGachaEmissionAcce)
        {
            return null;
        }
        // ElementAt throws ArgumentOutOfRangeException when the current group has no pickup items,
        // or when nowPickUpId is past the range.
        return pickupItems.OrderBy(e => e.sortPriority).Where(rewardgroup => rewardgroup.mGachaGroupId == NowGachaGroup.Id).ElementAt(nowPickUpId);
    }

    /// <summary>
    /// True only when the user has a state for the gacha and the master entry sets a nonzero limit
    /// that the execution count has reached. A null ExecCount throws on .Value.
    /// </summary>
    public bool isPlayLimitOver(int mGachaId)
    {
        TUserGachaState userState = tUserGachaStates.Find(x => x.MGachaId == mGachaId);
        if (userState == null)
        {
            return false;
        }
        // The lookup uses the full master list, so gachas already removed from gachaList are still
        // found.
        MGachas gacha = mGachases.Find(x => x.Id == mGachaId);
        if (gacha == null || gacha.ExecutableNum == 0)
        {
            return false;
        }
        return (userState.ExecCount.Value >= gacha.ExecutableNum);
    }

    /// <summary>
    /// ガチャグループを変更する、(画面選択)
    /// </summary>
    /// <param name="mGachaEmissionsItemType">ボタンから入力したいプロパティを送り込む</param>
    public void ChangeGachaByEmissionType(int mGachaEmissionsItemType)
    {
        nowGachaEmissionType = mGachaEmissionsItemType;
        // The first group with this emission type is chosen. If there is none, NowGachaGroup
        // becomes null and the group-based properties throw. pickUpRange is not recomputed here,
        // so PickupIdInit should follow.
        NowGachaGroup = gachaGroupList.Find(x => x.EmissionsItemType == mGachaEmissionsItemType);
        nowPickUpId = 0;
    }

    /// <summary>
    /// ガチャグループを変更する、(ガチャグループIdを指定する)
    /// </summary>
    /// <param name="mGachaGroupId">ガチャグループId</param>
    public void ChangeGachaByGroupId(int mGachaGroupId)
    {
        // An unknown id makes NowGachaGroup null, and the next line then throws.
        NowGachaGroup = gachaGroupList.Find(x => x.Id == mGachaGroupId);
        nowGachaEmissionType = NowGachaGroup.EmissionsItemType;
        nowPickUpId = 0;
    }

    /// <summary>
    /// チュートリアルガチャに切り替える
    /// </summary>
    public void ChangeTutorialGacha()
    {
        // Collects group ids of entries that are not box-linked, are fixed-turn and have no time
        // limit, the same rule NowTenGacha uses. It then takes the first type-1 Hero group among
        // them. If no group matches, the selection and banner stay unchanged.
        List<int> mGachaIdList = gachaList.Where(m => m.MGachaBoxRewardGroupId == 0 && m.IsFixedTurn && m.PurchasabilityTimeFromAGameStart == 0).Select(m => m.MGachaGroupId).ToList();
        MGachaGroups gachaGroup = gachaGroupList.Find(m => m.GachaType == 1 && mGachaIdList.Contains(m.Id) && (int)Realize.Api.Models.Enums.GachaEmissionsItemType.Hero == m.EmissionsItemType);

        if (gachaGroup != null)
        {
            ChangeGachaByGroupId(gachaGroup.Id);
            // The banner is updated after switching, so it reflects the emission type the group
            // switch just set.
            SingletonMonoBehaviour<GachaUI>.Instance.UpdateGachaBanner((Realize.Api.Models.Enums.GachaEmissionsItemType)nowGachaEmissionType);
            SingletonMonoBehaviour<GachaUI>.Instance.ShowGachaBanner(gachaGroup.Id);
        }
    }

    /// <summary>
    /// Display data for one pickup entry. String fields default to empty and skill levels default
    /// to 1, so unset fields still render. mGachaGroupId ties the entry to a group, and
    /// sortPriority sets its order in the carousel.
    /// </summary>
    public class PickUpItem
    {
        public int id;
        public int pickupGachaId;
        public int mGachaGroupId;
        public int type;
        public int rareId;
        public MElements mElements;
        public string name = string.Empty;
        public string roleName = string.Empty;
        public string styleName = string.Empty;
        public string activeSkill1 = string.Empty;
        public string activeSkill2 = string.Empty;
        public string activeSkill3 = string.Empty;
        public string activeSkill1Desc = string.Empty;
        public string activeSkill2Desc = string.Empty;
        public string activeSkill3Desc = string.Empty;
        public int activeSkill1Lv = 1;
        public int activeSkill2Lv = 1;
        public int activeSkill3Lv = 1;
        public string passiveSkillFst = string.Empty;
        public string passiveSkillSec = string.Empty;
        public string passiveSkillThi = string.Empty;
        public string passiveSkillFstDesc = string.Empty;
        public string passiveSkillSecDesc = string.Empty;
        public string passiveSkillThiDesc = string.Empty;
        public int passiveSkill1Lv = 1;
        public int passiveSkill2Lv = 1;
        public int passiveSkill3Lv = 1;
        public string treasureSkill1 = string.Empty;
        public string treasureSkill2 = string.Empty;
        public string treasureSkill1Desc = string.Empty;
        public string treasureSkill2Desc = string.Empty;
        public int vtl;
        public int itl;
        public int atk;
        public int def;
        public int matk;
        public int mdef;
        public MHeroes hero;
        public MWeapons weapon;
        public MAccessories accessory;
        public MWeaponActiveSkills activeSkill;
        public int? weaponPassiveSkillId;
        public int coolDown1;
        public int cost1;
        public int coolDown2;
        public int cost2;
        public int coolDown3;
        public int cost3;
        public int sortPriority;
    }
}
