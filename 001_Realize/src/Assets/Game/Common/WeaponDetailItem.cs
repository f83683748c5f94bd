/*
 * Drives one entry of a weapon list: it shows an owned weapon's icon, name, style, element, level,
 * experience progress, limit-break count and base stats, and lets the player toggle favorite or
 * open a detail popup. Init must run first, since it blanks the entry, caches the master lists
 * that SetData searches, and wires the buttons. SetData fills the entry from a TWeapon, RemoveData
 * blanks it again, and SetAfterLv previews stats at another level. A favorite press flips the
 * local flag and sends the user's favorite ids to the server in a coroutine.
 */
using Realize;
using Realize.Battle.Controller;
using Realize.Net.Api;
using Realize.Net.Master;
using Realize.Net.Model;
using Realize.Calculators;
using Realize.Calculators.Parameters;
using Realize.Sound;
using UnityEngine;
using Assets.UI.Button;
using Assets.UI.Icon;
using Assets.UI.Dialog;
using Assets.API.User;
using Assets.Game.Arena;
using Assets.Game.Arena.ArenaRoom.Info.HeroInfo;
using Assets.Game.Common.Info;
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using UnityEngine.EventSystems;
using UnityEngine.UI;

namespace Assets.Game.Common
{
    /// <summary>
    /// 武器一覧のアイテム枠
    /// </summary>
    public class WeaponDetailItem : MonoBehaviour
    {
        /// <summary>
        /// Rich-text tags that tint the preview part of SetAfterLv's stat strings.
        /// </summary>
        private const string COLOR_UP_START = "<color=#FEB7B8FF>";
        private const string COLOR_UP_END = "</color>";

        [SerializeField]
        private Image loadingIcon;

        [SerializeField]
        private GameObject weaponInfoPopupPrefab;

        [SerializeField]
        private Image weaponIcon;

        [SerializeField]
        private GameObject weaponIconLoadingObj;

        [SerializeField]
        private Text nameText;

        [SerializeField]
        private UIButton favoriteButton;

        [SerializeField]
        private UIButton removefavButton;

        [SerializeField]
        private UIButton skillButton;

        [SerializeField]
        private Text lvText;

        [SerializeField]
        private Text maxLvText;

        [SerializeField]
        private Text weaponKindText;

        [SerializeField]
        private Image elementIcon;

        [SerializeField]
        private Text elementText;

        [SerializeField]
        private Text expText;

        [SerializeField]
        private Slider expSlider;

        [SerializeField]
        private LimitBreakCountInfo limitBreakInfo;

        [SerializeField]
        private Text atkText;

        [SerializeField]
        private Text defText;

        [SerializeField]
        private Text physicalText;

        [SerializeField]
        private Text intelliText;

        [SerializeField]
        private BattleUiSetting uiSetting;

        [SerializeField]
        private Sprite defaultIcon;

        /// <summary>
        /// Weapon currently shown; it is null after RemoveData. The click handlers, SetAfterLv and
        /// GetWeaponNextLvExp all read it, so SetData must have stored a weapon before they run.
        /// </summary>
        private TWeapon tWeapon;
        private bool changeFavoriteFlg;

        private List<MWeapons> mWeaponList;
        private List<MStyles> mStyleList;
        private List<MElements> mElementsList;

        /// <summary>
        /// Single parameter object reused by every GetWeaponNextLvExp call; each call overwrites
        /// all four fields before use.
        /// </summary>
        private WeaponNecessaryExpParameter param = new WeaponNecessaryExpParameter();

        /// <summary>
        /// Receives the requested favorite state on each favorite press, before the server request
        /// is sent.
        /// </summary>
        public Action<bool> onClickFavoriteCallback { private get; set; }

        public void Init()
        {
            RemoveData();

            mWeaponList = MasterDataCache.Instance.Get<MWeapons>();
            mStyleList = MasterDataCache.Instance.Get<MStyles>();
            mElementsList = MasterDataCache.Instance.Get<MElements>();

            // ClickFavoriteButton casts its argument to bool and treats it as the requested state.
            // The add button is paired with true and the remove button with false.
            UIButtonController.Instance.SetupButton( favoriteButton, true, this.ClickFavoriteButton );
            UIButtonController.Instance.SetupButton( removefavButton, false, this.ClickFavoriteButton );

            UIButtonController.Instance.SetupButton( skillButton, this.ClickSkillButton, eButtonType.Init );
        }

