/*
 * Computes hero numbers: battle stats built from base values, equipment, passive skills, a support
 * slot and guild facility skills, plus bond points from material heroes, skill level-up costs and
 * success rates, and campaign-adjusted fame. The accessory-based entry points collect passive
 * skills from weapons, accessory luck tiers and accessory sets into a list, then pass it to
 * GetBattleParameters. GetBattleParameters filters skills by role and weapon style, fills in each
 * skill's specs through the inherited GetValueByLevel, and folds percentage and flat bonuses into
 * the stats. For skill level-up, the material cost and request cost helpers feed
 * GetSkillLvUpEstablishment, which turns their ratio into a percentage capped at 100. No state is
 * kept between calls, but GetBattleParameters writes specs onto the passive skill objects it is
 * given.
 */
using System;
using System.Collections.Generic;
using Realize.Calculators.Parameters;
using Realize.Calculators.Results;
using System.Linq;

namespace Realize.Calculators
{
	/// <summary>
	/// ヒーローに関する計算を行うクラスのインスタンスを表します。
	/// </summary>
	public class HeroCalculator : CommonCalculator
	{
		/// <summary>
		/// ヒーローバトルパラメータを取得します。
		/// </summary>
		/// <param name="hero">ヒーローのパラメータ。</param>
		/// <param name="weapons">武器のパラメータ。同時に装備できるスキル武器付防具装備は2つまで。</param>
		/// <param name="passiveSkills">パッシブスキルのパラメータ。</param>
		/// <param name="supportSlot">サポートスロットのパラメータ。</param>
		/// <param name="power">指数。</param>
		/// <param name="guildFacilitySkills">ギルド施設スキルのパラメータ。</param>
		/// <returns>ヒーローバトルパラメータ。</returns>
		public HeroBattleParameterResult GetBattleParameters(HeroParameter hero, IEnumerable<WeaponParameter> weapons, IEnumerable<PassiveSkillParameter> passiveSkills, SupportSlotParameter supportSlot, double power, IEnumerable<GuildFacilitySkillParameter> guildFacilitySkills = null)
		{
			// The filter is a lazy iterator, so nothing runs here. SetPassiveSpec and every Where
			// below each enumerate it again and re-apply the role and style checks to
			// passiveSkills.
			var passiveSkillParameters = this.ApplyingCriteriaPassiveSkillParameter(passiveSkills, hero, weapons);
			
			// ギルド施設スキルが無い場合は、空のリストとして初期化しておく
			if( guildFacilitySkills != null )
			{
				// Reassigning the parameter to the lazy filtered sequence means the guild sums
				// below only count skills whose role or style condition holds for this hero and
				// these weapons.
				guildFacilitySkills = this.ApplyingCriteriaGuildFacilitySkillParameter( guildFacilitySkills, hero, weapons );
			}
			else
			{
				// An empty list lets the guild Where/Sum terms below total zero without null
				// checks. This is the path for the wrappers that pass no guild skills.
				guildFacilitySkills = new List<GuildFacilitySkillParameter>();
			}
			
			// パッシブスキルのSpecを計算する。
			this.SetPassiveSpec(passiveSkillParameters);
			
			
			// SetPassiveSpec must run before these sums, because it writes the PlusSpec and
			// MultiplicationSpec values they read from the skill objects. Each factor divides the
			// summed percentages by 100 and adds 1. With floating-point values, passive type-1
			// specs of 10 and 5 plus a guild type-9 value of 20 give 1 + 0.15 + 0.20 = 1.35. Guild
			// effect types 9 to 14 match passive skill types 1 to 6.
			var hpMultiplicationSpec = passiveSkillParameters.Where(x => x.SkillType == 1).Sum(x => x.MultiplicationSpec) / 100 + guildFacilitySkills.Where( x => x.SkillEffectType == 9 ).Sum( x => x.EffectValue ) / 100 + 1;
			var mpMultiplicationSpec = passiveSkillParameters.Where(x => x.SkillType == 2).Sum(x => x.MultiplicationSpec) / 100 + guildFacilitySkills.Where( x => x.SkillEffectType == 10 ).Sum( x => x.EffectValue ) / 100 + 1;
			var atkMultiplicationSpec = passiveSkillParameters.Where(x => x.SkillType == 3).Sum(x => x.MultiplicationSpec) / 100 + guildFacilitySkills.Where( x => x.SkillEffectType == 11 ).Sum( x => x.EffectValue ) / 100 + 1;
			var defMultiplicationSpec = passiveSkillParameters.Where(x => x.SkillType == 4).Sum(x => x.MultiplicationSpec) / 100 + guildFacilitySkills.Where( x => x.SkillEffectType == 12 ).Sum( x => x.EffectValue ) / 100 + 1;
			var mAtkMultiplicationSpec = passiveSkillParameters.Where(x => x.SkillType == 5).Sum(x => x.MultiplicationSpec) / 100 + guildFacilitySkills.Where( x => x.SkillEffectType == 13 ).Sum( x => x.EffectValue ) / 100 + 1;
			var mDefMultiplicationSpec = passiveSkillParameters.Where(x => x.SkillType == 6).Sum(x => x.MultiplicationSpec) / 100 + guildFacilitySkills.Where( x => x.SkillEffectType == 14 ).Sum( x => x.EffectValue ) / 100 + 1;
			// Capture, moving speed and the two critical stats take passive skills only. No guild
			// facility effect type feeds them.
			var captureMultiplicationSpec = passiveSkillParameters.Where(x => x.SkillType == 7).Sum(x => x.MultiplicationSpec) / 100 + 1;
			var movingSpeedMultiplicationSpec = passiveSkillParameters.Where(x => x.SkillType == 8).Sum(x => x.MultiplicationSpec) / 100 + 1;
			var criticalPerMultiplicationSpec = passiveSkillParameters.Where(x => x.SkillType == 9).Sum(x => x.MultiplicationSpec) / 100 + 1;
			var criticalDmgMultiplicationSpec = passiveSkillParameters.Where(x => x.SkillType == 10).Sum(x => x.MultiplicationSpec) / 100 + 1;
			
			// Flat bonuses are added after scaling, not scaled. Guild effect types 3 to 8 line up
			// with passive skill types 1 to 6, and each sum is zero when nothing matches.
			var hpPlusSpec = passiveSkillParameters.Where(x => x.SkillType == 1).Sum(x => x.PlusSpec) + guildFacilitySkills.Where( x => x.SkillEffectType == 3 ).Sum( x => x.EffectValue );
			var mpPlusSpec = passiveSkillParameters.Where(x => x.SkillType == 2).Sum(x => x.PlusSpec) + guildFacilitySkills.Where( x => x.SkillEffectType == 4 ).Sum( x => x.EffectValue );
			var atkPlusSpec = passiveSkillParameters.Where(x => x.SkillType == 3).Sum(x => x.PlusSpec) + guildFacilitySkills.Where( x => x.SkillEffectType == 5 ).Sum( x => x.EffectValue );
			var defPlusSpec = passiveSkillParameters.Where(x => x.SkillType == 4).Sum(x => x.PlusSpec) + guildFacilitySkills.Where( x => x.SkillEffectType == 6 ).Sum( x => x.EffectValue );
			var mAtkPlusSpec = passiveSkillParameters.Where(x => x.SkillType == 5).Sum(x => x.PlusSpec) + guildFacilitySkills.Where( x => x.SkillEffectType == 7 ).Sum( x => x.EffectValue );
			var mDefPlusSpec = passiveSkillParameters.Where(x => x.SkillType == 6).Sum(x => x.PlusSpec) + guildFacilitySkills.Where( x => x.SkillEffectType == 8 ).Sum( x => x.EffectValue );
			var capturePlusSpec = passiveSkillParameters.Where(x => x.SkillType == 7).Sum(x => x.PlusSpec);
			var movingSpeedPlusSpec = passiveSkillParameters.Where(x => x.SkillType == 8).Sum(x => x.PlusSpec);
			var criticalPerPlusSpec = passiveSkillParameters.Where(x => x.SkillType == 9).Sum(x => x.PlusSpec);
			var criticalDmgPlusSpec = passiveSkillParameters.Where(x => x.SkillType == 10).Sum(x => x.PlusSpec);
			
			// Only the weapon and hero base values are multiplied; flat skill bonuses and the
			// support slot value are added afterwards, and a null support slot adds 0. Example:
			// hero 100, weapons 20 and 30, factor 1.35, plus 10, slot 5 gives 150 × 1.35 + 10 + 5
			// = 217.5, truncated to 217.
			var baseVitality = Math.Truncate((hero.BaseVitality + weapons.Sum(x => x.BaseVitality)) * hpMultiplicationSpec + hpPlusSpec + (supportSlot == null ? 0 : supportSlot.BaseVitality));
			var baseIntelligence = Math.Truncate((hero.BaseIntelligence + weapons.Sum(x => x.BaseIntelligence)) * mpMultiplicationSpec + mpPlusSpec + (supportSlot == null ? 0 : supportSlot.BaseIntelligence));
			var baseAtk = Math.Truncate((hero.BaseAtk + weapons.Sum(x => x.BaseAtk)) * atkMultiplicationSpec + atkPlusSpec + (supportSlot == null ? 0 : supportSlot.BaseAtk));
			var baseDef = Math.Truncate((hero.BaseDef + weapons.Sum(x => x.BaseDef)) * defMultiplicationSpec + defPlusSpec + (supportSlot == null ? 0 : supportSlot.BaseDef));
			var baseMAtk = Math.Truncate((hero.BaseMAtk + weapons.Sum(x => x.BaseMAtk)) * mAtkMultiplicationSpec + mAtkPlusSpec + (supportSlot == null ? 0 : supportSlot.BaseMAtk));
			var baseMDef = Math.Truncate((hero.BaseMDef + weapons.Sum(x => x.BaseMDef)) * mDefMultiplicationSpec + mDefPlusSpec + (supportSlot == null ? 0 : supportSlot.BaseMDef));
			// These four stats ignore weapons and the support slot entirely; only the hero's own
			// base values are scaled.
			var baseCapture = Math.Truncate((hero.BaseCapture) * captureMultiplicationSpec + capturePlusSpec);
			var baseMovingSpeed = Math.Truncate((hero.BaseMovingSpeed) * movingSpeedMultiplicationSpec + movingSpeedPlusSpec);
			var baseCriticalPer = Math.Truncate((hero.BaseCriticalPer) * criticalPerMultiplicationSpec + criticalPerPlusSpec);
			var baseCriticalDmg = Math.Truncate((hero.BaseCriticalDmg) * criticalDmgMultiplicationSpec + criticalDmgPlusSpec);
			
			// Each final stat raises its truncated base to the given power, scales it by the
			// hero's curve and truncates to int. With power 1 and HpCurve 2, a base of 217 gives
			// 434 Hp. HP and MP regeneration reuse the vitality and intelligence bases. Only four
			// base values are returned alongside the finals.
			return new HeroBattleParameterResult()
			{
				Hp = (int)Math.Truncate(Math.Pow(baseVitality, power) * hero.HpCurve),
				HpRegene = (int)Math.Truncate(Math.Pow(baseVitality, power) * hero.HpRegeneCurve),
				Mp = (int)Math.Truncate(Math.Pow(baseIntelligence, power) * hero.MpCurve),
				MpRegene = (int)Math.Truncate(Math.Pow(baseIntelligence, power) * hero.MpRegeneCurve),
				Atk =(int)Math.Truncate(Math.Pow(baseAtk, power) * hero.AtkCurve),
				Def = (int)Math.Truncate(Math.Pow(baseDef, power) * hero.DefCurve),
				MAtk = (int)Math.Truncate(Math.Pow(baseMAtk, power) * hero.MAtkCurve),
				MDef = (int)Math.Truncate(Math.Pow(baseMDef, power) * hero.MDefCurve),
				Capture = (int)Math.Truncate(Math.Pow(baseCapture, power) * hero.CaptureCurve),
				MovingSpeed = (int)Math.Truncate(Math.Pow(baseMovingSpeed, power) * hero.MovingSpeedCurve),
				CriticalPer = (int)Math.Truncate(Math.Pow(baseCriticalPer, power) * hero.CriticalPerCurve),
				CriticalDmg = (int)Math.Truncate(Math.Pow(baseCriticalDmg, power) * hero.CriticalDmgCurve),
				BaseVitality = baseVitality,
				BaseIntelligence = baseIntelligence,
				BaseAttack = baseAtk,
				BaseDefense = baseDef,
			};
		}

