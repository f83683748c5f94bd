/*
 * Fills the basic weapon panel from a WeaponInfoBasic.Data record: icon, name, rarity, level,
 * limit-break count and experience progress. Experience is shown relative to the current level.
 * The weapon's master entry and level go to the shared calculator twice, once for the current
 * level's total and once for the next level's total. The slider then shows how far the weapon has
 * moved between the two.
 */
using Realize;
using Realize.Calculators;
using Realize.Calculators.Parameters;
using Realize.Net.Master;
using UnityEngine;
using UnityEngine.UI;
using System;
using Assets.UI.Icon.Rare;
using Assets.Game.Arena.ArenaRoom.Info.HeroInfo;

namespace Assets.Game.Common.Info
{
    public class WeaponInfoBasic : WeaponInfoBase
    {
        public class Data
        {
            public int? MWeaponId;
            public int? Level;
            public int? MaxLevel;
            public int? LimitBreakCount;
            public double? Exp;
            public string Name;
            public string Description;
            public string IconName;
            public int? MRareId;
            public bool? IsEvolution;
        }

        [SerializeField]
        private Image iconImage;

        [SerializeField]
        private Text nameText;

        [SerializeField]
        private Text levelText;
        /// <summary>
        /// Level and max level each have both a Text and a UINumber. Each pair is filled with the
        /// same value, so either kind of display can be wired.
        /// </summary>
        [SerializeField]
        private UINumber levelNumber;

        [SerializeField]
        private Text maxLevelText;
        [SerializeField]
        private UINumber maxLevelNumber;

        //限界突破表示
        [SerializeField]
        private LimitBreakCountInfo limitBreakCount;

        [SerializeField]
        private UIRareStar rareStar;

        [SerializeField]
        private Text expText;
        [SerializeField]
        private Slider expBar;

        public Slider GetExpBar()
        {
            return expBar;
        }

        /// <summary>
        /// Needs Level and MaxLevel to have values. Example: if the calculator gives 100 for the
        /// current level and 250 for the next, and Exp is 175, the slider gets 75 out of 150. At
        /// max level, Level + 1 is clamped back to MaxLevel, so both totals match and the range
        /// becomes 0.
        /// </summary>
        public void UpdateWeaponBasic( Data data )
        {
            Int64 nowMaxExp = GetWeaponNextLvExp( data, data.Level.Value + 1 );
            Int64 nowLvExp = GetWeaponNextLvExp( data, data.Level.Value );

            this.UpdateIcon( iconImage, data.IconName );
            this.UpdateText( nameText, data.Name );
            this.UpdateUIRare( rareStar, data.MRareId );
            this.UpdateWeaponLevel( data.Level, data.MaxLevel.Value );
            this.UpdateWeaponExp( data.Exp - nowLvExp, nowMaxExp - nowLvExp );

            this.UpdateHeroLimitBreakCount( data.LimitBreakCount );
        }

        /// <summary>
        /// Looks the weapon up in the master cache on every call. It clamps the level to
        /// 1..MaxLevel before asking the calculator for the required experience.
        /// </summary>
        private Int64 GetWeaponNextLvExp( Data baseData, int nowLv )
        {
            MWeapons mWeapon = SingletonMonoBehaviour<MasterDataCache>.Instance.Get<MWeapons>( baseData.MWeaponId );
            var param = new WeaponNecessaryExpParameter
            {
                MaxLv           = mWeapon.MaxLevelLimit,
                MWeaponExpCurve = mWeapon.ExpCurve,
                MWeaponMaxExp   = mWeapon.MaxExp,
                NowLv = Mathf.Clamp( nowLv, 1, baseData.MaxLevel.Value ),
            };
            return RealizeCalculatorClient.Weapon.Calculator.GetNecessaryExp( param );
        }

        private void UpdateWeaponLevel( int? level, int maxLevel )
        {
            // A missing level leaves the current-level displays as they are, while max level is
            // always written.
            if( level.HasValue )
            {
                this.UpdateText( levelText, level.ToString() );
                this.UpdateUINumber( levelNumber, level );
            }

            this.UpdateText( maxLevelText, maxLevel.ToString() );
            this.UpdateUINumber( maxLevelNumber, maxLevel );
        }

        private void UpdateWeaponExp( double? exp, double? next )
        {
            // Exp is null when the record's Exp is null, because subtracting from a null double?
            // gives null. The slider and text are then left untouched.
            if( !exp.HasValue )
            {
                return;
            }

            this.UpdateSlider( expBar, ( float )exp, ( float )next );
            this.UpdateText( expText, exp.ToString() );
        }

        public void SetIconActive( bool isActive )
        {
            if( iconImage != null )
            {
                iconImage.gameObject.SetActive( isActive );
            }
        }

        private void UpdateHeroLimitBreakCount( int? limit )
        {
            if( limitBreakCount != null)
            {
                limitBreakCount.UpdateLimitBraekCount( limit );
            }
        }
    }
}
