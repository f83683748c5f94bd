/*
 * Holds the player's control state for the own battle character: whether input is on, the
 * automatic lock-on flag and the current lock-on target. Each LockOn change is announced through a
 * UnityEvent. It also plays the own hero's voice lines, loaded from Resources by master id and
 * kind.
 */
using System;
using UnityEngine;
using UnityEngine.Events;
using Realize.Battle.Controller;

/// <summary>
/// The player's control of the own character: whether input is enabled, the lock-on, and the
/// own hero's voice lines ("voice_{masterId}_{kind}" clips).
/// </summary>
public class OwnCharacterControl : SingletonMonoBehaviour<OwnCharacterControl>
{
	[Serializable]
	public class LockOnEvent : UnityEvent<Realize.Battle.View.Character, bool> { }

	[NonSerialized] public LockOnEvent onLockOnStateChanged = new LockOnEvent();
	public AudioSource voiceSource;
	public bool enableControl = true;
	public bool autoLockOn = true;
	public Realize.Battle.View.Character lockOnTarget { get; private set; }
	public string lastVoice { get; private set; }

	/// <summary>The character under control.</summary>
	public Realize.Battle.Model.Character model
	{
		// Null when no LocalBattle exists or it has no own character; PlayVoice then does nothing.
		get { return LocalBattle.ExistsInstance() && LocalBattle.Instance.ownCharacter != null ? LocalBattle.Instance.ownCharacter.model : null; }
	}

	public void LockOn(Realize.Battle.View.Character target, bool holding)
	{
		lockOnTarget = target;
		onLockOnStateChanged.Invoke(target, holding);
	}

	public void PlayStartVoice() { PlayVoice("start"); }

	public void PlayWinVoice() { PlayVoice("win"); }

	public void PlayQuestClearVoice() { PlayVoice("questclear"); }

	public void PlayQuestFailVoice() { PlayVoice("questfail"); }

	void PlayVoice(string kind)
	{
		if (model == null) return;
		// Example: master id 1001 and kind "win" give "voice_1001_win", loaded from
		// "Voice/voice_1001_win". lastVoice is set even when no such clip exists.
		lastVoice = "voice_" + model.baseParameter.MasterId + "_" + kind;
		var clip = Resources.Load<AudioClip>("Voice/" + lastVoice);
		if (voiceSource != null && clip != null) voiceSource.PlayOneShot(clip);
	}
}
