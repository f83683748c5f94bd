using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using UnityEngine.Events;
using Realize.Battle.Model;

namespace Realize.Battle.Controller
{
	/// <summary>
	/// Runs the battle model in the scene: it steps the model each frame, takes the inputs of
	/// players and AI, and turns what the model reports (IGameOutput) into the UnityEvents that
	/// conditions, HUD and effects listen to.
	/// </summary>
	public class LocalBattle : SingletonMonoBehaviour<LocalBattle>, IGameOutput
	{
		[NonSerialized] public CharacterHitEvent onHit = new CharacterHitEvent();
		[NonSerialized] public CharacterHitEvent onDead = new CharacterHitEvent();
		[NonSerialized] public CharacterEvent onRevive = new CharacterEvent();
		[NonSerialized] public TowerEvent onTowerUpdate = new TowerEvent();
		[NonSerialized] public ActiveSkillEvent onActiveSkill = new ActiveSkillEvent();
		[NonSerialized] public CharacterEvent onCancelActiveSkill = new CharacterEvent();
		[NonSerialized] public BattleEndEvent onBattleEnd = new BattleEndEvent();
		[NonSerialized] public ScoreEvent onScoreUpdate = new ScoreEvent();
		[NonSerialized] public PingEvent onPing = new PingEvent();
		[NonSerialized] public UnityEvent onPlayStart = new UnityEvent();

		public Game model { get; private set; }
		public BattleOptionSetup option { get; private set; }
		[NonSerialized] public View.Character ownCharacter;
		public Player ownPlayer;
		[SerializeField] Team defaultTeam = Team.A;

		/// <summary>The local player's team; before an own player is set, the default (team A, the quest side).</summary>
		public Team ownTeam
		{
			get { return ownPlayer != null ? ownPlayer.team : defaultTeam; }
			set { defaultTeam = value; }
		}
		bool isInit;
		bool isStarted;

		public OwnCharacterControl ownCharacterControl { get { return OwnCharacterControl.Instance; } }

		/// <summary>Ally when the own team leads, Enemy when the other leads, None on a draw.</summary>
		public TeamType winningTeamType
		{
			get
			{
				var win = model.GetWinningTeam();
				return win == Team.Neutral ? TeamType.None : win == ownTeam ? TeamType.Ally : TeamType.Enemy;
			}
		}

		public static bool IsGamePlaying() { return ExistsInstance() && Instance.IsPlaying(); }

		/// <summary>Whether the team is the local player's (team A when no battle exists).</summary>
		public static bool IsAlly(Team team) { return ExistsInstance() ? Instance.ownTeam == team : team == Team.A; }

		public bool IsInit() { return isInit; }

		public bool IsPlaying() { return model.IsPlaying; }

		/// <summary>The model exists from the start, so players and characters can be entered before GameInit.</summary>
		protected override void Awake()
		{
			base.Awake();
			model = new Game(this, null);
		}

		/// <summary>Sets the rules and options the game runs with.</summary>
		public void GameInit(GameConfig config, BattleOptionSetup setOption)
		{
			model.SetConfig(config);
			option = setOption;
			model.isNetwork = setOption != null && setOption.isArena;
			isInit = true;
		}

		/// <summary>Starts the game once (again after ResetStartedFlg) and raises onPlayStart.</summary>
		public virtual void GameStart()
		{
			if (isStarted) return;
			isStarted = true;
			model.Start();
			ApplyBattleOption(true);
			onPlayStart.Invoke();
		}

		public void ResetStartedFlg() { isStarted = false; }

		/// <summary>Applies the user's battle options from the option popup to the own character control.</summary>
		public void ApplyBattleOption(bool isFirst)
		{
			if (option != null && option.isArena && !isFirst) return;
			if (OwnCharacterControl.ExistsInstance())
				ownCharacterControl.autoLockOn = PlayerPrefs.GetInt(Assets.Game.Common.Option.OptionPopup.AutoLockOnKey, 1) == 1;
		}

		/// <summary>Adds a character for a view whose localParam is set; the view is bound to it.</summary>
		public Model.Character EntryCharacter(View.Character view, Team team, Player owner, int objId)
		{
			var chr = model.EntryCharacter(view.localParam, team, owner, objId);
			view.model = chr;
			chr.view = view;
			return chr;
		}

