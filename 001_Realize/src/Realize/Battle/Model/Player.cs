using Realize.Net.Model;

namespace Realize.Battle.Model
{
	/// <summary>A player of the battle (one per arena member) and the character it controls.</summary>
	public class Player
	{
		public int id;
		public Team team;
		public string name;
		public int level;
		public int actorNr;
		public TArenaTeamMember member;
		public Character ownCharacter;
	}
}
