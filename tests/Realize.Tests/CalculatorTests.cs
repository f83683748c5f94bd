/*
 * Checks the number rules of six calculators with small, hand-built inputs whose expected values
 * can be traced by hand. The calculators cover level interpolation, hero battle stats and growth
 * costs, campaign AP, weapon exp, level and cost, support slots and guild facilities. The battle
 * stats combine the hero, weapons, passive skills, the support slot, guild facility skills,
 * accessory sets and luck. The builders Hero, Weapon, Hp and HpAll fix every input, so most battle
 * assertions need only Hp, built as a base plus flat skill values. Each test creates its own
 * calculators and inputs, so no state carries over between cases.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Realize.Calculators;
using Realize.Calculators.Parameters;
using Xunit;

namespace Realize.Tests
{
    public class CalculatorTests
    {
        /// <summary>
        /// Base Hp is 100 with curve 1, and HpRegeneCurve is 0.5. The role defaults to 1, which the
        /// role-condition cases match or miss. Accessories 501 to 503 are the motifs the set-effect
        /// test equips, and 9 and 8 are the set skill ids that its master rows turn into +4 and +3.
        /// </summary>
        static HeroParameter Hero(int mRoleId = 1) => new HeroParameter
        {
            BaseVitality = 100, BaseIntelligence = 10, BaseAtk = 10, BaseDef = 10, BaseMAtk = 10, BaseMDef = 10,
            BaseCapture = 10, BaseMovingSpeed = 10, BaseCriticalPer = 10, BaseCriticalDmg = 10,
            HpCurve = 1, HpRegeneCurve = 0.5, MpCurve = 1, MpRegeneCurve = 1, AtkCurve = 1, DefCurve = 1, MAtkCurve = 1, MDefCurve = 1,
            CaptureCurve = 1, MovingSpeedCurve = 1, CriticalPerCurve = 1, CriticalDmgCurve = 1, MRoleId = mRoleId,
            MotifMAccessoryId_1 = 501, MotifMAccessoryId_2 = 502, MotifMAccessoryId_3 = 503,
            MotifAccessoryAllSetMPassiveSkillId = 9, HeroAndMotifAccessoryAllSetMPassiveSkillId_1 = 8,
        };

        /// <summary>
        /// The weapon's 50 vitality joins the hero's 100 in most Hp sums below (150). Style 2 is
        /// what the weapon-style condition compares against. Skill 7 only counts when passive is
        /// true, and the accessory test gives it +1000.
        /// </summary>
        static WeaponParameter Weapon(int style = 2, bool passive = false) =>
            new WeaponParameter { BaseVitality = 50, MStyleId = style, IsPassiveSkill = passive, MPassiveSkillId = 7, PassiveSkillLevel = 1 };

        // Skill levels 1..1 so the spec is the min value: mult 20 %, plus 10 on HP (skill type 1).
        static PassiveSkillParameter Hp(int condition, double fixedValue) => new PassiveSkillParameter
        { SkillType = 1, Level = 1, MaxLevel = 1, MinEffectValue = 20, MaxEffectValue = 20, MinEffectSubValue = 10, MaxEffectSubValue = 10, MPassiveSkillConditionId = condition, ConditionFixedValue = fixedValue };

        /// <summary>
        /// This is the master-row form of an Hp skill, with one level, the same mult and plus at
        /// both ends, and condition 1, so its effect does not depend on the level an item names.
        /// The tests pass mult 0, so only the plus changes Hp.
        /// </summary>
        static MPassiveSkillAllData HpAll(int id, double mult, double plus) => new MPassiveSkillAllData
        { MPassiveSkillId = id, SkillType = 1, MaxLevel = 1, MinEffectValue = mult, MaxEffectValue = mult, MinEffectSubValue = plus, MaxEffectSubValue = plus, MPassiveSkillConditionId = 1 };

        [Theory]
        [InlineData(10, 0, 90, 4, 1, 30)]
        [InlineData(10, 0, 90, 0, 1, 0)]     // levels below 1 count as 1
        [InlineData(1, 5, 90, 1, 1, 5)]      // a max level of 1 divides by 1
        [InlineData(3, 0, 100, 2, 2, 25)]    // curve exponent
        public void GetValueByLevel_interpolates(int maxLevel, double min, double max, int level, double exp, double expected)
        {
            // The rows fit min + (max − min) × ((level − 1) / (maxLevel − 1))^exp. The first gives
            // 3/9 × 90 = 30 and the fourth gives (1/2)² × 100 = 25. Level 0 is lifted to 1 and so
            // yields the min 0, and maxLevel 1 returns the min 5 rather than failing.
            Assert.Equal(expected, new CommonCalculator().GetValueByLevel(maxLevel, min, max, level, exp));
        }

        [Fact] // Base 100+50, x1.2, +10, +5 slot = 195; HpRegene uses its own curve; capture uses the hero alone
        public void GetBattleParameters_combines_hero_weapons_skills_and_slot()
        {
            var r = new HeroCalculator().GetBattleParameters(Hero(), new[] { Weapon() }, new[] { Hp(1, 0) },
                new SupportSlotParameter { BaseVitality = 5 }, 1);
            Assert.Equal(195, r.Hp);
            // 195 × HpRegeneCurve 0.5 is 97.5, and 97 is expected, so the fraction is dropped.
            Assert.Equal(97, r.HpRegene);
            // BaseVitality reports the final 195, not the hero's base 100.
            Assert.Equal(195, r.BaseVitality);
            // The expected 10 is the hero's BaseCapture 10 × CaptureCurve 1, since the weapon sets
            // no capture.
            Assert.Equal(10, r.Capture);
        }

        [Theory] // the passive skill conditions: always, role, weapon style, fixed value 0 drops it
        [InlineData(1, 0, 195)]
        [InlineData(2, 1, 195)]   // hero role 1
        [InlineData(2, 3, 155)]   // other role
        [InlineData(3, 2, 195)]   // weapon style 2 equipped
        [InlineData(3, 4, 155)]
        [InlineData(2, 0, 155)]
        public void Passive_skill_conditions(int condition, double fixedValue, int hp)
        {
            var r = new HeroCalculator().GetBattleParameters(Hero(), new[] { Weapon() }, new[] { Hp(condition, fixedValue) },
                new SupportSlotParameter { BaseVitality = 5 }, 1);
            // 155 is 100 + 50 + 5 with the skill filtered out, and 195 is 150 × 1.2 + 10 + 5 with
            // it applied. Under condition 2 the fixed value is compared with the hero's role 1,
            // and under condition 3 with an equipped weapon's style 2.
            Assert.Equal(hp, r.Hp);
        }

        [Fact] // facility types 3-8 add flat values, 9-14 percentages; condition 2 filters by role
        public void GetBattleParameters_applies_guild_facility_skills()
        {
            // The third skill needs role 2 (condition type 2, value 2), which the role-1 hero
            // lacks, so its 1000 stays out of the 117; with it Hp would be 1117.
            var skills = new[]
            {
                new GuildFacilitySkillParameter { SkillConditionType = 1, SkillEffectType = 3, EffectValue = 7 },
                new GuildFacilitySkillParameter { SkillConditionType = 1, SkillEffectType = 9, EffectValue = 10 },
                new GuildFacilitySkillParameter { SkillConditionType = 2, SkillConditionValue = 2, SkillEffectType = 3, EffectValue = 1000 },
            };
            // With no weapons, no passive skills and a null support slot, the base Hp is the
            // hero's 100 alone.
            var r = new HeroCalculator().GetBattleParameters(Hero(), new WeaponParameter[0], new PassiveSkillParameter[0], null, 1, skills);
            Assert.Equal(117, r.Hp); // 100 * 1.1 + 7
        }

        [Fact] // accessory set: the hero's three motifs equipped give the hero's set skills beside the accessories' own; weapon passives only when IsPassiveSkill
        public void Accessory_set_effect_and_weapon_passive()
        {
            // Skill 7 is the weapon's passive (+1000), 8 and 9 are the hero's set skills (+3, +4),
            // and 10 is the first accessory's own skill (+20). Every row has mult 0, so the sums
            // stay flat.
            var all = new[] { HpAll(7, 0, 1000), HpAll(8, 0, 3), HpAll(9, 0, 4), HpAll(10, 0, 20) };
            // Ids 501 to 503 are exactly the hero's three motifs, so equipping all three completes
            // the hero's set.
            var acc = new[] { 501, 502, 503 }.Select(id => new AccessoryParameter { MAccessoryId = id }).ToArray();
            acc[0].MPassiveSkillId_1 = 10;
            acc[0].PassiveSkillLevel_1 = 1;
            var calc = new HeroCalculator();
            // Weapon() leaves IsPassiveSkill false, so skill 7's 1000 stays out of the 177.
            var r = calc.GetBattleParameterWithAccessorySetEffect(Hero(), all, new MHeroMotifAllData[0], new[] { Weapon() }, acc, null, 1);
            Assert.Equal(177, r.Hp); // 150 + 3 + 4 + own 20
            // With only 501 and 502 equipped the set is incomplete and the 3 + 4 drop out. The
            // passive weapon now adds 1000, and accessory 501 still brings its own 20.
            r = calc.GetBattleParameterWithAccessorySetEffectAndGuildFacilitys(Hero(), all, new MHeroMotifAllData[0], new[] { Weapon(passive: true) }, acc.Take(2), null, 1,
                new[] { new GuildFacilitySkillParameter { SkillConditionType = 1, SkillEffectType = 3, EffectValue = 2 } });
            Assert.Equal(1172, r.Hp); // 150 + weapon passive 1000 + own 20 + facility 2
        }

        [Fact] // another hero's motif set gives its set skill; luck tiers at or below the luck apply; own slots otherwise
        public void Accessory_luck_and_other_heroes_set()
        {
            // Skill 20 is the first accessory's own (+5), 21 and 22 are the two luck tiers (+6,
            // +100), and 23 is another hero's set skill (+11).
            var all = new[] { HpAll(20, 0, 5), HpAll(21, 0, 6), HpAll(22, 0, 100), HpAll(23, 0, 11) };
            // This other hero's motifs are accessories 1, 2 and 3, which are the ones equipped
            // here, while the hero's own 501 to 503 are absent.
            var motifs = new[] { new MHeroMotifAllData { MotifMAccessoryId_1 = 1, MotifMAccessoryId_2 = 2, MotifMAccessoryId_3 = 3, MotifAccessoryAllSetMPassiveSkillId = 23 } };
            var acc = new[]
            {
                new AccessoryParameter { MAccessoryId = 1, MAccessoryLuckSkillGroupId = 4, Luck = 40, MPassiveSkillId_1 = 20, PassiveSkillLevel_1 = 1 },
                new AccessoryParameter { MAccessoryId = 2 }, new AccessoryParameter { MAccessoryId = 3 },
            };
            // Luck 40 reaches the NecessaryLuck 30 tier but not the 60 one, so skill 21's 6 counts
            // and skill 22's 100 does not.
            var luck = new[]
            {
                new MAccessoryLuckSkillAllData { MAccessoryLuckSkillGroupId = 4, NecessaryLuck = 30, MPassiveSkillId = 21 },
                new MAccessoryLuckSkillAllData { MAccessoryLuckSkillGroupId = 4, NecessaryLuck = 60, MPassiveSkillId = 22 },
            };
            // With no weapons and a null slot, the 100 in the expected sum is the hero's base
            // alone.
            var r = new HeroCalculator().GetBattleParameterWithAccessoryLuckAndAccessorySetEffectAndGuildFacilitys(
                Hero(), all, motifs, new WeaponParameter[0], acc, null, 1, null, luck);
            Assert.Equal(122, r.Hp); // 100 + 5 + 6 + 11
        }

        [Fact] // a skill id missing from the master throws
        public void Missing_passive_skill_row_throws()
        {
            // Skill 99 has no row in the empty master array passed below. The call must fail with
            // InvalidOperationException rather than treat the skill as having no effect.
            var acc = new[] { new AccessoryParameter { MAccessoryId = 1, MPassiveSkillId_1 = 99, PassiveSkillLevel_1 = 1 } };
            Assert.Throws<InvalidOperationException>(() => new HeroCalculator().GetBattleParameterWithAccessorySetEffect(
                Hero(), new MPassiveSkillAllData[0], new MHeroMotifAllData[0], new WeaponParameter[0], acc, null, 1));
        }

        [Fact]
        public void Hero_growth_costs()
        {
            var calc = new HeroCalculator();
            // The 180 + 30 split keeps a 6:1 ratio. That is the 4:1 HeroCompositionRareRate ratio
            // (100 against 25) times the 1.5 given for hero 1, which is the first material's
            // MHeroId; both materials are level 20.
            Assert.Equal(180 + 30, calc.GetMaterialIntimate(1, 1.5, new[]
            {
                new HeroMaterialIntimateParameter { MHeroId = 1, HeroCompositionRareRate = 100, Level = 20 },
                new HeroMaterialIntimateParameter { MHeroId = 2, HeroCompositionRareRate = 25, Level = 20 },
            }));
            // The skill levels 2 + 2 + 2 + 3 = 9 are set against maxima 15 + 9 = 24. Taking 1 off
            // per skill from both sides gives 5 of 20 = 0.25, which scales the curve of 40.
            var request = new HeroSkillLvUpBaseCostParameter
            { ActiveSkillLevel_1 = 2, ActiveSkillLevel_2 = 2, ActiveSkillLevel_3 = 2, HeroSkillLevel = 3, MaxActiveSkillLvSum = 15, HeroSkillMaxLevel = 9, SkillLvUpBaseCost = 10, SkillLvUpBaseCostUpCurve = 40 };
            Assert.Equal(20, calc.GetRequestCost(request)); // 10 + 5/20 * 40
            // The material side reuses the same skill levels (0.25) and adds Level 5 of MaxLevel
            // 10 (0.5).
            var material = new HeroSkillLvUpMaterialCostParameter
            { ActiveSkillLevel_1 = 2, ActiveSkillLevel_2 = 2, ActiveSkillLevel_3 = 2, HeroSkillLevel = 3, MaxActiveSkillLvSum = 15, HeroSkillMaxLevel = 9, SkillLvUpMaterialBaseCost = 10, SkillLvUpMaterialBaseCostUpCurve = 40, Level = 5, MaxLevel = 10 };
            Assert.Equal(40, calc.GetSkillLvUpMaterialCosts(new[] { material })); // 10 + (0.25 + 0.5) * 40
            Assert.Equal(100, calc.GetSkillLvUpEstablishment(request, new[] { material })); // 40 / 20 capped at 100
            // With base 0 and curve 20 the material cost becomes 0.75 × 20 = 15, below the request
            // cost of 20.
            material.SkillLvUpMaterialBaseCost = 0;
            material.SkillLvUpMaterialBaseCostUpCurve = 20;
            Assert.Equal(75, calc.GetSkillLvUpEstablishment(request, new[] { material })); // 15 / 20
            // Fame 150 with campaign value 20 expects 180, that is 150 × (1 + 20/100).
            Assert.Equal(180, calc.GetCampaignFame(150, 20));
        }

        [Theory] // campaign AP: discount capped at 99, never below 0
        [InlineData(50, 20, 40)]
        [InlineData(50, 100, 0)]
        [InlineData(500, 150, 5)]
        public void GetCampaignConsumedAP(int ap, int campaign, int expected)
        {
            // For 50 at 20 %, 50 × 0.8 = 40. For 50 at 100 %, the cap of 99 leaves 50 × 0.01 =
            // 0.5, expected as 0. For 500 at 150 %, the cap applies again and 500 × 0.01 = 5.
            Assert.Equal(expected, new UserCalculator().GetCampaignConsumedAP(ap, campaign));
        }

        [Fact]
        public void Weapon_exp_level_and_gold()
        {
            var calc = new WeaponCalculator();
            // NowLv 4 of MaxLv 11 needs (4 − 1)/(11 − 1) × 1000 = 300, the same interpolation as
            // GetValueByLevel with curve 1.
            Assert.Equal(300, calc.GetNecessaryExp(new WeaponNecessaryExpParameter { MaxLv = 11, NowLv = 4, MWeaponMaxExp = 1000, MWeaponExpCurve = 1 }));
            // Level 6 of 11 between 5 and 105 gives 5 + (6 − 1)/(11 − 1) × 100 = 55.
            Assert.Equal(55, calc.GetMaterialExp(11, 6, 5, 105, 1));
            // Lv builds level queries from level 1 on the same 1000-exp curve, and tmax sets the
            // weapon's own level cap.
            WeaponLevelParameter Lv(double exp, int tmax = 11) => new WeaponLevelParameter { TWeaponMaxLv = tmax, MaxLv = 11, NowLv = 1, MWeaponMaxExp = 1000, MWeaponExpCurve = 1, Exp = exp };
            Assert.Equal(1, calc.GetLevel(Lv(0)));
            // 350 exp passes level 4's need of 300 but not level 5's need of 400.
            Assert.Equal(4, calc.GetLevel(Lv(350)));
            // 5000 exp exceeds the need of every level up to 11, yet TWeaponMaxLv 5 caps the
            // result at 5.
            Assert.Equal(5, calc.GetLevel(Lv(5000, 5)));
            // Level 4 needs (4 − 1)/10 × 4000 = 1200 exp, and minus the 200 held that is 1000. At
            // 2 money per exp that costs 2000, and the campaign value of 30 cuts 30 % off to leave
            // 1400.
            Assert.Equal(1400, calc.GetNeedInGameMoneyEnhancement(new WeaponNeedInGameMoneyEnhancementParameter
            { MaxLv = 11, NowLv = 3, LvUpNum = 1, NowExp = 200, MWeaponMaxExp = 4000, MWeaponExpCurve = 1, GameParameterWeaponExpToInGameMoney = 2, CampaignEffectValue = 30 }));
        }

        [Fact]
        public void Weapon_skill_inheritance_and_level_up()
        {
            var calc = new WeaponCalculator();
            var p = new WeaponSkillLvUpParameter
            {
                TargetLevel = 5, TargetMaxLevel = 10, TargetActiveSkillLevel = 1, TargetActiveSkillMaxLevel = 4,
                MaterialLevel = 10, MaterialMaxLevel = 10, SkillInheritanceCorrecting = 2, TargetRareCorrecting = 1, MaterialRareCorrecting = 0.5,
            };
            Assert.Equal(1.75, calc.GetSkillInferitancePercentage(p), 6);
            // Giving the material a passive skill level makes the same call throw instead of
            // returning a percentage.
            p.MaterialPassiveSkillLevel = 1;
            Assert.Throws<InvalidOperationException>(() => calc.GetSkillInferitancePercentage(p));
            // 30 of 40 is 75 %, while 50 of 40 would be 125 % and is capped at 100.
            Assert.Equal(75, calc.GetSkillLvUpEstablishment(30, 40));
            Assert.Equal(100, calc.GetSkillLvUpEstablishment(50, 40));
            // Active 3 of 5 and passive 2 of 4 count (3 − 1) + (2 − 1) = 3 of (5 − 1) + (4 − 1) =
            // 7 levels, so the cost is 10 + 3/7 × 7 = 13.
            Assert.Equal(13, calc.GetRequestCost(new WeaponRequestCostParameter
            { ActiveSkillLevel = 3, ActiveSkillMaxLevel = 5, PassiveSkillLevel = 2, PassiveSkillMaxLevel = 4, MWeaponSkillLvUpBaseCost = 10, MWeaponSkillLvUpBaseCostUpCurve = 7 }));
            // both levels 0: no correction (0 of 9); a null level is not 0 in that test, so one is corrected (-1 of 8)
            Assert.Equal(10, calc.GetRequestCost(new WeaponRequestCostParameter
            { ActiveSkillLevel = 0, ActiveSkillMaxLevel = 5, PassiveSkillLevel = 0, PassiveSkillMaxLevel = 4, MWeaponSkillLvUpBaseCost = 10, MWeaponSkillLvUpBaseCostUpCurve = 8 }));
            Assert.Equal(9, calc.GetRequestCost(new WeaponRequestCostParameter
            { ActiveSkillLevel = null, ActiveSkillMaxLevel = 5, PassiveSkillLevel = 0, PassiveSkillMaxLevel = 4, MWeaponSkillLvUpBaseCost = 10, MWeaponSkillLvUpBaseCostUpCurve = 8 }));
            // both present skills at max level 1: 0 of 0 levels, so the base cost
            Assert.Equal(10, calc.GetRequestCost(new WeaponRequestCostParameter
            { ActiveSkillLevel = 1, ActiveSkillMaxLevel = 1, PassiveSkillLevel = 1, PassiveSkillMaxLevel = 1, MWeaponSkillLvUpBaseCost = 10, MWeaponSkillLvUpBaseCostUpCurve = 8 }));
            // Level 5 of 10 adds half of the curve's 10. Active skill 3 of 5, counted from 1 as (3
            // − 1)/(5 − 1), adds the other half.
            Assert.Equal(10 + 5 + 5, calc.GetMaterialCost(new WeaponMaterialCostParameter
            { NowLv = 5, MaxLevel = 10, ActiveSkillLevel = 3, ActiveSkillMaxLevel = 5, MWeaponSkillLvUpMaterialBaseCost = 10, MWeaponSkillLvUpMaterialBaseCostUpCurve = 10 }));
            // With ActiveSkillLevel left unset, only the level's half of the curve is added.
            Assert.Equal(10 + 5, calc.GetMaterialCost(new WeaponMaterialCostParameter
            { NowLv = 5, MaxLevel = 10, MWeaponSkillLvUpMaterialBaseCost = 10, MWeaponSkillLvUpMaterialBaseCostUpCurve = 10 }));
        }

        [Fact]
        public void Support_slots_and_guild_facilities()
        {
            var slots = new SupportSlotCalculator();
            // Each sum is divided by the rate with the fraction dropped, so 25/4 = 6.25 becomes 6
            // and 9/4 = 2.25 becomes 2.
            var r = slots.GetSupportSlotParameter(new SupportSlotCalcParameter { BaseVitalitySum = 25, BaseAtkSum = 9, ApplyingRateOfSupportWeaponPerformance = 4 });
            Assert.Equal(6, r.BaseVitality);
            Assert.Equal(2, r.BaseAtk);
            // A default parameter has rate 0. The exception shows this is not double division,
            // because a double divided by zero gives infinity instead of throwing.
            Assert.Throws<DivideByZeroException>(() => slots.GetSupportSlotParameter(new SupportSlotCalcParameter()));
            Assert.Equal(7, slots.Spec(new List<SupportSlotParameter> { new SupportSlotParameter { BaseVitality = 9 }, new SupportSlotParameter { BaseVitality = 10 } }, 3).BaseVitality);

            // Facility 1 is placed twice, once at level 2 with X and Y set and once at level 4
            // with no X and Y.
            var placed = new[] { new TGuildFacilityParameter { MGuildFacilityId = 1, Level = 2, X = 0, Y = 0 }, new TGuildFacilityParameter { MGuildFacilityId = 1, Level = 4 } };
            // Effect 1 is the AP recovery rate that the spec call applies. Effect 2 (type 5,
            // ranging 10 to 40) appears only in the skill list.
            var effects = new[]
            {
                new MGuildFacilitySkillEffectData { Id = 1, GuildFacilitySkillEffectType = (int)GuildFacilitySkillEffectType.ApRecoverySpeedRate, MinEffectValue = 0.5, MaxEffectValue = 2.25 },
                new MGuildFacilitySkillEffectData { Id = 2, GuildFacilitySkillEffectType = 5, MinEffectValue = 10, MaxEffectValue = 40 },
            };
            var facilities = new[] { new MGuildFacilityData { Id = 1, MGuildFacilitySkillGroupId = 3 } };
            var skills = new[]
            {
                new MGuildFacilitySkillData { MGuildFacilitySkillGroupId = 3, MGuildFacilitySkillEffectId = 1 },
                new MGuildFacilitySkillData { MGuildFacilitySkillGroupId = 3, MGuildFacilitySkillEffectId = 2, MGuildFacilitySkillConditionId = 6 },
            };
            var levels = new[] { 1, 2, 3, 4 }.Select(l => new MGuildFacilityLevelCostData { MGuildFacilityId = 1, Level = l }).ToArray();
            var guild = new GuildFacilityCalculator();
            // The reduction comes from the level-2 placement. The next line passes only the
            // level-4 placement, which has no X and Y, and gets 300 back unchanged.
            Assert.Equal(300 * (1 - 1.08 / 100), guild.GetGuildFacilityApRecoverySpec(placed, effects, facilities, skills, levels, 300), 6);
            Assert.Equal(300, guild.GetGuildFacilityApRecoverySpec(placed.Skip(1), effects, facilities, skills, levels, 300));
            var conditions = new[] { new MGuildFacilitySkillConditionData { Id = 6, GuildFacilitySkillConditionType = 2, GuildFacilitySkillConditionValue = 1 } };
            var list = guild.GetGuildFacilitySkillParameters(placed, effects, conditions, facilities, skills, levels);
            // There are two entries for two skill rows, so here too only one placement
            // contributes.
            Assert.Equal(2, list.Count);
            // Effect 2 at level 2 of the level rows 1 to 4 gives 10 + (2 − 1)/(4 − 1) × (40 − 10)
            // = 20.
            Assert.Equal(20, list[1].EffectValue);
            Assert.Equal(2, list[1].SkillConditionType);
            // The skill row without a condition id reports a null condition type, while the one
            // with condition 6 takes that row's type 2.
            Assert.Null(list[0].SkillConditionType);
        }

        [Fact] // the AP recovery cap at 99.9 %; a placed facility without master row throws
        public void Guild_facility_cap_and_missing_row()
        {
            // Enumerable.Repeat yields the same placement object twice, so two 60 % effects stack
            // to 120 %. That is above the 99.9 % cap, leaving 1000 × 0.001 = 1.
            var placed = Enumerable.Repeat(new TGuildFacilityParameter { MGuildFacilityId = 1, Level = 1, X = 1, Y = 1 }, 2);
            var effects = new[] { new MGuildFacilitySkillEffectData { Id = 1, GuildFacilitySkillEffectType = (int)GuildFacilitySkillEffectType.ApRecoverySpeedRate, MinEffectValue = 60, MaxEffectValue = 60 } };
            var facilities = new[] { new MGuildFacilityData { Id = 1, MGuildFacilitySkillGroupId = 3 } };
            var skills = new[] { new MGuildFacilitySkillData { MGuildFacilitySkillGroupId = 3, MGuildFacilitySkillEffectId = 1 } };
            var levels = new[] { new MGuildFacilityLevelCostData { MGuildFacilityId = 1, Level = 1 } };
            var guild = new GuildFacilityCalculator();
            Assert.Equal(1000 * 0.001, guild.GetGuildFacilityApRecoverySpec(placed, effects, facilities, skills, levels, 1000), 6);
            // An empty facility master leaves the placed id 1 without a row.
            Assert.Throws<InvalidOperationException>(() => guild.GetGuildFacilityApRecoverySpec(placed, effects, new MGuildFacilityData[0], skills, levels, 1000));
        }
    }
}