		/// <summary>
		/// アクセサリーセットのパッシブスキルを適用したヒーローバトルパラメータを取得します。
		/// </summary>
		/// <param name="hero">ヒーローのパラメータ。</param>
		/// <param name="mPassiveSkillAllDatas">パッシブスキルのパラメータ。</param>
		/// <param name="mHeroAllDatas">ヒーローとアクセサリー専用アクセサリーセットのパラメータ。</param>
		/// <param name="weapons">武器のパラメータ。同時に装備できるスキル武器付防具装備は2つまで。</param>
		/// <param name="accessorys">アクセサリーのパラメータ。</param>
		/// <param name="supportSlot">サポートスロットのパラメータ。</param>
		/// <param name="power">指数。</param>
		/// <returns>ヒーローバトルパラメータ。</returns>
		public HeroBattleParameterResult GetBattleParameterWithAccessorySetEffect(HeroParameter hero, IEnumerable<MPassiveSkillAllData> mPassiveSkillAllDatas, IEnumerable<MHeroMotifAllData> mHeroAllDatas, IEnumerable<WeaponParameter> weapons, IEnumerable<AccessoryParameter> accessorys, SupportSlotParameter supportSlot, double power)
		{
			// The list holds only weapon and accessory skills, without luck tiers. No guild
			// facility skills are passed, so GetBattleParameters uses an empty guild list.
			var passiveSkillParameters = this.GetAccessorySetEffectPassiveSkillParameters(hero, mPassiveSkillAllDatas, mHeroAllDatas, weapons, accessorys);
			return this.GetBattleParameters(hero, weapons, passiveSkillParameters, supportSlot, power);
		}
		
		
		/// <summary>
		/// アクセサリーセットのパッシブスキルを適用したヒーローバトルパラメータを取得します。
		/// </summary>
		/// <param name="hero">ヒーローのパラメータ。</param>
		/// <param name="mPassiveSkillAllDatas">パッシブスキルのパラメータ。</param>
		/// <param name="mHeroAllDatas">ヒーローとアクセサリー専用アクセサリーセットのパラメータ。</param>
		/// <param name="weapons">武器のパラメータ。同時に装備できるスキル武器付防具装備は2つまで。</param>
		/// <param name="accessorys">アクセサリーのパラメータ。</param>
		/// <param name="supportSlot">サポートスロットのパラメータ。</param>
		/// <param name="power">指数。</param>
		/// <param name="guildFacilitySkills">ギルド施設スキルのパラメータ。</param>
		/// <returns>ヒーローバトルパラメータ。</returns>
		public HeroBattleParameterResult GetBattleParameterWithAccessorySetEffectAndGuildFacilitys(HeroParameter hero, IEnumerable<MPassiveSkillAllData> mPassiveSkillAllDatas, IEnumerable<MHeroMotifAllData> mHeroAllDatas, IEnumerable<WeaponParameter> weapons, IEnumerable<AccessoryParameter> accessorys, SupportSlotParameter supportSlot, double power, IEnumerable<GuildFacilitySkillParameter> guildFacilitySkills)
		{
			// Same skill collection as the method above; the guild facility skills are passed
			// through and filtered inside GetBattleParameters.
			var passiveSkillParameters = this.GetAccessorySetEffectPassiveSkillParameters(hero, mPassiveSkillAllDatas, mHeroAllDatas, weapons, accessorys);
			return this.GetBattleParameters(hero, weapons, passiveSkillParameters, supportSlot, power, guildFacilitySkills );
		}
		
