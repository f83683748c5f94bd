/*
 * Character AI modes: None 0, Monster 1, QuestMember 2, Player 3.
 */
namespace Realize.Battle.Controller
{
	public enum CharacterAIMode
	{
		None,
		Monster,
		QuestMember,
		Player
	}
}
