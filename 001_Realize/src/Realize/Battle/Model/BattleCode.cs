/*
 * One-byte battle message codes grouped in numbered blocks. Each pinned value restarts the count,
 * so Move is 150, GapCorrect 151 and Dodge 154. The last code, ChangePlayerActor, is 194, which
 * fits within a byte.
 */
namespace Realize.Battle.Model
{
	public enum BattleCode : byte
	{
		ReservedByFixer = 1,
		PlayerId = 101,
		ClockRequest,
		ClockResponse,
		/// <summary>
		/// Unpinned members follow the one before them. Adding two members after ClockResponse 103
		/// would make the second one 105, which collides with ForceGameStart.
		/// </summary>
		ForceGameStart = 105,
		ForceGameEnd,
		TimeInfinity,
		GamePrepared = 109,
		GameStart,
		GameEnd,
		LoadingProgress,
		ScoreUpdate = 120,
		Chat = 125,
		SpawnItem = 130,
		GetItem,
		Move = 150,
		GapCorrect,
		Warp,
		Stop,
		Dodge,
		Attack = 160,
		AttackStop,
		Hit,
		InputActiveSkill,
		EmitSkill,
		ActivateState,
		HealthUpdate,
		AllyTeleportStart = 170,
		Recall,
		CastSuccess,
		CastCancel,
		SwitchWeapon,
		CaptureStart,
		TowerUpdate,
		SkillSpecificOp = 180,
		EnterExitAttackCollider,
		SyncClientState,
		Dead = 190,
		Revive,
		SetOwner,
		Ping,
		ChangePlayerActor
	}
}
