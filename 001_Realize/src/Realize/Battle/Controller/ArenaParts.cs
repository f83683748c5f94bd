using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using Realize.Battle.Model;
using Realize.Net.Model;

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

	/// <summary>The announcer's countdown voice: "announce_count_{n}", and "announce_go" at 0.</summary>
	public class BattleAnnouncer : MonoBehaviour
	{
		public AudioSource voiceSource;
		public string lastCall { get; private set; }

		public void BattlePreparingCall(int count)
		{
			lastCall = count > 0 ? "announce_count_" + count : "announce_go";
			var clip = Resources.Load<AudioClip>("Voice/" + lastCall);
			if (voiceSource != null && clip != null) voiceSource.PlayOneShot(clip);
		}
	}

	/// <summary>The big centre message: the countdown number, then the go sign for goSignTime.</summary>
	public class MessageShow : SingletonMonoBehaviour<MessageShow>
	{
		public Text messageText;
		public string goSign = "GO!";
		public float goSignTime = 1f;

		public void TimeCount(int count)
		{
			StopAllCoroutines();
			messageText.text = count.ToString();
			messageText.gameObject.SetActive(true);
		}

		public void GoSign()
		{
			messageText.text = goSign;
			messageText.gameObject.SetActive(true);
			StartCoroutine(HideAfter(goSignTime));
		}

		IEnumerator HideAfter(float time)
		{
			yield return new WaitForSeconds(time);
			messageText.gameObject.SetActive(false);
		}
	}

	/// <summary>The wall around a team's base during the countdown.</summary>
	public class ArenaBasePointObstacle : MonoBehaviour
	{
		public LocalBattle battle { get; private set; }
		public Team team { get; private set; }

		public void Init(LocalBattle setBattle, Team setTeam)
		{
			battle = setBattle;
			team = setTeam;
		}
	}

	/// <summary>The arena loading screen: both teams with their loading progress, and the chat.</summary>
	public class LoadingProgressHud : MonoBehaviour
	{
		public Text allyText;
		public Text enemyText;
		public Text chatText;
		readonly List<TArenaTeamMember> allies = new List<TArenaTeamMember>();
		readonly List<TArenaTeamMember> enemies = new List<TArenaTeamMember>();

		public void SetPlayers(TArenaTeamMember[] members, bool isAlly, string ticket)
		{
			(isAlly ? allies : enemies).AddRange(members);
			UpdateTexts();
		}

		public void SetupChat() { chatText.text = string.Empty; }

		public void OnChatRecieve(TArenaTeamMember member, string message)
		{
			chatText.text += (member != null ? member.Name : "?") + ": " + message + "\n";
		}

		void Update() { UpdateTexts(); }

		void UpdateTexts()
		{
			allyText.text = Lines(allies);
			enemyText.text = Lines(enemies);
		}

		static string Lines(List<TArenaTeamMember> members)
		{
			var sb = new System.Text.StringBuilder();
			foreach (var m in members) sb.Append(m.Name).Append(' ').Append(Mathf.FloorToInt(m.progress * 100f)).Append("%\n");
			return sb.ToString();
		}
	}

	/// <summary>Loaded hero icons ("Icon/hero_{id}" and "Icon/hero_square_{id}") by hero id.</summary>
	public class UiIconPool
	{
		public static readonly UiIconPool instance = new UiIconPool();
		public readonly Dictionary<int, Sprite> heroIcons = new Dictionary<int, Sprite>();
		public readonly Dictionary<int, Sprite> heroSquareIcons = new Dictionary<int, Sprite>();

		public IEnumerator LoadHeroIcons(int heroId)
		{
			if (!heroIcons.ContainsKey(heroId)) heroIcons[heroId] = Resources.Load<Sprite>("Icon/hero_" + heroId);
			yield break;
		}

		public IEnumerator LoadHeroSquareIcon(int heroId)
		{
			if (!heroSquareIcons.ContainsKey(heroId)) heroSquareIcons[heroId] = Resources.Load<Sprite>("Icon/hero_square_" + heroId);
			yield break;
		}
	}
}
