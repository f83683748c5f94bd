/*
 * Builds quest clear conditions from templates and tracks whether they are met.
 * QuestCondition.Init sends each template through the questConditionDeteal switch, which picks a
 * detail subclass by condition type and calls its Init; the kill details shown here subscribe to
 * the battle's death event and snapshot their target characters at that point. QuestCondition
 * relays update, item, reach, end and retry events to every detail in list order. A condition is
 * achieved only when all details report clearFlag and fails as soon as any reports failFlag, and
 * IsAchieve and IsFail cache those results in clear and fail.
 */
using System;
using Realize.Battle.Model;
using System.Collections;
using System.Collections.Generic;
using System.Linq;

namespace Realize.Battle.Controller
{
	/// <summary>
	/// Serialized input for one condition detail: the type picks the detail class, while CertainId
	/// and CertainCount are copied into the detail's condition data by SetConditionData.
	/// </summary>
	[Serializable]
	public class QuestConditionDetealTemplate
	{
		public int Id;
		public QuestConditionType MQuestConditionTypes;
		public int CertainId;
		public int CertainCount;
		public string Description = "なんか";
	}

	[Serializable]
	public class QuestCondition
	{
		public bool isBonusCondition;

		public bool clear;

		public bool fail;

		public string description;

		[UnityEngine.SerializeField]
		public List<QuestConditionDeteal> detealList = new List<QuestConditionDeteal>();


		/// <summary>
		/// All over an empty list is true, so a condition with no details counts as achieved; each
		/// call also overwrites clear.
		/// </summary>
		public bool IsAchieve()
		{
			clear = detealList.All(b => b.clearFlag);
			return clear;
		}

		/// <summary>
		/// Any over an empty list is false, so a condition with no details never fails.
		/// </summary>
		public bool IsFail()
		{
			fail = detealList.Any(b => b.failFlag);
			return fail;
		}

		/// <summary>
		/// Appends rather than replaces, so calling either Init overload again keeps the earlier
		/// details too.
		/// </summary>
		public void Init(QuestConditionDetealTemplate[] deteals)
		{
			for(var i = 0; i < deteals.Length; i++)
			{
				detealList.Add(questConditionDeteal(deteals[i]));
			}
		}

		public void Init(QuestConditionDetealTemplate deteal)
		{
			detealList.Add(questConditionDeteal(deteal));
		}

		public void OnUpdate()
		{
			for (var i = 0; i < detealList.Count; i++)
			{
				detealList[i].CheckTime();
			}
		}

		public void OnItem()
		{
			for (var i = 0; i < detealList.Count; i++)
			{
				detealList[i].OnItem();
			}
		}

		public void OnReach()
		{
			for (var i = 0; i < detealList.Count; i++)
			{
				detealList[i].OnReach();
			}
		}

		public void OnEnd(EndReason reason)
		{
			for (var i = 0; i < detealList.Count; i++)
			{
				detealList[i].OnEnd(reason);
			}
		}

		/// <summary>
		/// The base detail's OnRetry clears only failFlag, so a clearFlag already earned stays set
		/// across a retry.
		/// </summary>
		public void OnRetry()
		{
			for (var i = 0; i < detealList.Count; i++)
			{
				detealList[i].OnRetry();
			}
		}

