using System.Collections;
using System.Collections.Generic;
using Realize.Battle.Model;

namespace Realize.Battle.Controller
{
	/// <summary>
	/// The skill buttons of the own character: hero skills 0..2 and one per weapon skill, each
	/// with its name and level.
	/// </summary>
	public class SkillHudControl
	{
		public class Slot
		{
			public short skillIndex;
			public string name;
			public int level;
		}

		public readonly List<Slot> slots = new List<Slot>();
		BattleUI.MessageWindowEvent messageEvent;

		public IEnumerator Load(Character chr, int heroId, ActiveSkill activeSkill, int[] activeSkillLevels,
			List<int> weaponSkillIds, List<int> weaponSkillLevels, BattleUI.MessageWindowEvent messageWindowEvent)
		{
			messageEvent = messageWindowEvent;
			slots.Clear();
			for (int i = 0; i < activeSkillLevels.Length; i++)
			{
				if (activeSkillLevels[i] <= 0) continue;
				slots.Add(new Slot { skillIndex = (short)i, name = SkillName(activeSkill, i), level = activeSkillLevels[i] });
			}
			for (int i = 0; i < weaponSkillIds.Count; i++)
			{
				var idx = activeSkill.GetWeaponSkillIndex(i);
				if (idx < 0 || weaponSkillIds[i] == 0) continue;
				slots.Add(new Slot { skillIndex = idx, name = SkillName(activeSkill, idx), level = weaponSkillLevels[i] });
			}
			yield break;
		}

		static string SkillName(ActiveSkill activeSkill, int index)
		{
			var s = index < activeSkill.skills.Length ? activeSkill.skills[index] : null;
			return s != null && !string.IsNullOrEmpty(s.skillName) ? s.skillName : "Skill" + (index + 1);
		}

		/// <summary>Binds the slots to the buttons in order; buttons without a slot are hidden.</summary>
		public void SetupHud(short characterId, SkillButtonUi[] buttons)
		{
			for (int i = 0; i < buttons.Length; i++)
			{
				var has = i < slots.Count;
				buttons[i].gameObject.SetActive(has);
				if (has) buttons[i].Setup(characterId, slots[i], messageEvent);
			}
		}
	}
}
