using System;
using System.Collections;
using System.Collections.Generic;

namespace Realize.Battle.Controller.AI
{
	/// <summary>
	/// When the AI may use a skill: per character master id and skill index, an HP ratio range.
	/// Loaded from Resources/Battle/AiSkillCondition; without a setting every skill is allowed.
	/// </summary>
	public static class AiSkillConditionSetting
	{
		[Serializable]
		public class Condition
		{
			public int masterId;
			public int skillIndex;
			public float minHpRatio;
			public float maxHpRatio = 1f;
		}

		static List<Condition> conditions = new List<Condition>();

		public static IEnumerator Load()
		{
			conditions = BattleSetupResource.LoadJson<List<Condition>>("AiSkillCondition") ?? new List<Condition>();
			yield break;
		}

		public static bool IsAvailable(View.Character chr, int skillIndex)
		{
			var c = conditions.Find(x => x.masterId == chr.localParam.MasterId && x.skillIndex == skillIndex);
			if (c == null) return true;
			var h = chr.model.health;
			var ratio = h.MaxHp > 0 ? h.hp / h.MaxHp : 0f;
			return c.minHpRatio <= ratio && ratio <= c.maxHpRatio;
		}
	}
}