		/// <summary>
		/// アクセサリーと幸運値、アクセサリーセットのパッシブスキルを適用したヒーローバトルパラメータを取得します。
		/// </summary>
		/// <param name="hero">ヒーローのパラメータ。</param>
		/// <param name="mPassiveSkillAllDatas">パッシブスキルのパラメータ。</param>
		/// <param name="mHeroAllDatas">ヒーローとアクセサリー専用アクセサリーセットのパラメータ。</param>
		/// <param name="weapons">武器のパラメータ。同時に装備できるスキル武器付防具装備は2つまで。</param>
		/// <param name="accessorys">アクセサリーのパラメータ。</param>
		/// <param name="supportSlot">サポートスロットのパラメータ。</param>
		/// <param name="power">指数。</param>
		/// <param name="guildFacilitySkills">ギルド施設スキルのパラメータ。</param>
		/// <param name="mAccessoryLuckSkillAllData">アクセサリー幸運スキルのパラメータ。</param>
		/// <returns>ヒーローバトルパラメータ。</returns>
		public HeroBattleParameterResult GetBattleParameterWithAccessoryLuckAndAccessorySetEffectAndGuildFacilitys(
			HeroParameter hero,
			IEnumerable<MPassiveSkillAllData> mPassiveSkillAllDatas,
			IEnumerable<MHeroMotifAllData> mHeroAllDatas,
			IEnumerable<WeaponParameter> weapons,
			IEnumerable<AccessoryParameter> accessorys,
			SupportSlotParameter supportSlot,
			double power,
			IEnumerable<GuildFacilitySkillParameter> guildFacilitySkills,
			IEnumerable<MAccessoryLuckSkillAllData> mAccessoryLuckSkillAllData)
		{
			// Differs from the previous entry point only in that the luck tiers of each equipped
			// accessory also add passive skills.
			var passiveSkillParameters = this.GetAccessorySetEffectPassiveSkillParametersWithLuck(hero, mPassiveSkillAllDatas,
				mHeroAllDatas, weapons, accessorys, mAccessoryLuckSkillAllData);
			return this.GetBattleParameters(hero, weapons, passiveSkillParameters, supportSlot, power, guildFacilitySkills);
		}