        public void SetData( TWeapon tWeapon )
        {
            // Hidden first, so that an early return below never leaves a previous weapon's element
            // icon showing.
            elementIcon.enabled = false;

            if( tWeapon == null )
            {
                return;
            }

            this.tWeapon = tWeapon;

            MWeapons mWeapon = mWeaponList.Find
            (
                    ( MWeapons m ) =>
                    {
                        return m.Id == tWeapon.MWeaponId;
                    }
            );

            // A weapon without a master entry is stored but not displayed; the fields keep
            // whatever was shown before.
            if( mWeapon == null )
            {
                return;
            }

            MStyles mStyle = mStyleList.Find
            (
                delegate( MStyles m )
                {
                    return m.Id == mWeapon.MStyleId;
                }
            );

            MElements mElement = mElementsList.Find
            (
                delegate( MElements m )
                {
                    return m.Id == mWeapon.MElementId;
                }
            );

            // Name and icon depend on evolution; a missing evolution flag counts as not evolved.
            string name = mWeapon.GetName( tWeapon.IsEvolution.GetValueOrDefault() );
            string iconName = mWeapon.GetIconName( tWeapon.IsEvolution.GetValueOrDefault() );

            // Icon loading runs separately, so the texts below are filled before the icon arrives.
            StartCoroutine( IconLoadCoroutine( iconName ) );

            nameText.text = name;
            lvText.text = tWeapon.Level.GetValueOrDefault().ToString();
            maxLvText.text = tWeapon.MaxLevel.ToString();
            weaponKindText.text = mStyle.Name;
            elementIcon.sprite = uiSetting.GetElementSprite( ( ushort )mWeapon.MElementId );
            elementIcon.enabled = true;
            elementText.text = mElement.Name;

            // These are the totals for the current and next level. At max level, Level + 1 is
            // clamped to MaxLevel, so both values are equal.
            Int64 nowMaxExp = GetWeaponNextLvExp( tWeapon.MWeaponId.Value, tWeapon.Level.Value + 1 );
            Int64 nowLvExp = GetWeaponNextLvExp( tWeapon.MWeaponId.Value, tWeapon.Level.Value );

            float value = 0f;
            double exp, next;
            // Exp that exactly equals the next level's total is treated as the start of a level:
            // the bar shows 0 progress out of the full range.
            if (tWeapon.Exp.Value == nowMaxExp)
            {
                exp = 0f;
                next = nowMaxExp - nowLvExp;
            }
            else
            {
                exp = tWeapon.Exp.Value - nowLvExp;
                next = nowMaxExp - nowLvExp;
            }

            // Example below max level: totals of 100 and 250 with Exp 175 give exp 75 and next
            // 150. The slider is then at 0.5 and the text shows the 75 still needed. A zero or
            // negative exp or range leaves the slider at 0. A missing level takes the full-bar
            // branch.
            if( tWeapon.Level.HasValue && tWeapon.Level.Value < tWeapon.MaxLevel )
            {
                if( exp > 0 && next > 0 )
                {
                    value = ( float )( exp / next );
                }
                expText.text = ( next - exp ).ToString();
                expSlider.normalizedValue = value;
            }
            else
            {
                //最大レベル
                expText.text = 0.ToString();
                expSlider.normalizedValue = 1f;
            }
            limitBreakInfo.UpdateLimitBraekCount( tWeapon.LimitBreakCount );

            atkText.text = tWeapon.BaseAtk.ToString();
            defText.text = tWeapon.BaseDef.ToString();
            physicalText.text = tWeapon.BaseVitality.ToString();
            intelliText.text = tWeapon.BaseIntelligence.ToString();

            // Once the data is in place, the loading indicator is hidden and the buttons are
            // enabled. Only the favorite button that matches the current flag is visible.
            loadingIcon.gameObject.SetActive( false );
            UIButtonController.Instance.SetButtonEnableToId( favoriteButton.Id, true );
            UIButtonController.Instance.SetButtonEnableToId( removefavButton.Id, true );
            UIButtonController.Instance.SetButtonEnableToId( skillButton.Id, true );
            favoriteButton.gameObject.SetActive( !tWeapon.IsFavorite.Value );
            removefavButton.gameObject.SetActive( tWeapon.IsFavorite.Value );

            changeFavoriteFlg = false;
        }

