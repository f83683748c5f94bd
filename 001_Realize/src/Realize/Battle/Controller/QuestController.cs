using System.Collections.Generic;
using UnityEngine;
using Realize.Battle.Model;

namespace Realize.Battle.Controller
{
	/// <summary>
	/// Runs a quest over the battle: ends it when QuestTerms reports clear or fail, stops and
	/// resumes quest time for the pause menu, and retries or retires.
	/// </summary>
	public class QuestController : SingletonMonoBehaviour<QuestController>
	{
		static int setupQuestId;
		static List<Parameter> setupParty = new List<Parameter>();

		public int questId;
		public List<Parameter> party;
		public QuestContinueRetireControl continueRetireControl;
		public EndReason result { get; private set; }

		/// <summary>The quest and party the next quest scene runs (the first member is the player's).</summary>
		public static void Setup(int questId, List<Parameter> party)
		{
			setupQuestId = questId;
			setupParty = party;
		}

		protected override void Awake()
		{
			base.Awake();
			questId = setupQuestId;
			party = setupParty;
			if (continueRetireControl == null)
				continueRetireControl = gameObject.AddComponent<QuestContinueRetireControl>();
		}

		void Update()
		{
			if (result != EndReason.None || !LocalBattle.IsGamePlaying() || !QuestTerms.ExistsInstance())
				return;
			var terms = QuestTerms.Instance;
			if (terms.conditions == null) return;
			if (terms.IsQuestFail()) GameEnd(EndReason.QuestFail);
			else if (terms.IsQuestClear()) GameEnd(EndReason.QuestComplete);
		}

		/// <summary>Ends the quest once with the given reason; the conditions get OnEnd.</summary>
		public void GameEnd(EndReason reason)
		{
			if (result != EndReason.None) return;
			result = reason;
			Debug.Log("Quest end: " + reason);
			if (QuestTerms.ExistsInstance() && QuestTerms.Instance.conditions != null)
				QuestTerms.Instance.OnEnd(reason);
			LocalBattle.Instance.model.End(reason);
		}

		public void GameFail() { GameEnd(EndReason.QuestFail); }

		public string QuestTitle()
		{
			var lm = BattleSetup.instance != null ? BattleSetup.instance.currLevelMap : null;
			return lm != null && lm.questName != null ? lm.questName : string.Empty;
		}

		/// <summary>Stops quest time (pause).</summary>
		public void TheWorld() { LocalBattle.Instance.model.time.paused = true; }

		public void ThenTheTimeStartsMoving() { LocalBattle.Instance.model.time.paused = false; }

		/// <summary>Restarts the quest: conditions get OnRetry, the battle is reset and started again.</summary>
		public void RetryQuest()
		{
			result = EndReason.None;
			QuestTerms.Instance.Retry();
			var battle = LocalBattle.Instance;
			battle.model.Reset();
			battle.GameStart();
		}
	}
}
