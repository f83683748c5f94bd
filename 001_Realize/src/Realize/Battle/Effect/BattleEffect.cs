using System;
using System.Collections;
using UnityEngine;
using UnityEngine.Events;
using Realize.Battle.Model;

namespace Realize.Battle.Effect
{
	/// <summary>
	/// A battle effect flying from sender to target. Its child effects (childEventNum of them,
	/// childEventInterval apart) each raise onChildEffectEvent(effect, childEventNum) on arrival;
	/// then the effect goes back to its pool (inactive).
	/// </summary>
	public class BattleEffect : MonoBehaviour
	{
		[Serializable]
		public class ChildEffectEvent : UnityEvent<BattleEffect, int> { }

		public BattleEffectType type;
		public int childEventNum = 1;
		public float childEventInterval = 0.2f;
		[NonSerialized] public ChildEffectEvent onChildEffectEvent = new ChildEffectEvent();
		[NonSerialized] public Transform sender;
		[NonSerialized] public View.Character senderCharacter;
		[NonSerialized] public Transform target;
		[NonSerialized] public View.Character targetCharacter;
		public bool isPlaying { get; private set; }

		/// <summary>Plays from the hit's sender to its target.</summary>
		public void Hit(View.Character setSender, View.Character setTarget, HitData hitData)
		{
			senderCharacter = setSender;
			sender = setSender.transform;
			targetCharacter = setTarget;
			target = setTarget.transform;
			Play();
		}

		public void Play()
		{
			gameObject.SetActive(true);
			isPlaying = true;
			StartCoroutine(PlayChildren());
		}

		IEnumerator PlayChildren()
		{
			for (int i = 0; i < childEventNum; i++)
			{
				yield return new WaitForSeconds(childEventInterval);
				onChildEffectEvent.Invoke(this, childEventNum);
			}
			isPlaying = false;
			gameObject.SetActive(false);
		}
	}
}
