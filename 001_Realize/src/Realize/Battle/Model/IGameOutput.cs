/*
 * Receiver for battle events. An implementer gets a per-update call, log lines tagged with an
 * error flag, and notices about combat, characters, scoring, battle end, ownership, towers, casts,
 * statuses, health, items and client sync. Each notice passes the affected Character or object
 * together with the data describing the change.
 */
using System.Collections.Generic;

namespace Realize.Battle.Model
{
	public interface IGameOutput
	{
		void BattleUpdate();

		void BattleLog(string log, bool error);

		void OnHit(Character character, HitData hitData);

		void OnHitAvoid(Character character, HitData hitData);

		void OnDead(Character character, HitData hitData);

		void OnRevive(Character character);

		void OnReset(Character character);

		void OnWarp(Character character, Alignment pos);

		void OnUpdateScore(GameScore score);

		void OnBattleEnd(EndReason reason);

		void OnSetOwner(BattleObject battleObject, Player player);

		void OnChangePlayerActor(Player player, int actorNr);

		void OnTowerUpdate(Tower tower, float progress, Team team, List<Character> characters, bool allCancel);

		void OnCastSuccess(Character character);

		void OnForceCastStop(Character character);

		void OnAddStatus(Character sender, Character character, IStatus status);

		void OnRemoveStatus(Character character, IStatus status);

		/// <summary>
		/// healthDelta is a short, so a change outside -32768 to 32767 cannot be passed as it is.
		/// </summary>
		void OnHealthUpdate(Character character, float health, short healthDelta);

		void OnGetItem(BattleItem item, Character character, int index);

		void OnSpawnItem(BattleItem item, Alignment alignment);

		void SyncClient(Character character, SyncClientStateType type, bool activation);

		/// <summary>
		/// Because of params, callers can pass any number of ushort values; with none, args arrives
		/// as an empty array.
		/// </summary>
		void SkillSpecificOp(Character character, SkillSpecificOpType opType, Character target, params ushort[] args);

		void OnEnterExitAttackCollider(Character sender, AttackData attackData, Character target, bool enter);
	}
}