		/// <summary>
		/// アクセサリーセットのエフェクトを反映したパッシブスキルのパラメータのリストを取得します。
		/// </summary>
		/// <param name="hero">ヒーローのパラメータ。</param>
		/// <param name="mPassiveSkillAllDatas">パッシブスキルのパラメータ。</param>
		/// <param name="mHeroAllDatas">ヒーローとアクセサリー専用アクセサリーセットのパラメータ。</param>
		/// <param name="weapons">武器のパラメータ。同時に装備できるスキル武器付防具装備は2つまで。</param>
		/// <param name="accessorys">アクセサリーのパラメータ。</param>
		/// <returns>アクセサリーセットのエフェクトを反映したパッシブスキルのパラメータのリスト。</returns>
		private List<PassiveSkillParameter> GetAccessorySetEffectPassiveSkillParameters(HeroParameter hero, IEnumerable<MPassiveSkillAllData> mPassiveSkillAllDatas, IEnumerable<MHeroMotifAllData> mHeroAllDatas, IEnumerable<WeaponParameter> weapons, IEnumerable<AccessoryParameter> accessorys)
		{
			// The list is filled in place by the two helpers below; weapon skills come first, then
			// accessory skills. Order does not change the stat sums.
			var passiveSkillParameters = new List<PassiveSkillParameter>();

			// Only weapons flagged IsPassiveSkill contribute a skill.
			this.GetWeaponPassiveSkillParameters(mPassiveSkillAllDatas, weapons, passiveSkillParameters);

			// No luck data is passed, so the helper's luck step is skipped.
			this.GetAccessoryPassiveSkillParameters(hero, mPassiveSkillAllDatas, mHeroAllDatas, accessorys, passiveSkillParameters);			
			
			return passiveSkillParameters;
		}

		/// <summary>
		/// アクセサリーセットのエフェクトを反映したパッシブスキルのパラメータのリストを取得します。
		/// </summary>
		/// <param name="hero">ヒーローのパラメータ。</param>
		/// <param name="mPassiveSkillAllDatas">パッシブスキルのパラメータ。</param>
		/// <param name="mHeroAllDatas">ヒーローとアクセサリー専用アクセサリーセットのパラメータ。</param>
		/// <param name="weapons">武器のパラメータ。同時に装備できるスキル武器付防具装備は2つまで。</param>
		/// <param name="accessorys">アクセサリーのパラメータ。</param>
		/// <param name="mAccessoryLuckSkillAllData">アクセサリー幸運スキルのパラメータ。</param>
		/// <returns>アクセサリーセットのエフェクトを反映したパッシブスキルのパラメータのリスト。</returns>
		private List<PassiveSkillParameter> GetAccessorySetEffectPassiveSkillParametersWithLuck(
			HeroParameter hero,
			IEnumerable<MPassiveSkillAllData> mPassiveSkillAllDatas,
			IEnumerable<MHeroMotifAllData> mHeroAllDatas,
			IEnumerable<WeaponParameter> weapons,
			IEnumerable<AccessoryParameter> accessorys,
			IEnumerable<MAccessoryLuckSkillAllData> mAccessoryLuckSkillAllData)
		{
			// Built like GetAccessorySetEffectPassiveSkillParameters, except that luck data is
			// forwarded to the accessory step.
			var passiveSkillParameters = new List<PassiveSkillParameter>();

			// Weapon skills are appended first, using each weapon's own passive skill level.
			this.GetWeaponPassiveSkillParameters(mPassiveSkillAllDatas, weapons, passiveSkillParameters);

			// Passing the luck data turns on the helper's luck-tier step before the set checks.
			this.GetAccessoryPassiveSkillParameters(hero, mPassiveSkillAllDatas, mHeroAllDatas, accessorys, passiveSkillParameters,
				mAccessoryLuckSkillAllData);

			return passiveSkillParameters;
		}