        /// <summary>
        /// Hides the icon and shows the loading object until the icon controller's callback fires.
        /// The callback checks for null because the entry may be destroyed before loading ends. The
        /// coroutine itself only waits one frame.
        /// </summary>
        private IEnumerator IconLoadCoroutine( string iconName )
        {
            weaponIcon.enabled = false;
            weaponIconLoadingObj.SetActive( true );
            UIIconController.Instance.UpdateIcon( weaponIcon, iconName, 0, () =>
            {
                if(weaponIcon != null)
                {
                    weaponIcon.enabled = true;
                }
                if(weaponIconLoadingObj != null)
                {
                    weaponIconLoadingObj.SetActive( false );
                }
            } );
            yield return null;
        }

        /// <summary>
        /// Returns 0 when no weapon is shown.
        /// </summary>
        public int GetTWeaponId()
        {
            return tWeapon != null ? tWeapon.Id.Value : 0;
        }

        /// <summary>
        /// Clamps the target level to 1..MaxLevel and computes the weapon's growth stats at that
        /// level. Example: with base attack 50 and a target level whose attack is 62, the attack
        /// text becomes "50 → 62", with the arrow and the new value tinted.
        /// </summary>
        public void SetAfterLv( int setLv )
        {
            int after = Mathf.Clamp( setLv, 1, tWeapon.MaxLevel );
            RealizeCalculatorClient.Weapon.GrowthPosition position = new RealizeCalculatorClient.Weapon.GrowthPosition( tWeapon.MWeaponId.Value, after );

            atkText.text = tWeapon.BaseAtk + COLOR_UP_START + " → " + position.Atk + COLOR_UP_END;
            defText.text = tWeapon.BaseDef + COLOR_UP_START + " → " + position.Def + COLOR_UP_END;
            physicalText.text = tWeapon.BaseVitality + COLOR_UP_START + " → " + position.Vitality + COLOR_UP_END;
            intelliText.text = tWeapon.BaseIntelligence + COLOR_UP_START + " → " + position.Intelligence + COLOR_UP_END;
        }

        /// <summary>
        /// Returns the entry to its empty look: default icon, zeroed numbers, empty texts and all
        /// three buttons disabled. Init calls it before the master lists are loaded, which works
        /// because nothing here reads them.
        /// </summary>
        public void RemoveData()
        {
            tWeapon = null;

            weaponIcon.sprite = defaultIcon;
            weaponIconLoadingObj.SetActive( false );
            UIButtonController.Instance.SetButtonEnableToId( favoriteButton.Id, false );
            UIButtonController.Instance.SetButtonEnableToId( removefavButton.Id, false );
            UIButtonController.Instance.SetButtonEnableToId( skillButton.Id, false );

            nameText.text = string.Empty;
            lvText.text = 0.ToString();
            maxLvText.text = 0.ToString();
            weaponKindText.text = string.Empty;
            elementIcon.enabled = false;
            elementText.text = string.Empty;
            atkText.text = 0.ToString();
            defText.text = 0.ToString();
            physicalText.text = 0.ToString();
            intelliText.text = 0.ToString();
            expText.text = 0.ToString();
            expSlider.normalizedValue = 0f;
            limitBreakInfo.UpdateLimitBraekCount( 0 );
        }

        public void ShowLoading( bool active )
        {
            loadingIcon.gameObject.SetActive( active );
        }

        /// <summary>
        /// Searches the cached master list for the weapon and asks the calculator for the
        /// experience total at nowLv. The level is clamped to 1..the shown weapon's MaxLevel.
        /// </summary>
        private Int64 GetWeaponNextLvExp( int mWeaponId, int nowLv )
        {
            MWeapons mWeapon = mWeaponList.Find
            (
                    ( MWeapons m ) =>
                    {
                        return m.Id == mWeaponId;
                    }
            );

            param.MaxLv = mWeapon.MaxLevelLimit;
            param.MWeaponExpCurve = mWeapon.ExpCurve;
            param.MWeaponMaxExp = mWeapon.MaxExp;
            param.NowLv = Mathf.Clamp( nowLv, 1, tWeapon.MaxLevel );
            return RealizeCalculatorClient.Weapon.Calculator.GetNecessaryExp( param );
        }

