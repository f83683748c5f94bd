using System.Collections.Generic;
using Realize.Net.Model;

namespace Realize.Battle.Model
{
	/// <summary>The base parameters a character is built from (master ids, level, stats, skills).</summary>
	public class Parameter
	{
		public int MasterId;
		public string Name;
		public CharacterType CharacterType;
		public int entryObjectId;
		public int Level = 1;
		/// <summary>Seconds until a dead character revives; 0 = no revival.</summary>
		public int Recovery;
		public ushort Element;
		public float MaxHp = 100f;
		public float MaxMp = 100f;
		public float Atk = 10f;
		public float Def;
		public int ActiveSkillLevel_1;
		public int ActiveSkillLevel_2;
		public int ActiveSkillLevel_3;
		public bool IsActiveSkill_1;
		public bool IsActiveSkill_2;
		public bool IsActiveSkill_3;
		public SkillAttackData[] heroSkills = new SkillAttackData[ActiveSkill.HeroSkillNum];
		public List<PassiveSkillData> SelfPassives;
		public CharacterSpecialFunctions specialFunctions;

		public bool isExcludeKillClearCondition { get { return (specialFunctions & CharacterSpecialFunctions.ExcludeKillClearCondition) != 0; } }

		public bool isNoFloatingHUD { get { return (specialFunctions & CharacterSpecialFunctions.NoFloatingHUD) != 0; } }

		/// <summary>The arena member's name and hero.</summary>
		public void SetData(TArenaTeamMember member)
		{
			Name = member.Name;
			if (member.MHeroId.HasValue) MasterId = member.MHeroId.Value;
		}

		/// <summary>The hero's level and which skills are on.</summary>
		public void SetData(TArenaTeamMemberHero hero)
		{
			Level = hero.Level ?? Level;
			ActiveSkillLevel_1 = hero.ActiveSkillLevel_1 ?? 0;
			ActiveSkillLevel_2 = hero.ActiveSkillLevel_2 ?? 0;
			ActiveSkillLevel_3 = hero.ActiveSkillLevel_3 ?? 0;
			IsActiveSkill_1 = hero.IsActiveSkill_1 ?? false;
			IsActiveSkill_2 = hero.IsActiveSkill_2 ?? false;
			IsActiveSkill_3 = hero.IsActiveSkill_3 ?? false;
		}

		/// <summary>Level of hero skill 0..2; a skill not switched on has level 0.</summary>
		public int GetActiveSkillLevel(int index)
		{
			switch (index)
			{
				case 0: return IsActiveSkill_1 ? ActiveSkillLevel_1 : 0;
				case 1: return IsActiveSkill_2 ? ActiveSkillLevel_2 : 0;
				case 2: return IsActiveSkill_3 ? ActiveSkillLevel_3 : 0;
				default: return 0;
			}
		}
	}
}
