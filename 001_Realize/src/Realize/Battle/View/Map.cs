using UnityEngine;
using Realize.Battle.Model;

namespace Realize.Battle.View
{
	/// <summary>A loaded battle map and its spawn points.</summary>
	public class Map : MonoBehaviour
	{
		public SpawnData spawn = new SpawnData();

		[System.Serializable]
		public class SpawnData
		{
			public Alignment aTeam;
			public Alignment bTeam;
			public Alignment neutral;

			/// <summary>The spawn point of the character's team.</summary>
			public Alignment GetSpwanPoint(Game game, Model.Character character)
			{
				switch (character.team)
				{
					case Team.A: return aTeam;
					case Team.B: return bTeam;
					default: return neutral;
				}
			}
		}
	}
}
