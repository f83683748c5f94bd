/*
 * Lists the arena members of each team with their loading progress and appends received chat
 * lines. Both lists are rebuilt every frame so that progress changes show.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using Realize.Net.Model;

namespace Realize.Battle.Controller
{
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
			// A null member is shown as ?.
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
			// progress is read as a fraction: 0.456 shows as 45%.
			foreach (var m in members) sb.Append(m.Name).Append(' ').Append(Mathf.FloorToInt(m.progress * 100f)).Append("%\n");
			return sb.ToString();
		}
	}
}