		/// <summary>The own team's heroes (the own character included).</summary>
		public List<Model.Character> GetAllyTeamMember()
		{
			return model.characters.Where(c => c.team == ownTeam && !c.IsMonster()).ToList();
		}

		protected virtual void Update()
		{
			model.Update(Time.deltaTime);
		}

		#region input
		public void AttackPlay(View.Character chr, short attackIndex, View.Character target)
		{
			model.Attack(chr.model, target != null ? target.model : null, attackIndex);
		}

		public void ActiveSkillPlay(Model.Character chr, View.Character target, Model.Vector position, short skillIndex)
		{
			var targetModel = target != null ? target.model : null;
			if (model.ActiveSkill(chr, targetModel, skillIndex))
				onActiveSkill.Invoke(chr, skillIndex, targetModel);
		}

		public void Dodge(Model.Character chr, Model.Vector direction) { model.Dodge(chr, direction); }

		public void CaptureCastStart(Model.Character chr, Tower tower) { model.CaptureCastStart(chr, tower); }

		public void RecallCastStart(Model.Character chr) { model.RecallCastStart(chr); }

		public void CastCancel(Model.Character chr)
		{
			var wasSkill = chr.cast.castingType == CastType.Skill;
			model.CastCancel(chr);
			if (wasSkill) onCancelActiveSkill.Invoke(chr);
		}

		public void InputStop(View.Character chr)
		{
			if (chr.move != null) chr.move.destination = null;
		}

		public void Ping(Model.Character pinger, byte type, Model.Vector position) { onPing.Invoke(pinger, type, position); }
		#endregion

		#region IGameOutput
		public void BattleUpdate() { }

		public void BattleLog(string log, bool error)
		{
			if (error) Debug.LogError(log); else Debug.Log(log);
		}

		public void OnHit(Model.Character character, HitData hitData) { onHit.Invoke(character, hitData); }

		public void OnHitAvoid(Model.Character character, HitData hitData) { }

		public void OnDead(Model.Character character, HitData hitData)
		{
			if (character.view != null) character.view.deadHitData = hitData;
			onDead.Invoke(character, hitData);
		}

		public void OnRevive(Model.Character character)
		{
			if (character.view != null) character.view.deadHitData = null;
			onRevive.Invoke(character);
		}

		public void OnReset(Model.Character character) { OnRevive(character); }

		public void OnWarp(Model.Character character, Alignment pos) { }

		public void OnUpdateScore(GameScore score) { onScoreUpdate.Invoke(score); }

		public void OnBattleEnd(EndReason reason) { onBattleEnd.Invoke(reason); }

		public void OnSetOwner(BattleObject battleObject, Player player) { battleObject.owner = player; }

		public void OnChangePlayerActor(Player player, int actorNr) { player.actorNr = actorNr; }

		public void OnTowerUpdate(Tower tower, float progress, Team team, List<Model.Character> characters, bool allCancel)
		{
			onTowerUpdate.Invoke(tower, progress, team, characters);
		}

		public void OnCastSuccess(Model.Character character) { }

		public void OnForceCastStop(Model.Character character) { character.cast.Stop(); }

		public void OnAddStatus(Model.Character sender, Model.Character character, IStatus status) { }

		public void OnRemoveStatus(Model.Character character, IStatus status) { }

		public void OnHealthUpdate(Model.Character character, float health, short healthDelta) { }

		/// <summary>A pickup counts for the quest's item conditions (a quest scene has QuestTerms).</summary>
		public void OnGetItem(BattleItem item, Model.Character character, int index)
		{
			if (QuestTerms.ExistsInstance()) QuestTerms.Instance.OnItem();
		}

		public void OnSpawnItem(BattleItem item, Alignment alignment) { }

		public void SyncClient(Model.Character character, SyncClientStateType type, bool activation) { }

		public void SkillSpecificOp(Model.Character character, SkillSpecificOpType opType, Model.Character target, params ushort[] args) { }

		public void OnEnterExitAttackCollider(Model.Character sender, AttackData attackData, Model.Character target, bool enter) { }
		#endregion
	}
}
