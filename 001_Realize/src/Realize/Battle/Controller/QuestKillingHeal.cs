/*
 * Rewards the party with health or magic when a party member kills a monster. OnDead emits a heal
 * effect and InitEffect records a HealWork per corpse and type whose remaining share starts at 1;
 * the effect's child events pay that share out in slices, while a revive of the corpse or a map
 * jump pays whatever is left. Each payout heals every living party member by a percentage of their
 * maximum and raises onKillingHealHealthPoint or onKillingHealMagicPoint, whose listeners pop HUD
 * text and, for magic, emit a display-only effect. Finished works are purged each frame and before
 * lookups.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using Realize.Battle.Model;
using Realize.Battle.Effect;

namespace Realize.Battle.Controller
{
	public class QuestKillingHeal : SingletonMonoBehaviour<QuestKillingHeal>
	{
		[SerializeField] private LocalBattle battle;
		[SerializeField] private BattleSetup battleSetup;
		[SerializeField] private BattlePartyControl partyControl;

		[NonSerialized] public KillingHealEvent onKillingHealHealthPoint = new KillingHealEvent();
		[NonSerialized] public KillingHealEvent onKillingHealMagicPoint = new KillingHealEvent();

		public class KillingHealEvent : UnityEngine.Events.UnityEvent<Character, Character, float>
		{
		}

		List<HealWork> healWorks = new List<HealWork>();

		private void Awake()
		{
			base.Awake();
		}

		// Use this for initialization
		void Start()
		{
		}

		// Update is called once per frame
		void Update()
		{
			healWorks.RemoveAll(w => w.isEmpty);
		}

		private void OnEnable()
		{
			battle.onDead.AddListener(OnDead);
			battle.onRevive.AddListener(OnRevive);
			battleSetup.onMapJumpEvent.AddListener(OnMapJump);
			onKillingHealHealthPoint.AddListener(ShowHudKillingHealHealth);
			onKillingHealMagicPoint.AddListener(ShowHudKillingHealMagic);
			onKillingHealMagicPoint.AddListener(EmitKillingHealMagicEffect);
		}

		private void OnDisable()
		{
			battle.onDead.RemoveListener(OnDead);
			battle.onRevive.RemoveListener(OnRevive);
			battleSetup.onMapJumpEvent.RemoveListener(OnMapJump);
			onKillingHealHealthPoint.RemoveListener(ShowHudKillingHealHealth);
			onKillingHealMagicPoint.RemoveListener(ShowHudKillingHealMagic);
			onKillingHealMagicPoint.RemoveListener(EmitKillingHealMagicEffect);

		}

		/// <summary>
		/// A revived corpse settles its pending heals at once: its remaining shares are paid in
		/// full before emptied works are removed.
		/// </summary>
		private void OnRevive(Character chr)
		{
			foreach (var w in this.healWorks)
			{
				if (w.corpse == chr && !w.isEmpty)
				{
					w.ExecHeal(1f);
				}
			}

			CleanUp();
		}

		/// <summary>
		/// Pays out every pending heal before the list is cleared, so rewards from the old map are
		/// granted rather than dropped.
		/// </summary>
		private void OnMapJump(int[] monsterIds)
		{
			Flush();
		}

		private void OnDead(Character corpse, HitData hitData)
		{
			// Only monster deaths caused by a party member qualify; with no party control
			// assigned, nothing is granted.
			if (!corpse.IsMonster())
			{
				return;
			}


			var attacker = hitData.sender;
			if (partyControl == null || !partyControl.IsMember(attacker))
			{
				return;
			}

			{
				var mData = Net.Master.MasterDataCache.Instance.Get<Net.Master.MBattleCharacters>(corpse.baseParameter.MasterId);
				// Only the HP reward starts here, and only when master data gives a positive
				// KillingHp; the MP side is set up through SetupEffectMp.
				if (0 < mData.KillingHp)
				{
					var eff = BattleEffectPool.Emit(BattleEffectType.KillingHealHealth, attacker.view.transform.position);
					InitEffectHp(eff, corpse);
				}
			}
		}

		private void ShowHudKillingHealHealth(Character attacker, Character corpse, float healingPoint)
		{
			FloatingTextHud.Instance.PopText(attacker, FloatingTextHud.PopType.HealHp, healingPoint.ToString());
		}


		private void ShowHudKillingHealMagic(Character attacker, Character corpse, float healingPoint)
		{
			FloatingTextHud.Instance.PopText(attacker, FloatingTextHud.PopType.HealMp, healingPoint.ToString());
		}

		/// <summary>
		/// enableHeal is false, so this effect is display only and cannot start a second magic
		/// payout.
		/// </summary>
		private void EmitKillingHealMagicEffect(Character attacker, Character corpse, float healingPoint)
		{
			var eff = BattleEffectPool.Emit(BattleEffectType.KillingHealMagicPoint, attacker.view.transform.position);
			InitEffect(HealWork.Type.MagicPoint, eff, attacker, attacker, false);
		}

		public void SetupEffectMp(Character corpse, BattleEffect eff)
		{
			InitEffectMp(eff, corpse);
		}

		private HealWork GetHealWork(Character corpse, HealWork.Type type)
		{
			CleanUp();
			return healWorks.Find(w => w.corpse == corpse && w.type == type);
		}

		private void CleanUp()
		{
			healWorks.RemoveAll(w => w.isEmpty);
		}

		public void Flush()
		{
			foreach (var w in this.healWorks)
			{
				if (!w.isEmpty)
				{
					w.ExecHeal(1f);
				}
			}

			healWorks.Clear();
		}

		private void InitEffectHp(BattleEffect eff, Character corpse)
		{
			// The heal source is the player's own character; when no game is playing, no work is
			// created and no heal happens.
			var ownChr = LocalBattle.IsGamePlaying() ? LocalBattle.Instance.ownCharacter : null;
			if (ownChr != null)
			{
				InitEffect(HealWork.Type.Hp, eff, ownChr.model, corpse, true);
			}

		}

		private void InitEffectMp(BattleEffect eff, Character corpse)
		{
			var ownChr = LocalBattle.IsGamePlaying() ? LocalBattle.Instance.ownCharacter : null;
			if (ownChr != null)
			{
				InitEffect(HealWork.Type.MagicPoint, eff, ownChr.model, corpse, true);
			}
		}


		private void InitEffect(HealWork.Type type, BattleEffect eff, Character healchr, Character corpse, bool enableHeal)
		{
			HealWork work = null;
			// Reusing the work for the same corpse and type makes repeated effects share one
			// remaining budget instead of granting the reward twice.
			if (enableHeal)
			{
				work = GetHealWork(corpse, type);
				if (work == null)
				{
					work = new HealWork(this, type, corpse);
					healWorks.Add(work);
				}
			}


			// Without an effect no child events arrive to pay in slices, so the whole remaining
			// share is paid at once.
			if (eff == null)
			{
				if (work != null)
				{
					work.ExecHeal(1f);
				}
				
				return;
			}
			// Drops listeners left on the effect so its child events feed only this work.
			eff.onChildEffectEvent.RemoveAllListeners();
			if (work != null)
			{
				eff.onChildEffectEvent.AddListener(work.OnEfectEvent);
			}

			// With recorded death hit data the effect is played through Hit; otherwise this object
			// is moved to the corpse and the effect's sender and target are wired by hand before
			// playing.
			if (corpse.view.deadHitData != null)
			{
				eff.Hit(corpse.view, healchr.view, corpse.view.deadHitData);
			}
			else
			{

				base.transform.position = corpse.position.ToVector3(corpse.view.mTrans.position.y);
				eff.senderCharacter = healchr.view;
				eff.sender = healchr.view.transform;
				eff.targetCharacter = corpse.view;
				eff.target = corpse.view.transform;
				eff.Play();
			}
		}

		class HealWork
		{
			internal QuestKillingHeal parent;
			internal Character corpse;
			internal float point;
			internal float remaining;
			internal Type type;

			internal enum Type
			{
				Hp,
				MagicPoint,
			}
			internal HealWork(QuestKillingHeal setParent, Type setType, Character setCorpse)
			{
				parent = setParent;
				type = setType;
				corpse = setCorpse;
				remaining = 1f;
				var mData = Net.Master.MasterDataCache.Instance.Get<Net.Master.MBattleCharacters>(corpse.baseParameter.MasterId);
				switch (type)
				{
					case Type.Hp:
						point = mData.KillingHp;
						break;
					case Type.MagicPoint:
						point = mData.KillingMp;
						break;
				}
			}

			internal bool isEmpty
			{
				get
				{
					return remaining <= 0f;
				}
			}

			internal void OnEfectEvent(BattleEffect eff, int numArg)
			{
				if (isEmpty)
				{
					return;
				}

				// Splits the share over numArg events: with numArg 4 each pays 0.25 and the fourth
				// empties the work; with numArg 0 the float division gives infinity, which
				// ExecHeal clamps to the whole remainder.
				ExecHeal(1f / numArg);

			}


			internal void ExecHeal(float ratio)
			{
				if (isEmpty)
				{
					return;
				}

				// Clamping to remaining keeps the total paid at no more than the full reward even
				// when slices such as thirds do not add up exactly.
				var clamped = Mathf.Clamp(ratio, 0, remaining);

				remaining -= clamped;
				foreach (var mem in parent.partyControl.aliveMembers)
				{
					ExecHeal(mem.model, clamped);
				}
			}


			private void ExecHeal(Character chr, float ratio)
			{
				if (chr.IsDead())
				{
					return;
				}

				// Heal is a percentage of the member's maximum, rounded up: MaxHp 1200, point 5
				// and ratio 0.25 give 1200 × 5 × 0.25 / 100 = 15. Rounding up makes any positive
				// result at least 1, so only a zero result is skipped.
				var healed = Mathf.Ceil(GetMax(chr) * point * ratio / 100f);

				if (healed >= 1f)
				{
					HealCharacter(chr, healed);

					InvokeParentEvent(chr, corpse, healed);
				}
			}

			private void InvokeParentEvent(Character mem, Character corpse, float v)
			{
				if (type == Type.Hp)
				{
					parent.onKillingHealHealthPoint.Invoke(mem, corpse, v);
				}
				else
				{
					parent.onKillingHealMagicPoint.Invoke(mem, corpse, v);
				}
			}

			private float GetMax(Character character)
			{
				if (type == Type.Hp)
				{
					return character.health.MaxHp;
				}
				else
				{
					return character.health.MaxMp;
				}
			}

			private void HealCharacter(Character character, float healVal)
			{
				if (type == Type.Hp)
				{
					character.health.Heal(healVal);
				}
				else
				{
					character.health.ManaHeal(healVal);
				}
			}
		}
	}
}
