using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using Realize.Battle.Controller;

namespace JaltaVan
{
	/// <summary>
	/// Chooses the battle characters a timeline acts on: the own character, its allies, the
	/// enemies, or the boss (the enemy monster with the most hit points).
	/// </summary>
	public class TimelineCtrl : MonoBehaviour
	{
		public enum Target
		{
			Own,
			Ally,
			Enemy,
			Boss,
		}

		/// <summary>The main target of this timeline.</summary>
		public Target target;

		public List<Realize.Battle.View.Character> SelectTargets(Target select)
		{
			var battle = LocalBattle.Instance;
			var views = battle.model.characters.Where(c => c.view != null);
			switch (select)
			{
				case Target.Own:
					return new List<Realize.Battle.View.Character> { battle.ownCharacter };
				case Target.Ally:
					return views.Where(c => LocalBattle.IsAlly(c.team)).Select(c => c.view).ToList();
				case Target.Enemy:
					return views.Where(c => !LocalBattle.IsAlly(c.team)).Select(c => c.view).ToList();
				default:
					return views.Where(c => !LocalBattle.IsAlly(c.team) && c.IsMonster())
						.OrderByDescending(c => c.health.MaxHp).Take(1).Select(c => c.view).ToList();
			}
		}
	}
}
