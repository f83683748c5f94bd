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
}
