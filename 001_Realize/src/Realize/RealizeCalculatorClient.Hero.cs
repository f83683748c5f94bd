using System.Linq;
using Realize.Api.Models.Enums;
using Realize.Calculators;
using Realize.Calculators.Parameters;
using Realize.Calculators.Results;
using Realize.Net.Master;
using Realize.Net.Model;

namespace Realize
{
    public static partial class RealizeCalculatorClient
    {
        public static class Hero
        {
            public static readonly HeroCalculator Calculator = new HeroCalculator();

            /// <summary>
            /// An owned hero's Hp, Mp, Atk, Def, MAtk, MDef and base stats: its own base values and its equipped weapons',
            /// along its master's curves, to the power of the game parameter BattleParameterCurve. Passive skills and the
            /// support slot are not counted.
            /// </summary>
            public static HeroBattleParameterResult GetBattleParameters(THero hero)
            {
                var m = MasterDataCache.Instance.Get<MHeroes>(hero.MHeroId);
                var parameter = new HeroParameter
                {
                    BaseVitality = hero.BaseVitality ?? 0, BaseIntelligence = hero.BaseIntelligence ?? 0, BaseAtk = hero.BaseAtk ?? 0,
                    BaseDef = hero.BaseDef ?? 0, BaseMAtk = hero.BaseMAtk ?? 0, BaseMDef = hero.BaseMDef ?? 0,
                    HpCurve = m.HpCurve, MpCurve = m.MpCurve, AtkCurve = m.AtkCurve, DefCurve = m.DefCurve, MAtkCurve = m.MAtkCurve,
                    MDefCurve = m.MDefCurve,
                };
                var weapons = (hero.THeroEquipWeapons ?? Enumerable.Empty<THeroEquipWeapon>()).Select(e => e.TWeapon).Where(w => w != null)
                    .Select(w => new WeaponParameter
                    {
                        BaseVitality = w.BaseVitality ?? 0, BaseIntelligence = w.BaseIntelligence ?? 0, BaseAtk = w.BaseAtk ?? 0,
                        BaseDef = w.BaseDef ?? 0, BaseMAtk = w.BaseMAtk ?? 0, BaseMDef = w.BaseMDef ?? 0,
                    }).ToList();
                double power = MasterDataCache.Instance.GetMGameParameterValue(GameParameterType.BattleParameterCurve);
                return Calculator.GetBattleParameters(parameter, weapons, new PassiveSkillParameter[0], null, power);
            }
        }
    }
}