        [UnityEngine.SerializeField]
		public QuestConditionDeteal questConditionDeteal(QuestConditionDetealTemplate deteal)
		{
			// Starts as None so a type not listed below still yields a detail; None.Init sets
			// clearFlag to true, so such an entry never blocks IsAchieve.
			QuestConditionDeteal deta = new None();
			switch (deteal.MQuestConditionTypes)
			{
				case QuestConditionType.KillBoss:
				case QuestConditionType.MassacreBossGroup:
					deta = new KillBossCondition();
					break;
				case QuestConditionType.KillCertainId:
				case QuestConditionType.BreakCertainId:
					deta = new KillSpecificCondition();
					break;
                case QuestConditionType.UnbreakCertainId:
				case QuestConditionType.SafeSpecificCharacter:
					deta = new SafeSpecificCondition();
					break;
				case QuestConditionType.BreakAllObjects:
					deta = new KillSpecificAllCondition();
					break;
				case QuestConditionType.MassacreEnemyTeam:
					deta = new MassacreEnemyCondition();
					break;
				case QuestConditionType.MassacreNeutralTeam:
					deta = new MassacreMonsterCondition();
					break;
				case QuestConditionType.KillCertainCountEnemy:
					deta = new KillEnemyCertainCountCondition();
					break;
				case QuestConditionType.KillCertainCountNeutral:
					deta = new KillMonsterCertainCountCondition();
					break;
				// GetItem and GetCertainCountItem share ItemCondition, as the other paired cases
				// share a class; the difference reaches the detail only through the template
				// passed to Init.
				case QuestConditionType.GetItem:
					deta = new ItemCondition();
					break;
				case QuestConditionType.GetCertainCountItem:
					deta = new ItemCondition();
					break;
				case QuestConditionType.Duel:
					deta = new ScoreCondition();
					break;
				case QuestConditionType.CaptureTower:
					deta = new TowerCondition();
					break;
				case QuestConditionType.CleanUpRockCrystal:
					deta = new AllTowerCondition();
					break;
				case QuestConditionType.ReachToPoint:
					deta = new ReachCondition();
					break;
				case QuestConditionType.TimeLimit:
					deta = new TimeLimitCondition();
					break;
				case QuestConditionType.FinishBySkill:
					deta = new DeathBySkillCondition();
					break;
				case QuestConditionType.NotUseSkill:
					deta = new NotUseSkillCondition();
					break;
				case QuestConditionType.NoDamage:
				case QuestConditionType.UnderCertainCountDamaged:
					deta = new DamageCondition();
					break;
				case QuestConditionType.NoDeath:
					deta = new DeathPlayerCondition();
					break;
				case QuestConditionType.NoRetry:
					deta = new NoRetryCondition();
					break;
				case QuestConditionType.UnderCertainCountParty:
					deta = new UnderCertainCountParty();
					break;
				case QuestConditionType.NotDuplicateRollInParty:
					deta = new NotDuplicateRollCondition();
					break;
				case QuestConditionType.NotDuplicateStyleInParty:
					deta = new NotDuplicateStyleCondition();
					break;
				case QuestConditionType.AttackerInParty:
					deta = new AttackerInParty();
					break;
				case QuestConditionType.TankInParty:
					deta = new TankInParty();
					break;
				case QuestConditionType.JammerInParty:
					deta = new JammerInParty();
					break;
				case QuestConditionType.SupportInParty:
					deta = new SupportInParty();
					break;
				case QuestConditionType.SafeAllyHero:
					deta = new SafeAllyCondition();
					break;
				case QuestConditionType.Period:
					deta = new TimePeriodCondition();
					break;

				default:
					break;
			}

			// Init runs after construction so each subclass can hook events and build its target
			// list from the template before the detail joins a list.
			deta.Init(deteal);
			return deta;
		}
	}

	[Serializable]
	public abstract class QuestConditionDeteal
	{
		public LocalBattle game;

		public QuestConditionData conditionData;

		public bool clearFlag;
		
		public bool failFlag;

		/// <summary>
		/// Resets both flags and binds the current battle; the kill conditions below replace this
		/// and set game themselves without calling it.
		/// </summary>
		public virtual void Init(QuestConditionDetealTemplate deteal)
		{
			clearFlag = false;
			failFlag = false;
			game = LocalBattle.Instance;
		}
		
		/// <summary>
		/// Copies the template's type, id and count into a new QuestConditionData and then fills
		/// its target list; game must already be set because the SetTargetChara overrides read
		/// game.model.
		/// </summary>
		public void SetConditionData(QuestConditionDetealTemplate deteal)
		{
			conditionData = new QuestConditionData();
			conditionData.conditionType = deteal.MQuestConditionTypes;
			conditionData.certainId = deteal.CertainId;
			conditionData.certainCount = deteal.CertainCount;
			SetTargetChara();
		}

		public virtual void SetTargetChara()
		{
			
		}

		public virtual void OnItem()
		{

		}

		public virtual void OnReach()
		{

		}

