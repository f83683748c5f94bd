/*
 * Shows one weapon's details by splitting a single record across whichever sub-panels are assigned
 * in the inspector: basic info, base stats, active skill, passive skill and favorite toggle. A
 * weapon can be shown by its owned-weapon id, which is read from the user cache and copied into a
 * Data record, or by passing a Data record directly. Both routes end in the same per-panel update.
 * Updates, favorite callbacks and icon visibility are forwarded to a chained moreWeaponInfo so
 * several views of one weapon stay in step, while GetExpBar and SetFavo act only on this instance.
 */
using Assets.API.User;
using Assets.UI.Button;
using Realize;
using Realize.Calculators;
using Realize.Calculators.Parameters;
using Realize.Net.Master;
using Realize.Net.Model;
using UnityEngine;
using UnityEngine.UI;
using System.Collections.Generic;

namespace Assets.Game.Common.Info
{
    public class WeaponInfo : MonoBehaviour
    {
        [SerializeField]
        private WeaponInfoBasic infoBasic;

        [SerializeField]
        private WeaponInfoStatus infoStatus;

        [SerializeField]
        private WeaponInfoSkill infoActiveSkill;

        [SerializeField]
        private WeaponInfoSkill infoPassiveSkill;

        [SerializeField]
        private ItemInfoFavorite infoFavorite;

        /// <summary>
        /// Optional second WeaponInfo that receives the same calls. SetBasicIconActive, SetPushFavo
        /// and UpdateParameter(Data) recurse into it, so one call on the first panel refreshes a
        /// chain of any length.
        /// </summary>
        [SerializeField]
        private WeaponInfo moreWeaponInfo;

        /// <summary>
        /// Flat, all-nullable snapshot of a weapon that UpdateParameter(Data) slices into the
        /// smaller Data records of each sub-panel. Null fields are passed on unchanged; only
        /// IsFavorite is defaulted here, to false.
        /// </summary>
        public class Data
        {
            public int? MWeaponId;
            public int? Level;
            public int? MaxLevel;
            public double? Exp;
            public int? LimitBreakCount;
            public int? BaseVitality;
            public int? BaseIntelligence;
            public int? BaseAtk;
            public int? BaseDef;
            public int? BaseMAtk;
            public int? BaseMDef;
            public bool? IsActiveSkill;
            public bool? IsPassiveSkill;
            public int? MActiveSkillId;
            public int? ActiveSkillLevel;
            public int? MPassiveSkillId;
            public int? PassiveSkillLevel;
            public bool? IsEvolution;
            public bool? IsFavorite;
            public string Name;
            public string Description;
            public string IconName;
            public string ModelName;
            public int? MRareId;
        }

        public void SetBasicIconActive( bool isActive )
        {
            if( infoBasic != null )
            {
                infoBasic.SetIconActive( isActive );
            }

            if( moreWeaponInfo != null )
            {
                moreWeaponInfo.SetBasicIconActive( isActive );
            }
        }

        /// <summary>
        /// Returns the basic panel's slider, or null when no basic panel is assigned; the chained
        /// info is not consulted. WeaponInfoBase.CompSlider reads this slider.
        /// </summary>
        public Slider GetExpBar()
        {
            if( infoBasic != null )
            {
                return infoBasic.GetExpBar();
            }

            return null;
        }

        /// <summary>
        /// Registers the favorite-press callback on this panel and on every chained panel, so a
        /// press on any of them reaches the same handler.
        /// </summary>
        public void SetPushFavo( System.Action<object> callback )
        {
            if( infoFavorite != null)
            {
                infoFavorite.SetPushFavo( callback );
            }

            if( moreWeaponInfo != null )
            {
                moreWeaponInfo.SetPushFavo( callback );
            }
        }

        /// <summary>
        /// Sets only this panel's favorite display; unlike the other setters, it does not touch
        /// moreWeaponInfo.
        /// </summary>
        public void SetFavo( bool favo )
        {
            if( infoFavorite != null)
            {
                infoFavorite.UpdateFavorite( favo );
            }
        }

