/*
 * Drives the gacha top screen: it wires the buttons through the shared UIButtonController, shows
 * the picked-up hero, weapon or accessory for the current gacha group, and sends every draw button
 * to GachaCtrl.DoGacha with the MGachas that GachaDatas currently reports. GachaDatas holds the
 * shared selection state (current group, emission type, and the normal, step-up, box or limited
 * flags). The switch and banner handlers change that state first, then ask GachaCtrl to refresh,
 * and then rebuild the banner list and the limited-time area here. Start must run before BtnInit,
 * because BtnInit uses the controller cached in Start. A coroutine counts down a limited gacha's
 * remaining time from the user's creation date, and the rate button opens a web view whose query
 * string carries the current gacha's fixed-draw settings.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using Assets.API.User;
using Assets.Game.Common;
using Assets.Game.Gacha;
using Assets.Game.Gacha.Top;
using Assets.Game.Menu;
using Assets.Game.Shop;
using Assets.Game.Util;
using Assets.UI.Button;
using Assets.UI.Dialog;
using Realize.Api.Models.Enums;
using Realize.Net.Api;
using Realize.Net.Master;
using Realize.Net.Model;
using Realize.UI.Banner;
using UnityEngine;
using UnityEngine.UI;

public class GachaUI : SingletonMonoBehaviour<GachaUI>
{
    /// <summary>
    /// One row of star objects. The show methods light a single star in a row, at index rareId - 1,
    /// so each row needs at least as many entries as the highest rarity id.
    /// </summary>
    [Serializable]
    public class Stars
    {
        public GameObject[] stars;
    }

    /// <summary>
    /// Draw buttons for one emission type. ChangeNowButton picks the entry with First by emission
    /// type, so every type that can be current needs an entry here.
    /// </summary>
    [Serializable]
    public class GachaTypes
    {
        public GachaEmissionsItemType emissionItemType;
        public GachaButton normalGachaButton;
        public GachaButton tenGachaButton;
    }

    /// <summary>
    /// Inspector-bound panel for one emission type, found with First by the current group's
    /// EmissionsItemType. The hero path null-checks most optional fields; the weapon path writes
    /// pickupNameText and styleText without a check.
    /// </summary>
    [Serializable]
    public class PickupItemInfo
    {
        public GachaEmissionsItemType emissionItemType;
        public GameObject pickupInfoParent;
        public BannerImage bigBanner;
        public Text pickupNameText;
        public Text pickupHeroCvText;
        public Image icon;
        public Image roleIcon;
        public Image styleIcon;
        public Image elementIcon;
        public Text vitText;
        public Text intText;
        public Text atkText;
        public Text defText;
        public Text rollText;
        public Text styleText;
        public ActiveSkillUI[] activeSkillUI;
        public GameObject[]  passiveSkillWindows;
        public Text[] passiveSkillTexts;
        public Text[] passiveSkillDescriptionTexts;
    }

    [Serializable]
    public class ActiveSkillUI : ActiveSkillCoroutine.ActiveSkillUIClass
    {
        /// <summary>
        /// The numeric value, cast to int, is passed as the skill slot when a hero's active skill
        /// is loaded, so values 1 to 3 select the first to third skill.
        /// </summary>
        public enum ActiveSkillType
        {
            activeSkill1 = 1,
            activeSkill2 = 2,
            activeSkill3 = 3
        }

        public ActiveSkillType infoType;
    }

    /// <summary>
    /// Set by ChangePickupUi from the panel's emission type; ShowGachaReward reads it to choose
    /// between the hero and the weapon of activeItem.
    /// </summary>
    private GachaMode gachaMode;

    [SerializeField] private Text[] limitedPriceText;
    [SerializeField] private Text limitedInfoText;

    public GameObject dimWindow;

    [SerializeField] private GachaBannerMenu gachaBannerMenu;
    [SerializeField] private Stars[] rareStars;

    [SerializeField] private PickupItemInfo[] pickupInfos;

    /// <summary>
    /// One entry per emission type; ChangeNowButton hides all of them and then shows only the pair
    /// for the current type.
    /// </summary>
    [SerializeField]
    private GachaTypes[] nowGachaTypeses;

    public CanvasGroup gachaCanvasGroup;

    [SerializeField] private UIButton normalGachaButton;
    [SerializeField] private UIButton tenHeroGachaButton;
    [SerializeField] private UIButton tenWeaponGachaButton;
    [SerializeField] private UIButton tenAcceGachaButton;

    [SerializeField] private GachaButton limitedHeroGachaButton;
    [SerializeField] private GachaButton limitedWeaponGachaButton;

    [SerializeField] private UIButtonSwitch changeHeroGachaButton;
    [SerializeField] private UIButtonSwitch changeWeaponGachaButton;
    [SerializeField] private UIButtonSwitch changeAcceGachaButton;

    [SerializeField] private UIButton rateShowButton;

    //詳細
    [SerializeField] private UIButton heroDetailButton;
    [SerializeField] private UIButton weaponDetailButton;

    [SerializeField] private GachaInfoStepUp gachaInfoStepUp;
    [SerializeField] private GachaInfoBox gachaInfoBox;
    [SerializeField] private GameObject limitedGachaParent;

    /// <summary>
    /// Switched with Canvas.enabled in CanvasDead and CanvasRevive, which stops drawing without
    /// deactivating the GameObjects.
    /// </summary>
    [SerializeField] private Canvas[] canvases;

    /// <summary>
    /// Set to true by every draw handler and by ShowGachaReward; in the code shown, only the reward
    /// popup's close event sets it back to false.
    /// </summary>
    [NonSerialized] public bool isWindowShow = false;

    private GachaDatas gachaDatas;

    [SerializeField] private HeroSpineItem heroSpine;
    [SerializeField] private GameObject heroModelBg;
    [SerializeField] private GameObject weaponModelBg;

    [SerializeField] private GameObject gachaRewardInfoPopupPrefab;

    [SerializeField] private Realize.UI.Icon.UiStatusIcon uiStatusIcon;

    private UIButtonController ctrl;
    /// <summary>
    /// Last item passed to one of the PickUp*Show methods; ShowGachaReward takes the hero or the
    /// weapon from it.
    /// </summary>
    private GachaDatas.PickUpItem activeItem;
    /// <summary>
    /// Kept so UpdateLimitedBtn can stop the running countdown before it starts a new one for
    /// another group.
    /// </summary>
    private Coroutine limitedTimeCoroutine;


    /// <summary>
    /// Caches both singletons. BtnInit dereferences ctrl, so it only works once this has run.
    /// </summary>
    private void Start()
    {
        gachaDatas = SingletonMonoBehaviour<GachaDatas>.Instance;
        ctrl = SingletonMonoBehaviour< UIButtonController >.Instance;
    }

    /// <summary>
    /// Registers click handlers. The three ten-draw buttons share TenGachaBtn, because the gacha
    /// drawn comes from GachaDatas and not from the button that was pressed. Step-up and box panels
    /// use their own callback fields instead of the controller.
    /// </summary>
    public void BtnInit()
    {
        ctrl.SetupButton(normalGachaButton, null, OneGachaBtn);
        ctrl.SetupButton(tenHeroGachaButton, null, TenGachaBtn);
        ctrl.SetupButton(tenWeaponGachaButton, null, TenGachaBtn);
        ctrl.SetupButton(tenAcceGachaButton, null, TenGachaBtn);
        ctrl.SetupButton(limitedHeroGachaButton.GetComponent<UIButton>(), null, LimitedGachaBtn);
        ctrl.SetupButton(limitedWeaponGachaButton.GetComponent<UIButton>(), null, LimitedGachaBtn);

        gachaInfoStepUp.onClickCallback = ClickStepUpGachaBtn;
        gachaInfoBox.onClickCallback = ClickBoxGachaBtn;

        // The switch buttons use the eButtonType.Init overload; they are later enabled and
        // disabled by id, so the current type cannot be pressed again.
        ctrl.SetupButton(changeHeroGachaButton, ChangeHeroGachaBtn, eButtonType.Init);
        ctrl.SetupButton(changeWeaponGachaButton, ChangeWeaponGachaBtn, eButtonType.Init);
        ctrl.SetupButton(changeAcceGachaButton, ChangeAcceGachaBtn, eButtonType.Init);

        ctrl.SetupButton(rateShowButton, null, RateShowBtn);

        ctrl.SetupButton(heroDetailButton, ShowGachaReward, eButtonType.Init);
        ctrl.SetupButton(weaponDetailButton, ShowGachaReward, eButtonType.Init);

        // When a banner flick settles, the group id it reports becomes the current group, in the
        // same way as a direct banner choice.
        gachaBannerMenu.onBannerFlickEndCallback = (gachaGroupId) =>
        {
            ChangeBannerGachaBtn(gachaGroupId);
        };
    }

    /// <summary>
    /// Hides every pickup panel and big banner and both model backgrounds. ChangePickupUi calls it
    /// before it shows another type's panel, so only one panel stays visible.
    /// </summary>
    public void ResetWindows()
    {
        for (int i = 0; i < pickupInfos.Length; i++)
        {
            pickupInfos[i].pickupInfoParent.SetActive(false);
            pickupInfos[i].bigBanner.gameObject.SetActive(false);
        }

        heroModelBg.SetActive(false);
        weaponModelBg.SetActive(false);
    }

    /// <summary>
    /// Looks up the single master stack item whose StackItemType equals 5, then the user's stack
    /// entry with that master id. If the user has no entry, the text shows "0".
    /// </summary>
    public void UpdateManaPieceNum()
    {
        var material =
            MasterDataCache.Instance.Get<Realize.Net.Master.MStackItems>()
                .Find(m => m.StackItemType == 5);

        var stackItem = ApiUser.Instance.GetTStackItems().Find(t => t.MStackItemId == material.Id);

        haveManaPieceText.text = stackItem != null ? stackItem.Quantity.ToString() : "0";
    }

    //大きい画像の変更
    public void ChangeBigBannerUi()
    {
        // Takes the pickup panel for the current group's emission type and loads that group's big
        // banner image asynchronously from its path.
        var pickup =
            pickupInfos.First(p => (int)p.emissionItemType == gachaDatas.NowGachaGroup.EmissionsItemType);

        if (pickup != null)
        {
            pickup.bigBanner.gameObject.SetActive(true);
            pickup.bigBanner.LoadWWWAsync(gachaDatas.NowGachaGroup.BigBannerImagePath, null);
        }
    }

    //新たに1つのガチャに変更があったら
    public void ChangePickupUi(GachaDatas.PickUpItem item)
    {
        // Clears every star in every rarity row first; the show methods then light exactly one, so
        // a lower rarity never keeps stars from the previous pickup.
        for (int i = 0; i < rareStars.Length; i++)
        {
            for (int j = 0; j < rareStars[i].stars.Length; j++)
            {
                rareStars[i].stars[j].SetActive(false);
            }
        }
        
        PickupItemInfo info =
            pickupInfos.First(p => (int)p.emissionItemType == gachaDatas.NowGachaGroup.EmissionsItemType);

        // The panel is reset only when it is not already active. Switching to another emission
        // type hides the other panels and banners, while a pickup change within the same type
        // leaves the current big banner untouched.
        if (!info.pickupInfoParent.activeSelf)
        {
            this.ResetWindows();
            info.pickupInfoParent.SetActive(true);
        }

        // Sets gachaMode together with filling the panel, so a later detail button press opens the
        // reward popup that matches the panel on screen.
        switch (info.emissionItemType)
        {
            case GachaEmissionsItemType.Hero:
                PickUpHeroShow(item, info);
                gachaMode = GachaMode.Hero;
                break;
            case GachaEmissionsItemType.Weapon:
                PickUpWeaponShow(item, info);
                gachaMode = GachaMode.Weapon;
                break;
            case GachaEmissionsItemType.Accessory:
                PickUpAcceShow(item, info);
                gachaMode = GachaMode.Accessory;
                break;
        }

        if (info.pickupNameText != null)
        {
            info.pickupNameText.text = item.name;
        }
    }


    /// <summary>
    /// Fills the hero panel. Every passive text slot gets the first passive skill and its
    /// description, and each active skill slot loads the hero's skill at the slot's infoType. One
    /// star in row 1 is lit, and the spine model is started in gacha-top mode.
    /// </summary>
    public void PickUpHeroShow(GachaDatas.PickUpItem item, PickupItemInfo pickupInfo)
    {
        this.activeItem = item;
        
        if (pickupInfo.roleIcon != null)
        {
            pickupInfo.roleIcon.sprite = uiStatusIcon.GetRoleBigSprite(item.hero.MRoleId);
        }

        if (pickupInfo.styleIcon != null)
        {
            pickupInfo.styleIcon.sprite = uiStatusIcon.GetStyleBigSprite(item.hero.MStyleId);
        }

        if (pickupInfo.pickupNameText != null)
        {
            pickupInfo.pickupNameText.text = item.name;
        }

        if (pickupInfo.rollText != null)
        {
            pickupInfo.rollText.text = item.roleName;
        }

        if (pickupInfo.pickupHeroCvText != null && item.hero != null)
        {
            pickupInfo.pickupHeroCvText.text = string.IsNullOrEmpty(item.hero.Cv) ? "-" : item.hero.Cv;
        }

        if (pickupInfo.styleText != null)
        {
            pickupInfo.styleText.text = item.styleName;
        }

        for (int i = 0; i < pickupInfo.passiveSkillTexts.Length; i++)
        {
            pickupInfo.passiveSkillTexts[i].text = item.passiveSkillFst;
        }

        for (int i = 0; i < pickupInfo.passiveSkillDescriptionTexts.Length; i++)
        {
            pickupInfo.passiveSkillDescriptionTexts[i].text = item.passiveSkillFstDesc;
        }

        ActiveSkillUI actUi = new ActiveSkillUI();
        for (int i = 0; i < pickupInfo.activeSkillUI.Length; i++)
        {
            actUi = pickupInfo.activeSkillUI[i];
            ActiveSkillCoroutine.LoadHeroActiveSkill(item.hero,
                actUi.mp, actUi.coolDown, actUi.level,
                actUi.mpTitle, actUi.coolDownTitle, actUi.levelTitle,
                actUi.description, actUi.name, actUi.icon, (int)actUi.infoType, 1, true);
        }

        // Row 1 holds the hero stars; with rareId 3, stars[2] is lit.
        rareStars[1].stars[item.rareId - 1].SetActive(true);

        heroModelBg.SetActive(true);
        weaponModelBg.SetActive(false);

        this.heroSpine.Init(item.hero.Id, HeroSpineItem.MODE.GACHA_TOP, null);
    }

    /// <summary>
    /// Returns the text between the first sFst and the next sSec after it. Example: "[", "]" and
    /// "a[bc]d" trace to "bc]d" after the first Remove, then IndexOf("]") is 2, giving "bc". If no
    /// sSec follows, Remove(-1) throws and "-" comes back; any other exception also gives "-".
    /// </summary>
    public string BetweenString(string sFst, string sSec, string orgStr)
    {
        Debug.Log(orgStr);
        string str = string.Empty;

        try
        {
            // If sFst is absent, IndexOf gives -1, so for a one-character sFst nothing is removed
            // and the search for sSec runs on the whole string.
            str = orgStr.Remove(0, orgStr.IndexOf(sFst) + sFst.Length);
            int nLastPos = str.IndexOf(sSec);
            str = str.Remove(nLastPos);
        }
        catch (Exception)
        {
            return "-";
        }

        return str;
    }

    /// <summary>
    /// Cuts out everything from the first sFst through the first sSec and trims the result.
    /// Example: "abc [x] def" with "[" and "]" gives start 4 and count 6 + 1 - 4 = 3, leaving "abc
    /// def". If either marker is missing, or sSec comes before sFst, Remove throws and the trimmed
    /// input is returned.
    /// </summary>
    public string RemoveBetweenString(string sFst, string sSec, string orgStr)
    {
        string str = string.Empty;

        try
        {
            Debug.Log(orgStr);
            int startIndex = orgStr.IndexOf(sFst);
            orgStr = orgStr.Remove(startIndex, orgStr.IndexOf(sSec) + sSec.Length - startIndex).Trim();
            Debug.Log(orgStr);
            str = orgStr;
        }
        catch (Exception)
        {
            orgStr = orgStr.TrimStart().TrimEnd();
            return orgStr;
        }

        return str;
    }

    /// <summary>
    /// Fills the weapon panel: name, style, the four stats, element icon, passive windows and
    /// texts, and each active skill slot from the item's single active skill. Then it lights one
    /// star in row 0 and shows only the weapon background.
    /// </summary>
    public void PickUpWeaponShow(GachaDatas.PickUpItem item, PickupItemInfo pickupInfo)
    {
        this.activeItem = item;

        pickupInfo.pickupNameText.text = item.name;
        pickupInfo.styleText.text = item.styleName;

        if (pickupInfo.vitText != null)
        {
            pickupInfo.vitText.text = item.vtl.ToString();
        }

        if (pickupInfo.intText != null)
        {
            pickupInfo.intText.text = item.itl.ToString();
        }

        if (pickupInfo.atkText != null)
        {
            pickupInfo.atkText.text = item.atk.ToString();
        }

        if (pickupInfo.defText != null)
        {
            pickupInfo.defText.text = item.def.ToString();
        }

        if (pickupInfo.elementIcon != null
            && item.mElements != null)
        {
            // An element id of 1 hides the icon; any other id shows the matching element sprite.
            if (item.mElements.Id == 1)
            {
                pickupInfo.elementIcon.gameObject.SetActive(false);
            }
            else
            {
                pickupInfo.elementIcon.gameObject.SetActive(true);
                pickupInfo.elementIcon.sprite = uiStatusIcon.GetElementSprite(item.mElements.Id);
            }
        }

        for (int i = 0; i < pickupInfo.passiveSkillWindows.Length; i++)
        {
            // Passive skill windows are shown only when the weapon has a passive skill id; the
            // texts below are written in both cases.
            pickupInfo.passiveSkillWindows[i].SetActive(item.weaponPassiveSkillId != null);
        }

        for (int i = 0; i < pickupInfo.passiveSkillTexts.Length; i++)
        {
            pickupInfo.passiveSkillTexts[i].text = item.passiveSkillFst;
        }

        for (int i = 0; i < pickupInfo.passiveSkillDescriptionTexts.Length; i++)
        {
            pickupInfo.passiveSkillDescriptionTexts[i].text = item.passiveSkillFstDesc;
        }

        ActiveSkillUI actUi = new ActiveSkillUI();
        for (int i = 0; i < pickupInfo.activeSkillUI.Length; i++)
        {
            actUi = pickupInfo.activeSkillUI[i];
            ActiveSkillCoroutine.LoadWeaponActiveSkill(item.activeSkill,
                actUi.mp, actUi.coolDown, actUi.level,
                actUi.mpTitle, actUi.coolDownTitle, actUi.levelTitle,
                actUi.description, actUi.name, actUi.icon, 1);
        }

        rareStars[0].stars[item.rareId - 1].SetActive(true);

        heroModelBg.SetActive(false);
        weaponModelBg.SetActive(true);
    }

    /// <summary>
    /// Accessories only record the item and hide both model backgrounds; the panel fields are not
    /// written here.
    /// </summary>
    public void PickUpAcceShow(GachaDatas.PickUpItem item, PickupItemInfo pickupInfo)
    {
        this.activeItem = item;
        
        heroModelBg.SetActive(false);
        weaponModelBg.SetActive(false);
    }
    
    //ガチャボタンの更新
    public void ChangeNowButton()
    {
        // Checks the flags in the order normal, step-up, box, limited. If none is set, or the
        // chosen gacha is null, the buttons are left as they were.
        MGachas nowGacha = null;
        if (gachaDatas.isNormalGacha)
        {
            nowGacha = gachaDatas.NowSingleGacha();
        }
        else if (gachaDatas.isStepUpGacha)
        {
            nowGacha = gachaDatas.NowStepupGacha();
        }
        else if (gachaDatas.isBoxGacha)
        {
            nowGacha = gachaDatas.NowBoxGacha();
        }
        else if (gachaDatas.isLimitedGacha)
        {
            nowGacha = gachaDatas.NowLimitedGacha();
        }

        if (nowGacha == null) return;
        int emissionType = gachaDatas.NowGachaGroup.EmissionsItemType;
        this.ChangeNowButton(emissionType);
    }

    /// <summary>
    /// Hides every draw button and the step-up, box and limited areas, then shows just one kind.
    /// Step-up, box and limited each return after setting up their own area, so emissionType is
    /// only used for the normal single and ten-draw buttons, each shown only if GachaDatas has that
    /// gacha.
    /// </summary>
    private void ChangeNowButton(int emissionType)
    {
        for (int i = 0; i < nowGachaTypeses.Length; i++)
        {
            nowGachaTypeses[i].normalGachaButton.SetActive(false);
            nowGachaTypeses[i].tenGachaButton.SetActive(false);
        }

        gachaInfoStepUp.SetActive(false);
        gachaInfoBox.SetActive(false);
        limitedGachaParent.SetActive(false);

        if (gachaDatas.isStepUpGacha)
        {
            gachaInfoStepUp.SetGachaGroup(gachaDatas.NowGachaGroup);
            return;
        }

        if (gachaDatas.isBoxGacha)
        {
            gachaInfoBox.SetGachaGroup(gachaDatas.NowGachaGroup);
            return;
        }

        if (gachaDatas.isLimitedGacha)
        {
            MGachas limitedGacha = gachaDatas.NowLimitedGacha();
            limitedGachaParent.SetActive(true);

            // Both limited buttons get the same gacha; which of them is visible is decided in
            // UpdateLimitedBtn from the emission type.
            limitedHeroGachaButton.SetGachaData(limitedGacha, 0, 0);
            limitedWeaponGachaButton.SetGachaData(limitedGacha, 0, 0);
            
            return;
        }

        MGachas nowSingleGacha = gachaDatas.NowSingleGacha();
        if (nowSingleGacha != null)
        {
            var gacha = nowGachaTypeses.First(p => (int)p.emissionItemType == emissionType).normalGachaButton;
            gacha.SetActive(true);
            gacha.SetGachaData(nowSingleGacha, 0, 0);
        }

        MGachas nowTenGacha = gachaDatas.NowTenGacha();
        if (nowTenGacha != null)
        {
            var gacha = nowGachaTypeses.First(p => (int)p.emissionItemType == emissionType).tenGachaButton;
            gacha.SetActive(true);
            gacha.SetGachaData(nowTenGacha, 0, 0);
        }
    }

    public void CanvasDead()
    {
        for (int i = 0; i < canvases.Length; i++)
        {
            canvases[i].enabled = false;
        }
    }

    public void CanvasRevive()
    {
        for (int i = 0; i < canvases.Length; i++)
        {
            canvases[i].enabled = true;
        }
    }

    public void GoToShop()
    {
        ShopIAPScene.OpenShop(null);
    }

    /// <summary>
    /// Each draw handler marks a window as shown, then asks GachaDatas for the gacha at click time,
    /// so the draw follows the current selection even if the button was set up for an earlier one.
    /// </summary>
    public void OneGachaBtn(object info)
    {
        isWindowShow = true;
        SingletonMonoBehaviour<GachaCtrl>.Instance.DoGacha(gachaDatas.NowSingleGacha());
    }

    public void TenGachaBtn(object info)
    {
        isWindowShow = true;
        SingletonMonoBehaviour<GachaCtrl>.Instance.DoGacha(gachaDatas.NowTenGacha());
    }

    public void LimitedGachaBtn(object info)
    {
        isWindowShow = true;
        SingletonMonoBehaviour<GachaCtrl>.Instance.DoGacha(gachaDatas.NowLimitedGacha());
    }

    public void ClickStepUpGachaBtn()
    {
        isWindowShow = true;
        SingletonMonoBehaviour<GachaCtrl>.Instance.DoGacha(gachaDatas.NowStepupGacha());
    }

    public void ClickBoxGachaBtn()
    {
        isWindowShow = true;
        SingletonMonoBehaviour<GachaCtrl>.Instance.DoGacha(gachaDatas.NowBoxGacha());
        
    }

    /// <summary>
    /// Disables and highlights the chosen switch and re-enables the other two. The order matters:
    /// GachaDatas is switched first, so IntoDate, the banner rebuild and UpdateLimitedBtn all read
    /// the new emission type. The argument 1 is the emission type value passed to GachaDatas.
    /// </summary>
    public void ChangeHeroGachaBtn()
    {
        ctrl.SetButtonEnableToId(changeHeroGachaButton.Id, false);

        changeHeroGachaButton.UpdateImg(true);

        ctrl.SetButtonEnableToId(changeWeaponGachaButton.Id, true);
        changeWeaponGachaButton.UpdateImg(false);

        ctrl.SetButtonEnableToId(changeAcceGachaButton.Id, true);
        changeAcceGachaButton.UpdateImg(false);

        gachaDatas.ChangeGachaByEmissionType(1);
        SingletonMonoBehaviour<GachaCtrl>.Instance.IntoDate();
        this.UpdateGachaBanner(GachaEmissionsItemType.Hero);
        UpdateLimitedBtn();
    }

    /// <summary>
    /// Same sequence as the hero switch, with the weapon switch selected and 2 passed to
    /// GachaDatas.
    /// </summary>
    public void ChangeWeaponGachaBtn()
    {
        ctrl.SetButtonEnableToId(changeHeroGachaButton.Id, true);
        changeHeroGachaButton.UpdateImg(false);


        ctrl.SetButtonEnableToId(changeWeaponGachaButton.Id, false);
        changeWeaponGachaButton.UpdateImg(true);

        ctrl.SetButtonEnableToId(changeAcceGachaButton.Id, true);
        changeAcceGachaButton.UpdateImg(false);

        gachaDatas.ChangeGachaByEmissionType(2);
        SingletonMonoBehaviour<GachaCtrl>.Instance.IntoDate();
        this.UpdateGachaBanner(GachaEmissionsItemType.Weapon);
        UpdateLimitedBtn();
    }

    /// <summary>
    /// Same sequence as the hero switch, with the accessory switch selected and 3 passed to
    /// GachaDatas.
    /// </summary>
    public void ChangeAcceGachaBtn()
    {
        ctrl.SetButtonEnableToId(changeHeroGachaButton.Id, true);
        changeHeroGachaButton.UpdateImg(false);

        ctrl.SetButtonEnableToId(changeWeaponGachaButton.Id, true);
        changeWeaponGachaButton.UpdateImg(false);

        ctrl.SetButtonEnableToId(changeAcceGachaButton.Id, false);
        changeAcceGachaButton.UpdateImg(true);

        gachaDatas.ChangeGachaByEmissionType(3);
        SingletonMonoBehaviour<GachaCtrl>.Instance.IntoDate();
        this.UpdateGachaBanner(GachaEmissionsItemType.Accessory);
        UpdateLimitedBtn();
    }

    /// <summary>
    /// Brings the three switches in line with GachaDatas: the current type's switch is disabled and
    /// drawn selected, and the others are enabled. It also refreshes the mana piece count.
    /// </summary>
    public void UpdateChangeGachaEnabled()
    {
        this.UpdateManaPieceNum();
        ctrl.SetButtonEnableToId(changeHeroGachaButton.Id, !gachaDatas.isGachaEmissionHero);
        changeHeroGachaButton.UpdateImg(gachaDatas.isGachaEmissionHero);

        ctrl.SetButtonEnableToId(changeWeaponGachaButton.Id, !gachaDatas.isGachaEmissionWeapon);
        changeWeaponGachaButton.UpdateImg(gachaDatas.isGachaEmissionWeapon);

        ctrl.SetButtonEnableToId(changeAcceGachaButton.Id, !gachaDatas.isGachaEmissionAcce);
        changeAcceGachaButton.UpdateImg(gachaDatas.isGachaEmissionAcce);
    }

    public void UpdateLimitedBtn()
    {
        // Hide first, so the limited area stays hidden when there is no limited gacha, when the
        // master is null, or when the play limit is reached. The previous group's countdown stops.
        if (limitedTimeCoroutine != null) StopCoroutine(limitedTimeCoroutine);
        limitedGachaParent.SetActive(false);

        if (gachaDatas.isLimitedGacha)
        {
            MGachas limitedGacha = gachaDatas.NowLimitedGacha();
            GachaEmissionsItemType emissionType = (GachaEmissionsItemType)gachaDatas.nowGachaEmissionType;

            // A null master or a reached play limit leaves the area hidden, from the reset above.
            if (limitedGacha != null && !gachaDatas.isPlayLimitOver(limitedGacha.Id))
            {
                limitedGachaParent.SetActive(true);

                // Only the button for the current emission type stays active; with Accessory, the
                // parent is shown but neither button is active.
                limitedHeroGachaButton.gameObject.SetActive(emissionType == GachaEmissionsItemType.Hero);
                limitedWeaponGachaButton.gameObject.SetActive(emissionType == GachaEmissionsItemType.Weapon);

                limitedHeroGachaButton.SetActive(true);
                limitedWeaponGachaButton.SetActive(true);

                limitedTimeCoroutine = StartCoroutine(this.UpdateLimitedTime(limitedGacha));
            }
        }
    }

    /// <summary>
    /// Counts down to the end of the limited window: creation date plus
    /// PurchasabilityTimeFromAGameStart hours, converted to seconds. The label is refreshed every
    /// half second from server time. When elapsed time passes the limit, the loop ends and the
    /// limited buttons and area are hidden; if the limit has already passed at start, they are
    /// hidden right away.
    /// </summary>
    private IEnumerator UpdateLimitedTime(MGachas limitedGacha)
    {
        var userMakeTime = ApiUser.Instance.GetTUser().UserCreateDate.Value;
        var nowDate = ApiClient.ServerTime;
        var timeSpan = nowDate - userMakeTime;
        double LimitSec = limitedGacha.PurchasabilityTimeFromAGameStart * 3600;

        WaitForSeconds wait = new WaitForSeconds(0.5f);
        while (timeSpan.TotalSeconds <= LimitSec)
        {
            yield return wait;

            nowDate = ApiClient.ServerTime;
            timeSpan = nowDate - userMakeTime;
            double timer = timeSpan.TotalSeconds;
            // Remaining whole seconds. Example: with a 2-hour limit of 7200 seconds and 3600.2
            // seconds elapsed, second = 7200 - 3600 = 3600.
            int second = (int)LimitSec - (int)(timer % LimitSec);

            // Adding 59 rounds the minute display up: 3600 becomes 3659, which shows 1 hour and 00
            // minutes, and 30 remaining seconds become 89, which shows 01 minutes rather than 00.
            second += 59;

            TimeSpan ts = new TimeSpan(0, 0, second);
            // The hour part appears only when at least one hour remains; minutes are always two
            // digits.
            string hour = ts.TotalHours >= 1 ? (int)ts.TotalHours + "時間" : string.Empty;
            limitedInfoText.text = "期間限定\nあと" + hour + ts.Minutes.ToString("D2") + "分";
        }

        limitedHeroGachaButton.SetActive(false);
        limitedWeaponGachaButton.SetActive(false);
        limitedGachaParent.SetActive(false);
    }

    /// <summary>
    /// Makes the flicked or chosen group current, refreshes through GachaCtrl, then rebuilds the
    /// limited area for the new group and stops the old group's countdown.
    /// </summary>
    public void ChangeBannerGachaBtn(int gachaGroupId)
    {
        gachaDatas.ChangeGachaByGroupId(gachaGroupId);
        SingletonMonoBehaviour<GachaCtrl>.Instance.IntoDate();
        this.UpdateLimitedBtn();
    }

    /// <summary>
    /// Rebuilds the banner menu from the cached group list, filtered to groups of the given
    /// emission type.
    /// </summary>
    public void UpdateGachaBanner(GachaEmissionsItemType emissionsItemType)
    {
        List<MGachaGroups> bannerList =
            gachaDatas.gachaGroupList.FindAll(x => x.EmissionsItemType == (int) emissionsItemType);

        gachaBannerMenu.gameObject.SetActive(true);
        gachaBannerMenu.Init(bannerList);
    }

    public void ShowGachaBanner(int mGachaGroupId)
    {
        gachaBannerMenu.gameObject.SetActive(true);
        gachaBannerMenu.ShowBanner(mGachaGroupId);
    }

    /// <summary>
    /// Opens the reward detail popup under the scene root and marks a window as shown until the
    /// popup's close event clears it. The popup is filled with the hero or the weapon of
    /// activeItem, chosen by the gachaMode that ChangePickupUi last set.
    /// </summary>
    private void ShowGachaReward()
    {
        GameObject wp = Instantiate(gachaRewardInfoPopupPrefab);
        wp.transform.SetParent(this.transform.root);
        wp.transform.localScale = Vector3.one;
        GachaRewardInfoPopup info = wp.GetComponent<GachaRewardInfoPopup>();
        info.OnCloseEvent = () =>
        {
            isWindowShow = false;
        };
        
        this.isWindowShow = true;
        if (gachaMode == GachaMode.Hero)
        {
            info.Init(this.activeItem.hero);
        }
        else if (gachaMode == GachaMode.Weapon)
        {
            info.Init(this.activeItem.weapon);
        }
    }

    #region GachaRate 提供割合


    /// <summary>
    /// Holds the settings the rate page needs. Only normal is read when the URL is built, and with
    /// the one-argument constructor paid is built from null, leaving all its values 0.
    /// </summary>
    [Serializable]
    class GachaRateJson
    {
        public GachaRate normal; // 無料ガチャ割合(ワンとテンは同じ)
        public GachaRate paid; // 有料ガチャ割合(ワンとテンは同じ)

        public GachaRateJson(MGachas mGachaNormal, MGachas mGachaPaid = null)
        {
            this.normal = new GachaRate(mGachaNormal);
            this.paid = new GachaRate(mGachaPaid);
        }
    }

    [Serializable]
    class GachaRate
    {
        public int id;
        public int fixedTurn;
        public int fixedBorderCount;

        /// <summary>
        /// With a null gacha, id, fixedTurn and fixedBorderCount all stay 0.
        /// </summary>
        public GachaRate(MGachas mGacha = null)
        {
            if (mGacha == null) return;
            this.id = mGacha.Id;
            this.fixedTurn = mGacha.FixedTurn;
            this.fixedBorderCount = mGacha.FixedBorderCount;
        }
    }

    /// <summary>
    /// Picks the gacha whose rates are shown. For a normal gacha, the ten-draw one is used when it
    /// exists, else the single draw, in line with the field comment that both share rates. The
    /// flags are then checked in the order box, step-up, limited, and nothing opens if no flag is
    /// set.
    /// </summary>
    public void RateShowBtn(object info)
    {
        GachaRateJson rate = null;

        if (gachaDatas.isNormalGacha)
        {
            if (gachaDatas.NowTenGacha() != null)
            {
                rate = new GachaRateJson(gachaDatas.NowTenGacha());
            }
            else
            {
                rate = new GachaRateJson(gachaDatas.NowSingleGacha());
            }
        }
        else if (gachaDatas.isBoxGacha)
        {
            rate = new GachaRateJson(gachaDatas.NowBoxGacha());
        }
        else if (gachaDatas.isStepUpGacha)
        {
            rate = new GachaRateJson(gachaDatas.NowStepupGacha());
        }
        else if (gachaDatas.isLimitedGacha)
        {
            rate = new GachaRateJson(gachaDatas.NowLimitedGacha());
        }

        if (rate == null) return;

        int mGachaTypeId = 0;
        if (gachaDatas.isStepUpGacha)
        {
            mGachaTypeId = 1;
        }
        else if (gachaDatas.isBoxGacha)
        {
            mGachaTypeId = 2;
        }

        /*
         * ステップアップはtype1、ボックスはtype2、それ以外はtype0
         */


        var baseAppendParam = string.Format("?normal_id={0}&normal_ft={1}&normal_fbc={2}&gacha_type={3}&version={4}",
            rate.normal.id,
            rate.normal.fixedTurn,
            rate.normal.fixedBorderCount,
            mGachaTypeId,
            ApiClient.Instance.GetVersion());

        // The web view popup is parented to the scene root, like the reward popup, and opened with
        // the rate page URL and title.
        WebViewPopup infoView = Instantiate(infoViewPrefab).GetComponent<WebViewPopup>();
        infoView.transform.SetParent(this.transform.root);
        string tmpURL = WebUrlSettings.GACHARATE_URL + baseAppendParam 
                                                     + "&domain=" + WebUrlSettings.BASE_API_URL;
        infoView.Setup(tmpURL, "提供割合", true);
    }
    #endregion

    [SerializeField]
    private GameObject infoViewPrefab;
    private enum GachaMode
    {
        Hero = 0,
        Weapon = 1,
        Accessory = 2
    }

    /// <summary>
    /// 所持マナピースの個数を表示するテキスト
    /// </summary>
    [SerializeField]
    private Text haveManaPieceText;
}
