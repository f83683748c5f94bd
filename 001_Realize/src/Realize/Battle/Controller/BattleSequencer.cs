using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

namespace Realize.Battle.Controller
{
	/// <summary>Plays the arena's timeline sequences (one USSequencer per type) and waits for their end.</summary>
	public class BattleSequencer : MonoBehaviour
	{
		public enum Type
		{
			ArenaStart,
			ArenaWin,
			ArenaLose,
			Hero,
			Weapon,
			Accessories,
			Sliced,
		}

		[Serializable]
		public class Entry
		{
			public Type type;
			/// <summary>The asset of the sequence; BattleSetup.LoadSequence loads it and sets sequencer.</summary>
			public string assetName;
			public USSequencer sequencer;
		}

		public List<Entry> sequences = new List<Entry>();
		public Type? lastPlayed { get; private set; }

		public IEnumerator SequencePlay(Type type)
		{
			lastPlayed = type;
			var e = sequences.Find(s => s.type == type);
			if (e == null || e.sequencer == null) yield break;
			e.sequencer.Play();
			while (e.sequencer.IsPlaying) yield return null;
		}
	}
}