		/// <summary>
		/// アクセサリーのパッシブスキルをパッシブスキルのリストに追加します。
		/// </summary>
		/// <param name="hero">ヒーローのパラメータ。</param>
		/// <param name="mPassiveSkillAllDatas">パッシブスキルのパラメータ。</param>
		/// <param name="mHeroAllDatas">ヒーローとアクセサリー専用アクセサリーセットのパラメータ。</param>
		/// <param name="accessorys">アクセサリーのパラメータ。</param>
		/// <param name="passiveSkillParameters">パッシブスキルのパラメータ。</param>
		/// <param name="mAccessoryLuckSkillAllData">アクセサリー幸運スキルのパラメータ。</param>
		private void GetAccessoryPassiveSkillParameters(
			HeroParameter hero,
			IEnumerable<MPassiveSkillAllData> mPassiveSkillAllDatas,
			IEnumerable<MHeroMotifAllData> mHeroAllDatas,
			IEnumerable<AccessoryParameter> accessorys,
			List<PassiveSkillParameter> passiveSkillParameters,
			IEnumerable<MAccessoryLuckSkillAllData> mAccessoryLuckSkillAllData = null)
		{
			// The luck step runs only when luck data is supplied; the set and per-accessory skills
			// below are added either way.
			if (mAccessoryLuckSkillAllData != null)
			{
				// Each accessory is matched against the luck rows of its own luck skill group.
				foreach (var accessory in accessorys)
				{
					// Every tier whose NecessaryLuck is at or below the accessory's luck
					// qualifies, so tiers stack. Luck 25 against tiers needing 10, 20 and 30 adds
					// the first two tiers' skills.
					foreach (var data in mAccessoryLuckSkillAllData.Where(x =>
						x.MAccessoryLuckSkillGroupId == accessory.MAccessoryLuckSkillGroupId &&
						x.NecessaryLuck <= accessory.Luck).ToList())
					{
						// Luck-tier skills are always added at level 1.
						SetPassiveSkillParameter(data.MPassiveSkillId, mPassiveSkillAllDatas, passiveSkillParameters, 1);
					}
				}
			}

			//専用アクセサリーセットのスキルを適用
			if (accessorys.Where(x => x.MAccessoryId == hero.MotifMAccessoryId_1).Any() &&
			    accessorys.Where(x => x.MAccessoryId == hero.MotifMAccessoryId_2).Any() &&
			    accessorys.Where(x => x.MAccessoryId == hero.MotifMAccessoryId_3).Any())
			{
				// All three of this hero's motif accessories are equipped, so the hero's three
				// hero-and-set skills and its set skill are added at level 1. Any null id among
				// them is skipped by SetPassiveSkillParameter.
				this.SetPassiveSkillParameter(hero.HeroAndMotifAccessoryAllSetMPassiveSkillId_1, mPassiveSkillAllDatas, passiveSkillParameters, 1);
				this.SetPassiveSkillParameter(hero.HeroAndMotifAccessoryAllSetMPassiveSkillId_2, mPassiveSkillAllDatas, passiveSkillParameters, 1);
				this.SetPassiveSkillParameter(hero.HeroAndMotifAccessoryAllSetMPassiveSkillId_3, mPassiveSkillAllDatas, passiveSkillParameters, 1);
				this.SetPassiveSkillParameter(hero.MotifAccessoryAllSetMPassiveSkillId, mPassiveSkillAllDatas, passiveSkillParameters, 1);

				// Each accessory adds up to three skills at their own levels; a slot with a null
				// id or null level adds nothing.
				foreach (var accessory in accessorys)
				{
					this.SetPassiveSkillParameter(accessory.MPassiveSkillId_1, mPassiveSkillAllDatas, passiveSkillParameters, accessory.PassiveSkillLevel_1);
					this.SetPassiveSkillParameter(accessory.MPassiveSkillId_2, mPassiveSkillAllDatas, passiveSkillParameters, accessory.PassiveSkillLevel_2);
					this.SetPassiveSkillParameter(accessory.MPassiveSkillId_3, mPassiveSkillAllDatas, passiveSkillParameters, accessory.PassiveSkillLevel_3);
				}
			}
			else
			{
				// Otherwise the hero's own set is incomplete, so any hero row whose three motif
				// accessories are all equipped is searched for instead.
				var equipMAccessoryIds = accessorys.Select(y => y.MAccessoryId).ToList();
				// A row with any motif id missing never matches. Only the first matching row's set
				// skill is used, so a second complete set adds nothing.
				var heroAndMotifAccessoryAllSetMPassiveSkillId =
					mHeroAllDatas.Where(x => x.MotifMAccessoryId_1.HasValue && equipMAccessoryIds.Contains(x.MotifMAccessoryId_1.Value)
						&& x.MotifMAccessoryId_2.HasValue && equipMAccessoryIds.Contains(x.MotifMAccessoryId_2.Value)
						&& x.MotifMAccessoryId_3.HasValue && equipMAccessoryIds.Contains(x.MotifMAccessoryId_3.Value))
						.Select(x => x.MotifAccessoryAllSetMPassiveSkillId)
						.FirstOrDefault();
				// Only the set skill is added here, not the hero-and-set skills used in the branch
				// above.
				this.SetPassiveSkillParameter(heroAndMotifAccessoryAllSetMPassiveSkillId, mPassiveSkillAllDatas, passiveSkillParameters, 1);
				
				
					
				// Per-accessory skills are added the same way as in the complete-set branch.
				foreach (var accessory in accessorys)
				{
					this.SetPassiveSkillParameter(accessory.MPassiveSkillId_1, mPassiveSkillAllDatas, passiveSkillParameters, accessory.PassiveSkillLevel_1);
					this.SetPassiveSkillParameter(accessory.MPassiveSkillId_2, mPassiveSkillAllDatas, passiveSkillParameters, accessory.PassiveSkillLevel_2);
					this.SetPassiveSkillParameter(accessory.MPassiveSkillId_3, mPassiveSkillAllDatas, passiveSkillParameters, accessory.PassiveSkillLevel_3);
				}
			}
		}
		
		/// <summary>
		/// 武器のパッシブスキルをパッシブスキルのリストに追加します。
		/// </summary>
		/// <param name="mPassiveSkillAllDatas">パッシブスキルのパラメータ。</param>
		/// <param name="weapons">武器のパラメータ。</param>
		/// <param name="passiveSkillParameters">パッシブスキルのパラメータのリスト。</param>
		private void GetWeaponPassiveSkillParameters(IEnumerable<MPassiveSkillAllData> mPassiveSkillAllDatas, IEnumerable<WeaponParameter> weapons, List<PassiveSkillParameter> passiveSkillParameters)
		{
			// Weapons without the IsPassiveSkill flag are skipped even if they carry a skill id.
			foreach (var weapon in weapons)
			{
				// The flag decides inclusion; the skill id and level are read only when it is set.
				if (weapon.IsPassiveSkill)
				{
					// A null id or level here adds nothing, because SetPassiveSkillParameter
					// checks both.
					this.SetPassiveSkillParameter(weapon.MPassiveSkillId, mPassiveSkillAllDatas, passiveSkillParameters, weapon.PassiveSkillLevel);
				}
			}
		}
		
