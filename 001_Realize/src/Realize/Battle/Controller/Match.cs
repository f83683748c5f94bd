/*
 * Declares closed, non-generic UnityEvent subclasses for battle occurrences, marked Serializable
 * so Unity can store them as fields and show their listeners in the inspector; none adds members,
 * each only fixes the argument types passed to Invoke.
 */
using System;
using System.Collections.Generic;
using Realize.Battle.Model;
using UnityEngine.Events;

namespace Realize.Battle.Controller
{
	/// <summary>
	/// The type arguments fix the order of parameters that every listener method must declare.
	/// </summary>
	[Serializable]
	public class CharacterEvent : UnityEvent<Character> { }
	[Serializable]
	public class CharacterHitEvent : UnityEvent<Character, HitData> { }
	[Serializable]
	public class BattleEndEvent : UnityEvent<EndReason> { }
	[Serializable]
	public class PingEvent : UnityEvent<Character, byte, Vector> { }
	[Serializable]
	public class ScoreEvent : UnityEvent<GameScore> { }
	[Serializable]
	public class TowerEvent : UnityEvent<Tower, float, Team, List<Character>> { }
	[Serializable]
	public class ActiveSkillEvent : UnityEvent<Character, short, Character> { }
	[Serializable]
	public class StateAddEvent : UnityEvent<Character, IStatus, Character> { }
	[Serializable]
	public class StateRemoveEvent : UnityEvent<Character, IStatus> { }
}
