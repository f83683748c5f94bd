/*
 * Builds hero and monster Parameters from JSON under Resources/Battle/Parameter, falling back to
 * defaults. Each is named from master data when a row exists and scaled by level. The coroutine
 * loaders yield the finished Parameter as their single value.
 */
using System.Collections;
using Realize.Battle.Model;
using Realize.Net.Model;
using Realize.Net.Master;

namespace Realize.Battle.Controller
{
	/// <summary>Builds character parameters from master data.</summary>
	public static class CharacterParameterLoader
	{
		/// <summary>Hit points and attack grow by a tenth of the base per level.</summary>
		static void ApplyLevel(Parameter p, int level)
		{
			p.Level = level;
			// Level 1 keeps the base values; level 5 multiplies MaxHp and Atk by 1.4.
			p.MaxHp *= 1f + 0.1f * (level - 1);
			p.Atk *= 1f + 0.1f * (level - 1);
		}

		internal static Parameter HeroParameter(int heroId, int level)
		{
			var p = LoadJson(heroId);
			p.MasterId = heroId;
			p.CharacterType = CharacterType.Hero;
			var m = MasterDataCache.Instance.Get<MHeroes>(heroId);
			if (m != null) p.Name = m.Name;
			ApplyLevel(p, level);
			return p;
		}

		static Parameter LoadJson(int id)
		{
			// A missing or empty asset yields a default Parameter, so callers never get null.
			return BattleSetupResource.LoadJson<Parameter>("Parameter/" + id) ?? new Parameter();
		}

		public static IEnumerator LoadHeroParameter(int heroId, MBattleCharacter btlChar, int level)
		{
			yield return HeroParameter(heroId, level);
		}

		public static IEnumerator LoadMonsterParameter(int battleCharacterId, MBattleCharacter btlChar, int level)
		{
			var p = LoadJson(battleCharacterId);
			p.MasterId = battleCharacterId;
			p.CharacterType = CharacterType.Monster;
			var m = MasterDataCache.Instance.Get<MBattleCharacters>(battleCharacterId);
			if (m != null) p.Name = m.Name;
			ApplyLevel(p, level);
			yield return p;
		}
	}
}