		/// <summary>
		/// パッシブスキルのパラメータのリストにパッシブスキルを追加します。
		/// </summary>
		/// <param name="mPassiveSkillId">パッシブスキルのID。</param>
		/// <param name="mPassiveSkillAllDatas">パッシブスキルのパラメータ。</param>
		/// <param name="passiveSkillParameters">パッシブスキルのパラメータのリスト。</param>
		/// <param name="lv">パッシブスキルのレベル。</param>
		private void SetPassiveSkillParameter(int? mPassiveSkillId, IEnumerable<MPassiveSkillAllData> mPassiveSkillAllDatas, List<PassiveSkillParameter> passiveSkillParameters, int? lv)
		{
			// A missing id or missing level means an empty slot, so nothing is added. Duplicate
			// ids are not merged: each call adds its own entry, and all entries count in the stat
			// sums.
			if (mPassiveSkillId.HasValue && lv.HasValue)
			{
				// First throws if mPassiveSkillAllDatas has no row with this id, so every non-null
				// id must exist in the master data.
				var passiveSkillParameter = mPassiveSkillAllDatas.Where(x => x.MPassiveSkillId == mPassiveSkillId).First();
				// A fresh object is created on each call, so the specs SetPassiveSpec later writes
				// never touch the master rows. The spec fields are left unset here.
				passiveSkillParameters.Add(
					new PassiveSkillParameter()
					{
						Level = lv.Value,
						ConditionFixedValue = passiveSkillParameter.ConditionFixedValue,
						MaxEffectSubValue = passiveSkillParameter.MaxEffectSubValue,
						MaxEffectValue = passiveSkillParameter.MaxEffectValue,
						MaxLevel = passiveSkillParameter.MaxLevel,
						MinEffectSubValue = passiveSkillParameter.MinEffectSubValue,
						MinEffectValue = passiveSkillParameter.MinEffectValue,
						MPassiveSkillConditionId = passiveSkillParameter.MPassiveSkillConditionId,
						SkillType = passiveSkillParameter.SkillType,
					});
			}
		}
		
		/// <summary>
		/// パッシブスキルに対して条件の絞り込みを行います。
		/// </summary>
		/// <param name="passiveSkills">パッシブスキルのパラメータ。</param>
		/// <param name="hero">ヒーローのパラメータ。</param>
		/// <param name="weapons">武器のパラメータ。同時に装備できるスキル武器付防具装備は2つまで。</param>
		/// <returns>条件の絞り込みを行ったパッシブスキルのパラメータのリスト。</returns>
		private IEnumerable<PassiveSkillParameter> ApplyingCriteriaPassiveSkillParameter(IEnumerable<PassiveSkillParameter> passiveSkills, HeroParameter hero, IEnumerable<WeaponParameter> weapons)
		{
			// Skills are yielded in input order; a skill whose condition does not hold is dropped
			// silently.
			foreach (var passiveSkill in passiveSkills)
			{
				// 条件なし
				if (passiveSkill.MPassiveSkillConditionId == 1)
				{
					// Condition 1 has no requirement, so the skill is yielded whatever its fixed
					// value.
					yield return passiveSkill;
					continue;
				}

				// Any other condition needs a non-zero fixed value, or the skill is dropped.
				// Condition 2 compares the value with the hero's role id; condition 3 checks
				// whether any equipped weapon's style id equals it. Any other condition id is also
				// dropped.
				if (passiveSkill.ConditionFixedValue != 0)
				{
					// The cast to int truncates toward zero, so a fixed value of 3.9 is compared
					// as 3.
					var roleId = (int)passiveSkill.ConditionFixedValue;
					// 役職ID
					if (passiveSkill.MPassiveSkillConditionId == 2 && hero.MRoleId == roleId)
					{
						yield return passiveSkill;
						continue;
					}

					// 武器に合致する武器スタイル
					if (passiveSkill.MPassiveSkillConditionId == 3 &&
					    weapons.Select(x => x.MStyleId).Contains(roleId))
					{
						// One weapon with a matching style is enough, even if others differ.
						yield return passiveSkill;
						continue;
					}
				}
			}
		}
		
		/// <summary>
		/// ギルド施設スキルに対して条件の絞り込みを行います。
		/// </summary>
		/// <param name="guildFacilitySkills">ギルド施設スキルのパラメータ。</param>
		/// <param name="hero">ヒーローのパラメータ。</param>
		/// <param name="weapons">武器のパラメータ。同時に装備できるスキル武器付防具装備は2つまで。</param>
		/// <returns>条件の絞り込みを行ったギルド施設のパラメータのリスト。</returns>
		private IEnumerable<GuildFacilitySkillParameter> ApplyingCriteriaGuildFacilitySkillParameter(IEnumerable<GuildFacilitySkillParameter> guildFacilitySkills, HeroParameter hero, IEnumerable<WeaponParameter> weapons)
		{
			// Mirrors the passive skill filter, but reads the condition from SkillConditionType
			// and SkillConditionValue.
			foreach (var guildFacilitySkill in guildFacilitySkills)
			{
				// 条件なし
				if ( guildFacilitySkill.SkillConditionType == 1 )
				{
					// Condition type 1 has no requirement and is always kept.
					yield return guildFacilitySkill;
					continue;
				}

				// Types 2 and 3 require SkillConditionValue to be set; Value throws if it is null.
				// Other types are dropped.
				if ( guildFacilitySkill.SkillConditionType == 2 || guildFacilitySkill.SkillConditionType == 3 )
				{
					// For type 2 the value is compared with the hero's role id; for type 3 it is
					// compared with the weapons' style ids.
					var roleId = guildFacilitySkill.SkillConditionValue.Value;
					// 役職ID
					if ( guildFacilitySkill.SkillConditionType == 2 && hero.MRoleId == roleId)
					{
						yield return guildFacilitySkill;
						continue;
					}

					// 武器に合致する武器スタイル
					if (guildFacilitySkill.SkillConditionType == 3 &&
					    weapons.Select(x => x.MStyleId).Contains(roleId))
					{
						// Kept when at least one equipped weapon has a style id equal to the
						// condition value.
						yield return guildFacilitySkill;
						continue;
					}
				}
			}
		}
		