        /// <summary>
        /// Both favorite buttons are disabled until the server answers, so a second press cannot
        /// overlap the request.
        /// </summary>
        private void ClickFavoriteButton( object flg )
        {
            var nextFavorite = ( bool )flg;
            UIButtonController.Instance.SetButtonEnableToId(favoriteButton.Id, false);
            UIButtonController.Instance.SetButtonEnableToId(removefavButton.Id, false);

            // The local flag is flipped at once; the visible button is swapped later, in
            // EndWeaponFavoriteApiProc.
            tWeapon.IsFavorite = !tWeapon.IsFavorite;
            changeFavoriteFlg = !changeFavoriteFlg;

            if (onClickFavoriteCallback != null)
            {
                onClickFavoriteCallback(nextFavorite);
            }

            bool favorite = tWeapon.IsFavorite.Value;
            // SE
            if( favorite )
            {
                // The sound is only loaded here; it is played once the request succeeds.
                SoundAssetManager.Load( "se_system_lock_on", null );
            }
            else
            {
                SoundAssetManager.Load( "se_system_lock_off", null );
            }

            // The request carries the ids of every weapon in the user's list whose favorite flag
            // is set, not just this weapon's id.
            List<TWeapon> tWeaponList = ApiUser.Instance.GetTWeapons();
            List<TWeapon> favoriteList = new List<TWeapon>( tWeaponList.Where( ( h ) => h.IsFavorite.Value ).ToList() );
            List<int?> ids = new List<int?>( favoriteList.Select( ( h ) => h.Id ).ToList() );
            StartCoroutine( StartWeaponFavoriteApiProc( favorite, ids ) );
        }

        /// <summary>
        /// Opens a new detail popup for the shown weapon each time the button is pressed.
        /// </summary>
        private void ClickSkillButton()
        {
            GameObject popup = GameObject.Instantiate(weaponInfoPopupPrefab);
            popup.GetComponent<WeaponInfoPopup>().Setup( tWeapon );
        }

        #region Api

        /// <summary>
        /// Waits for the request, then branches on the result. A connection error opens a dialog:
        /// retry restarts this coroutine with the same arguments, and the other choice returns to
        /// the title scene. An API error opens the game error dialog. Otherwise the favorite result
        /// is applied, and only this path re-enables the buttons.
        /// </summary>
        private IEnumerator StartWeaponFavoriteApiProc( bool isFavorite, List<int?> tWeaponIds )
        {
            ApiRequest<WeaponFavoriteResponse> api = WeaponApi.WeaponFavorite
            (
                new WeaponFavoriteRequest
                {
                    TWeaponIds = tWeaponIds
                }
            );
            yield return api.WaitForDone();

            // 回線切断
            if( api.IsConnectionError )
            {
                // リトライ/タイトルへ戻る ダイアログ表示
                SingletonMonoBehaviour<DialogControler>.Instance.OpenErrorDialog(
                    24,
                    null,
                    ( object obj ) =>
                    {
                        // リトライ
                        StartCoroutine( this.StartWeaponFavoriteApiProc( isFavorite, tWeaponIds ) );
                    },
                    ( object obj ) =>
                    {
                        // タイトルへ戻る
                        SingletonMonoBehaviour<UIControler>.Instance.ChangeNextSceneTitle();
                    }
                );
                yield break;
            }

            if( api.IsError || Input.GetKey( KeyCode.LeftShift ) )
            {
                // Api でエラー・ダイアログ表示
                SingletonMonoBehaviour<UIControler>.Instance.OpenGameError( api );
                yield break;
            }

            this.EndWeaponFavoriteApiProc( isFavorite );
        }

        /// <summary>
        /// お気に入りApi終了時の処理
        /// </summary>
        private void EndWeaponFavoriteApiProc( bool isFavorite )
        {
            // Plays the sound loaded at click time, then re-enables both buttons and shows the one
            // matching the weapon's current flag.
            if( isFavorite )
            {
                // お気に入り登録SE
                SoundAssetManager.Play( "se_system_lock_on", false );
            }
            else
            {
                // お気に入り登録解除SE
                SoundAssetManager.Play( "se_system_lock_off", false );
            }

            UIButtonController.Instance.SetButtonEnableToId( favoriteButton.Id, true );
            UIButtonController.Instance.SetButtonEnableToId( removefavButton.Id, true );
            favoriteButton.gameObject.SetActive( !tWeapon.IsFavorite.Value );
            removefavButton.gameObject.SetActive( tWeapon.IsFavorite.Value );
        }

        #endregion
    }
}
