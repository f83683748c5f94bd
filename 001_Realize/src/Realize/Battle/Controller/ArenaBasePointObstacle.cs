using UnityEngine;
using Realize.Battle.Model;

namespace Realize.Battle.Controller
{
	/// <summary>The wall around a team's base during the countdown.</summary>
	public class ArenaBasePointObstacle : MonoBehaviour
	{
		public LocalBattle battle { get; private set; }
		public Team team { get; private set; }

		public void Init(LocalBattle setBattle, Team setTeam)
		{
			battle = setBattle;
			team = setTeam;
		}
	}
}
