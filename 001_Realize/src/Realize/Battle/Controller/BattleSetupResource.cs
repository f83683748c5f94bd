using System.Collections;
using UnityEngine;
using Newtonsoft.Json;
using Realize.Battle.Model;
using Realize.Net.Model;
using Realize.Net.Master;

namespace Realize.Battle.Controller
{
	/// <summary>
	/// Loads battle data. Each loader is a coroutine whose last yielded value (Current) is the
	/// result. Data assets are JSON text assets under Resources/Battle/.
	/// </summary>
	public static class BattleSetupResource
	{
		public const string ResourceRoot = "Battle/";

		/// <summary>Reads Resources/Battle/{path} as JSON; null when there is no such asset.</summary>
		public static T LoadJson<T>(string path) where T : class
		{
			var text = Resources.Load<TextAsset>(ResourceRoot + path);
			return text == null || string.IsNullOrEmpty(text.text) ? null : JsonConvert.DeserializeObject<T>(text.text);
		}

		/// <summary>The battle rules (GameConfig); defaults when the asset is missing.</summary>
		public static IEnumerator ConfigLoad(string name)
		{
			yield return LoadJson<GameConfig>(name) ?? new GameConfig();
		}

		/// <summary>One LevelMap per quest id (null for a quest without one).</summary>
		public static IEnumerator LoadLevelMapFromQuestId(int[] questIds)
		{
			var maps = new LevelMap[questIds.Length];
			for (int i = 0; i < questIds.Length; i++)
				maps[i] = LoadJson<LevelMap>("LevelMap/quest_" + questIds[i]);
			yield return maps;
		}

		public static IEnumerator LoadBattleCharSetting(int battleCharacterId)
		{
			yield return LoadJson<BattleCharSettingData>("CharSetting/" + battleCharacterId) ?? new BattleCharSettingData();
		}

		/// <summary>The data of a weapon's active skill; named after its master row.</summary>
		public static IEnumerator LoadActiveSkill(int skillId)
		{
			var data = LoadJson<SkillAttackData>("Skill/" + skillId) ?? new SkillAttackData();
			data.id = skillId;
			var master = MasterDataCache.Instance.Get<MWeaponActiveSkills>(skillId);
			if (master != null) data.skillName = master.Name;
			yield return data;
		}

		/// <summary>The parameter of an arena member's hero.</summary>
		public static IEnumerator LoadHeroParameter(TArenaTeamMemberHero hero, int heroId)
		{
			var param = CharacterParameterLoader.HeroParameter(heroId, hero.Level ?? 1);
			param.SetData(hero);
			yield return param;
		}
	}

	/// <summary>Builds character parameters from master data.</summary>
	public static class CharacterParameterLoader
	{
		/// <summary>Hit points grow by a tenth of the base per level.</summary>
		static void ApplyLevel(Parameter p, int level)
		{
			p.Level = level;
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