		/// <summary>
		/// Writes specs onto each skill object, and GetBattleParameters reads them back when it
		/// enumerates again. PlusSpec is derived from the min and max sub values and
		/// MultiplicationSpec from the min and max main values, both through GetValueByLevel with
		/// the skill's level and max level and a final argument of 1.
		/// </summary>
		private void SetPassiveSpec(IEnumerable<PassiveSkillParameter> skills)
		{
			foreach (var skill in skills)
			{
				skill.PlusSpec = GetValueByLevel(skill.MaxLevel, skill.MinEffectSubValue, skill.MaxEffectSubValue, skill.Level, 1);
				skill.MultiplicationSpec = GetValueByLevel(skill.MaxLevel, skill.MinEffectValue, skill.MaxEffectValue, skill.Level, 1);
			}
		}
		
		/// <summary>
		/// 素材ヒーローによる親密度を取得します。
		/// </summary>
		/// <param name="baseMHeroId">ベースとなるヒーローのMHeroId。</param>
		/// <param name="materialHeroIntimateIdentityRate">ベースと同じヒーローを素材にした場合の倍率。</param>
		/// <param name="materialHeroParameters">ヒーロー素材のパラメータのリスト</param>
		/// <returns>親密度。</returns>
		public int GetMaterialIntimate(int baseMHeroId, double materialHeroIntimateIdentityRate, IEnumerable<HeroMaterialIntimateParameter> materialHeroParameters)
		{
			// Each material's contribution is truncated to int before it is added, so fractions
			// are lost per material, not only on the total. An empty sequence returns 0.
			var sum = 0;
			foreach (var param in materialHeroParameters)
			{
				if (baseMHeroId == param.MHeroId)
				{
					// A material of the same hero as the base also gets the identity rate. Rate
					// 100 at level 10 gives 100 × 1.10 = 110, and with an identity rate of 1.5 it
					// gives 165.
					sum += (int)(param.HeroCompositionRareRate * (1 + param.Level * 0.01) * materialHeroIntimateIdentityRate);
				}
				else
				{
					// Different heroes get only the level bonus of 1% per level: rate 100 at level
					// 10 gives 110.
					sum += (int)(param.HeroCompositionRareRate * (1 + param.Level * 0.01));
				}
			}
			return sum;
		}
		
		/// <summary>
		/// スキルのレベル上昇に必要な成功率を返します。
		/// </summary>
		/// <param name="heroSkillLvUpBaseCostParameter">スキルのレベル上昇に必要な基本成功率。</param>
		/// <param name="heroSkillLvUpMaterialCostParameters">スキルのレベル上昇に必要な素材成功率。</param>
		/// <returns>スキルのレベル上昇に必要な成功率。</returns>
		public int GetSkillLvUpEstablishment(HeroSkillLvUpBaseCostParameter heroSkillLvUpBaseCostParameter, IEnumerable<HeroSkillLvUpMaterialCostParameter> heroSkillLvUpMaterialCostParameters)
		{
			// Material cost is the sum over all materials; request cost is computed once from the
			// base parameters.
			double materialCost = GetSkillLvUpMaterialCosts(heroSkillLvUpMaterialCostParameters);
			double requestCOst = GetRequestCost(heroSkillLvUpBaseCostParameter);
			
			// The ratio becomes a whole percentage capped at 100. Material 30 against request 40
			// gives 75; material 50 against 40 gives 125, capped to 100.
			if ((int)(materialCost / requestCOst * 100) < 100)
			{
				return (int)(materialCost / requestCOst * 100);
			}
			else
			{
				return 100;
			}
		}

		/// <summary>
		/// ヒーローのスキルのレベル上昇に必要なコストを返します。
		/// </summary>
		/// <param name="heroSkillLvUpMaterialCostParameters">スキルのレベル上昇に必要な素材成功率。</param>
		/// <returns>ヒーローのスキルレベルに必要な素材コスト。</returns>
		public int GetSkillLvUpMaterialCosts(IEnumerable<HeroSkillLvUpMaterialCostParameter> heroSkillLvUpMaterialCostParameters)
		{
			// Starts at 0, so no materials gives a cost of 0.
			var materialCosts = 0;
			foreach (var heroSkillLvUpMaterialCostParameter in heroSkillLvUpMaterialCostParameters)
			{
				// Subtracting 4 makes a hero whose four skill levels are all 1 count as 0. The max
				// sum is offset the same way, so the ratio runs from 0 at the lowest levels to 1
				// at the maximum.
				var nowSkillLvSum = heroSkillLvUpMaterialCostParameter.ActiveSkillLevel_1 + heroSkillLvUpMaterialCostParameter.ActiveSkillLevel_2 + heroSkillLvUpMaterialCostParameter.ActiveSkillLevel_3 + heroSkillLvUpMaterialCostParameter.HeroSkillLevel - 4;
				var maxSkillLvSum = heroSkillLvUpMaterialCostParameter.MaxActiveSkillLvSum + heroSkillLvUpMaterialCostParameter.HeroSkillMaxLevel - 4;
				var maxtargetLv = heroSkillLvUpMaterialCostParameter.MaxLevel;
				
				// Example: base 10, skill sums 6 of 12, material level 5 of 10, curve 20 gives 10
				// + (0.5 + 0.5) × 20 = 30. Each material's result is truncated before it is added.
				materialCosts += this.GetMaterialCost(heroSkillLvUpMaterialCostParameter.SkillLvUpMaterialBaseCost, nowSkillLvSum, maxSkillLvSum, heroSkillLvUpMaterialCostParameter.SkillLvUpMaterialBaseCostUpCurve, heroSkillLvUpMaterialCostParameter.Level, maxtargetLv);
			}
			
			return materialCosts;
		}

