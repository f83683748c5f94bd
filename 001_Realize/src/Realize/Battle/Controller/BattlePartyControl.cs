using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using Realize.Battle.Model;

namespace Realize.Battle.Controller
{
	/// <summary>The player's party: the own team's heroes.</summary>
	public class BattlePartyControl : MonoBehaviour
	{
		public bool IsMember(Character character)
		{
			return character != null && LocalBattle.Instance.GetAllyTeamMember().Contains(character);
		}

		/// <summary>The views of the living party members.</summary>
		public IEnumerable<View.Character> aliveMembers
		{
			get { return LocalBattle.Instance.GetAllyTeamMember().Where(c => c.IsAlive() && c.view != null).Select(c => c.view).ToList(); }
		}
	}
}
