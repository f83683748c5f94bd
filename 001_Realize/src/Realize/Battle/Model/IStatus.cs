/*
 * Status effect contract. It has add, remove, update and death hooks that take the Game and the
 * affected Character, view data, per-target maximum and remaining showtime, an active check, a
 * per-target count, and its StateType flags.
 */
namespace Realize.Battle.Model
{
	public interface IStatus
	{
		void Add(Game game, Character statusCharacter);

		void Remove(Game game, Character statusCharacter);

		void UpdateStatus(Game game, Character statusCharacter);

		void OnDead(Game game, Character statusCharacter);

		StatusViewData GetViewData();

		float GetShowtimeMax(Character target);

		float GetShowtimeRest(Character target);

		bool IsActive();

		int GetCount(Character target);

		StateType GetStateType();
	}
}