		/// <summary>
		/// ヒーローのスキルレベルに必要な成長コアの数を返す。
		/// </summary>
		/// <param name="heroSkillLvUpBaseCostParameter">スキルのレベル上昇に必要な基本成功率。</param>
		/// <returns>ヒーローのスキルレベルに必要な成長コアの数。</returns>
		public int GetRequestCost(HeroSkillLvUpBaseCostParameter heroSkillLvUpBaseCostParameter)
		{
			// Same offset of 4 as in the material cost, so the level ratio starts at 0.
			var nowSkillLvSum = heroSkillLvUpBaseCostParameter.ActiveSkillLevel_1 + heroSkillLvUpBaseCostParameter.ActiveSkillLevel_2 + heroSkillLvUpBaseCostParameter.ActiveSkillLevel_3 + heroSkillLvUpBaseCostParameter.HeroSkillLevel - 4;
			var maxSkillLvSum = heroSkillLvUpBaseCostParameter.MaxActiveSkillLvSum + heroSkillLvUpBaseCostParameter.HeroSkillMaxLevel - 4;
			
			// Calls the overload that takes doubles, so the ratio is divided in floating point
			// rather than integer arithmetic.
			return this.GetRequestCost(heroSkillLvUpBaseCostParameter.SkillLvUpBaseCost, nowSkillLvSum, maxSkillLvSum, heroSkillLvUpBaseCostParameter.SkillLvUpBaseCostUpCurve);
		}
		
		/// <summary>
		/// ヒーローのスキルレベルに必要な成長コアの数を返します。
		/// </summary>
		/// <param name="baseCost">基本コスト。</param>
		/// <param name="nowSkillLvSum">現在のスキルレベルの合計。</param>
		/// <param name="maxSkillLvSum">最大スキルレベルの合計。</param>
		/// <param name="costUpCurve">コスト上昇カーブ。</param>
		/// <returns>ヒーローのスキルレベルに必要な成長コアの数。</returns>
		internal int GetRequestCost(int baseCost, double nowSkillLvSum, double maxSkillLvSum, double costUpCurve)
		{
			// Adds a share of the cost curve equal to how far the skill sums have progressed.
			// Example: base 50, sums 6 of 12, curve 40 gives 50 + 0.5 × 40 = 70. The result is
			// truncated.
			return (int)(baseCost + nowSkillLvSum / maxSkillLvSum * costUpCurve);
		}

		/// <summary>
		/// ヒーローのスキルレベルに必要な素材成長コアに必要な数を返す。
		/// </summary>
		/// <param name="baseCost">基本コスト。</param>
		/// <param name="nowSkillLvSum">現在のスキルレベルの合計。</param>
		/// <param name="maxSkillLvSum">最大スキルレベルの合計。</param>
		/// <param name="costUpCurve">コスト上昇カーブ。</param>
		/// <param name="nowTargetLv">素材の現在のレベル。</param>
		/// <param name="maxTargetLv">素材の最大レベル。</param>
		/// <returns>素材のコスト。</returns>
		internal int GetMaterialCost(int baseCost, double nowSkillLvSum, double maxSkillLvSum, double costUpCurve, double nowTargetLv, double maxTargetLv)
		{
			// Both progress ratios add to the curve share, so a material at full skill progress
			// and full level adds twice the curve. The result is truncated toward zero.
			return (int)(baseCost + ((nowSkillLvSum / maxSkillLvSum) + (nowTargetLv / maxTargetLv)) * costUpCurve);
		}
		
		/// <summary>
		/// スキルのレベル上昇に必要な成功率を返します。
		/// </summary>
		/// <param name="materialCost">素材のコスト。</param>
		/// <param name="requestCost">必要なコスト。</param>
		/// <returns>スキルのレベル上昇に必要な成功率。</returns>
		internal int GetSkillLvUpEstablishment(double materialCost, double requestCost)
		{
			// Same cap as the public overload, but it takes costs that have already been computed:
			// 30 against 40 gives 75, and anything at or above 100 returns 100.
			if ((int)(materialCost / requestCost * 100) < 100)
			{
				return (int)(materialCost / requestCost * 100);
			}
			else
			{
				return 100;
			}
		}
		
		/// <summary>
		/// キャンペーン_MGuildFacilitySkillを反映した人気値を取得します。
		/// </summary>
		/// <param name="addFame">加算する人気値。</param>
		/// <param name="campaignEffectValueSum">キャンペーン効果値の合計(%)。</param>
		/// <returns>キャンペーンを反映した人気値。</returns>
		public int GetCampaignFame(int addFame, int campaignEffectValueSum)
		{
			// The double cast keeps the product out of int arithmetic before dividing. Example:
			// fame 200 with a 15% campaign gives 200 × 115 / 100 = 230; a sum of −100 gives 0.
			return (int)((double)addFame * (100 + campaignEffectValueSum) / 100.0);
		}
	}
}
