using System.Linq;
using ExitGames.Client.Photon;
using Realize.Battle.Model;

namespace Realize.Battle.Controller
{
	/// <summary>
	/// The arena's battle: a LocalBattle whose start, clock and loading progress go through the
	/// Photon room. Players are bound to room actors by the PlayerId event each client sends.
	/// </summary>
	public class ArenaBattle : LocalBattle
	{
		public readonly SystemTime systemTime = new SystemTime();
		internal readonly ArenaClock clock = new ArenaClock();

		public static Player GetPlayerByActorNr(int actorNr)
		{
			return ExistsInstance() ? Instance.model.players.Find(p => p.actorNr == actorNr) : null;
		}

		protected override void Awake()
		{
			base.Awake();
			clock.Init(systemTime);
			clock.onSendRequest = t => RaiseEvent(BattleCode.ClockRequest, t, ReceiverGroup.MasterClient);
		}

		void OnEnable() { PhotonNetwork.OnEventCall += OnEvent; }

		void OnDisable() { PhotonNetwork.OnEventCall -= OnEvent; }

		public void RaiseEvent(BattleCode code, object content, ReceiverGroup receivers)
		{
			PhotonNetwork.RaiseEvent((byte)code, content, true, new RaiseEventOptions { Receivers = receivers });
		}

		/// <summary>Adds the arena character of a player, with its weapon skills and passives.</summary>
		public Model.Character EntryCharacter(View.Character view, ushort[] weaponElements, SkillAttackData[] weaponSkills,
			int[] weaponLevels, PassiveSkillData[] passiveSkills, Player player, int objId)
		{
			var chr = EntryCharacter(view, player.team, player, objId);
			chr.activeSkill.SetWeaponSkills(weaponSkills, weaponLevels);
			chr.baseParameter.SelfPassives = passiveSkills.ToList();
			if (weaponElements.Length > 0) chr.baseParameter.Element = weaponElements[0];
			return chr;
		}

		/// <summary>Forgets the actors that have left the room.</summary>
		public void UpdateActorData()
		{
			var ids = PhotonNetwork.playerList.Select(p => p.ID).ToList();
			foreach (var p in model.players)
				if (p.actorNr != 0 && !ids.Contains(p.actorNr)) OnChangePlayerActor(p, 0);
		}

		public void UpdateLoadingProgress(float progress, int playerId)
		{
			RaiseEvent(BattleCode.LoadingProgress, Realize.Net.Protocol.Register.Pack(new Realize.Net.Protocol.SendProgress { id = playerId, progress = progress }), ReceiverGroup.All);
		}

		/// <summary>The game starts on every client when the GameStart event comes back.</summary>
		public override void GameStart() { RaiseEvent(BattleCode.GameStart, null, ReceiverGroup.All); }

		protected override void Update()
		{
			base.Update();
			clock.Update();
		}

		void OnEvent(byte eventCode, object content, int senderId)
		{
			switch ((BattleCode)eventCode)
			{
				case BattleCode.PlayerId:
					var p = model.GetPlayer((int)content);
					if (p != null) OnChangePlayerActor(p, senderId);
					break;
				case BattleCode.GameStart:
					base.GameStart();
					break;
				case BattleCode.ClockRequest:
					RaiseEvent(BattleCode.ClockResponse, new float[] { (float)content, systemTime.localTime }, ReceiverGroup.All);
					break;
				case BattleCode.ClockResponse:
					var v = (float[])content;
					clock.OnAdjust(v[0], v[1]);
					break;
			}
		}
	}
}