		public virtual void OnEnd(EndReason reason)
		{

		}

		public virtual void CheckTime()
		{

		}

		public virtual void OnRetry()
		{
			failFlag = false;
		}

		/// <summary>
		/// Every kill target list starts from this filter, so characters whose base parameters
		/// exclude them from kill clear conditions can never count.
		/// </summary>
		protected static IEnumerable<Character> GetKillConditionCharacters(Game game)
		{
			return game.characters.Where(chr => 
				chr.baseParameter.isExcludeKillClearCondition == false
				
			);
		}
	}

	public class None : QuestConditionDeteal
	{
		public override void Init(QuestConditionDetealTemplate deteal)
		{
			clearFlag = true;
		}
	}


	public class KillSpecificCondition : QuestConditionDeteal
	{
		public override void Init(QuestConditionDetealTemplate deteal)
		{
			// game is assigned before SetConditionData because its SetTargetChara override reads
			// game.model; targets are captured here, so characters added to the battle later are
			// not in the list.
			game = LocalBattle.Instance;
			game.onDead.AddListener(OnDead);

			SetConditionData(deteal);

		}

		public override void SetTargetChara()
		{
			conditionData.targetList = GetKillConditionCharacters(game.model).Where(chara => chara.baseParameter.MasterId == conditionData.certainId).ToList();
		}

		/// <summary>
		/// Clears when any listed target dies, provided it is neither the player's own character
		/// nor an ally team member; an empty target list leaves the condition uncleared.
		/// </summary>
		void OnDead(Character chara, HitData data)
		{
			if (conditionData.targetList.Any())
			{
				if (conditionData.targetList.Contains(chara))
				{
					if (chara != this.game.ownCharacter.model)
					{
						// プレイヤーの仲間以外の場合
						if (!this.game.GetAllyTeamMember().Contains(chara))
						{
							clearFlag = true;
						}
					}
				}
			}
		}
	}

	public class KillSpecificAllCondition : QuestConditionDeteal
	{
		public override void Init(QuestConditionDetealTemplate deteal)
		{
			game = LocalBattle.Instance;
			game.onDead.AddListener(OnDead);

			SetConditionData(deteal);

		}

		public override void SetTargetChara()
		{
			conditionData.targetList = GetKillConditionCharacters(game.model).Where(chara => chara.baseParameter.MasterId == conditionData.certainId).ToList();
		}

		void OnDead(Character chara, HitData data)
		{
			if (conditionData.targetList.Any())
			{
				if (conditionData.targetList.Contains(chara))
				{
					// Only the death that leaves no listed target alive can clear: with three
					// targets, the first two deaths fall through here and the third sets
					// clearFlag.
					if (!conditionData.targetList.Exists(enemy => enemy.IsAlive()))
					{
						if (chara != this.game.ownCharacter.model)
						{
							// プレイヤーの仲間以外の場合
							if (!this.game.GetAllyTeamMember().Contains(chara))
							{
								clearFlag = true;
							}
						}
					}
				}
			}
		}
	}

	public class KillEnemyCertainCountCondition : QuestConditionDeteal
	{
		public override void Init(QuestConditionDetealTemplate deteal)
		{
			game = LocalBattle.Instance;
			game.onDead.AddListener(OnDead);

			SetConditionData(deteal);
		}

		public override void SetTargetChara()
		{
			conditionData.targetList = GetKillConditionCharacters(game.model).Where(chara => chara.team == Team.B).ToList();
		}

		void OnDead(Character chara, HitData data)
		{
			if (conditionData.targetList.Any())
			{
				if (conditionData.targetList.Contains(chara))
				{
					if (chara != this.game.ownCharacter.model)
					{
						// プレイヤーの仲間以外の場合
						if (!this.game.GetAllyTeamMember().Contains(chara))
						{
							// Counts down the copied CertainCount: with a count of 3 the third
							// qualifying death reaches 0 and clears, and a count of 0 or less
							// clears on the first qualifying death.
							conditionData.certainCount--;
							if (conditionData.certainCount <= 0)
							{
								clearFlag = true;
							}
						}
					}
				}
			}
		}
	}
}
