/*
 * Plays a countdown voice clip loaded by name from Resources/Voice and keeps that name in
 * lastCall.
 */
using UnityEngine;

namespace Realize.Battle.Controller
{
	/// <summary>The announcer's countdown voice: "announce_count_{n}", and "announce_go" at 0.</summary>
	public class BattleAnnouncer : MonoBehaviour
	{
		public AudioSource voiceSource;
		public string lastCall { get; private set; }

		public void BattlePreparingCall(int count)
		{
			// Counts of zero or below pick announce_go; 3 picks announce_count_3.
			lastCall = count > 0 ? "announce_count_" + count : "announce_go";
			var clip = Resources.Load<AudioClip>("Voice/" + lastCall);
			if (voiceSource != null && clip != null) voiceSource.PlayOneShot(clip);
		}
	}
}