        /// <summary>
        /// Builds a Data record from the user's owned weapon with the given id and renders it.
        /// Missing skill levels become 0, and the other nullable fields are copied as they are. The
        /// master active-skill id is read from MWeaponActiveSkillId.
        /// </summary>
        public void UpdateParameter( int? tid )
        {
            TWeapon weapon = ApiUser.Instance.GetTWeapon( tid );

            int activeSkillLevel = weapon.ActiveSkillLevel.GetValueOrDefault();
            int passiveSkillLevel = weapon.PassiveSkillLevel.GetValueOrDefault();

            Data data = new Data
            {
                MWeaponId = weapon.MWeaponId,
                Level = weapon.Level,
                MaxLevel = weapon.MaxLevel,
                Exp = weapon.Exp,
                LimitBreakCount = weapon.LimitBreakCount,
                BaseVitality = weapon.BaseVitality,
                BaseIntelligence = weapon.BaseIntelligence,
                BaseAtk = weapon.BaseAtk,
                BaseDef = weapon.BaseDef,
                BaseMAtk = weapon.BaseMAtk,
                BaseMDef = weapon.BaseMDef,
                IsActiveSkill = weapon.IsActiveSkill,
                MActiveSkillId = weapon.MWeaponActiveSkillId,
                ActiveSkillLevel = activeSkillLevel,
                IsPassiveSkill = weapon.IsPassiveSkill,
                MPassiveSkillId = weapon.MPassiveSkillId,
                PassiveSkillLevel = passiveSkillLevel,
                IsEvolution = weapon.IsEvolution,
                IsFavorite = weapon.IsFavorite,
                Name = weapon.Name,
                Description = weapon.Description,
                IconName = weapon.IconName,
                ModelName = weapon.ModelName,
                MRareId = weapon.MRareId
            };

            UpdateParameter( data );
        }

        /// <summary>
        /// Each sub-panel is optional: a null reference skips that section, so one prefab can carry
        /// any subset of panels. Both skill panels receive the same kind of record and differ only
        /// in which id, level and flag fields are picked.
        /// </summary>
        public void UpdateParameter( Data data )
        {
            if( infoBasic != null )
            {
                WeaponInfoBasic.Data basic = new WeaponInfoBasic.Data
                {
                    MWeaponId = data.MWeaponId,
                    Level = data.Level,
                    MaxLevel = data.MaxLevel,
                    LimitBreakCount = data.LimitBreakCount,
                    Exp = data.Exp,
                    IsEvolution = data.IsEvolution,
                    Name = data.Name,
                    Description = data.Description,
                    IconName = data.IconName,
                    MRareId = data.MRareId
                };
                infoBasic.UpdateWeaponBasic( basic );
            }

            if( infoStatus != null )
            {
                WeaponInfoStatus.Data status = new WeaponInfoStatus.Data
                {
                    vit = data.BaseVitality,
                    itg = data.BaseIntelligence,
                    atk = data.BaseAtk,
                    def = data.BaseDef,
                    mat = data.BaseMAtk,
                    mdf = data.BaseMDef
                };
                infoStatus.UpdateWeaponStatus( status );
            }

            if( infoActiveSkill != null)
            {
                Common.Info.WeaponInfoSkill.Data activeSkill = new Common.Info.WeaponInfoSkill.Data()
                {
                    MWeaponId = data.MWeaponId,
                    skillId = data.MActiveSkillId,
                    skillLevel = data.ActiveSkillLevel,
                    isSkill = data.IsActiveSkill
                };
                infoActiveSkill.UpdateWeaponActiveSkill( activeSkill );
            }
            if( infoPassiveSkill != null)
            {
                Common.Info.WeaponInfoSkill.Data passiveSkill = new Common.Info.WeaponInfoSkill.Data()
                {
                    MWeaponId = data.MWeaponId,
                    skillId = data.MPassiveSkillId,
                    skillLevel = data.PassiveSkillLevel,
                    isSkill = data.IsPassiveSkill
                };
                infoPassiveSkill.UpdateWeaponPassiveSkill( passiveSkill );
            }
            if( infoFavorite != null)
            {
                // A missing favorite flag is shown as not favorite.
                infoFavorite.UpdateFavorite( data.IsFavorite.GetValueOrDefault() );
            }
            if(moreWeaponInfo != null)
            {
                // Passes the same record on, so the chained panel shows identical data.
                moreWeaponInfo.UpdateParameter( data );
            }
        }
    }
}
