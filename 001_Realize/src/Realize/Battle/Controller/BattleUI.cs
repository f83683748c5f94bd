using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.Events;
using Realize.Battle.Model;

namespace Realize.Battle.Controller
{
	/// <summary>The battle HUD root: fades in and out, and holds the own status, team and skill UIs.</summary>
	public class BattleUI : SingletonMonoBehaviour<BattleUI>
	{
		[Serializable]
		public class MessageWindowEvent : UnityEvent<string> { }

		public CanvasGroup canvasGroup;
		public Realize.Battle.BattleActiveSkillHudCutin activeSkillCutin;
		public LoadingProgression loadingProgression;
		public CharacterParameterHudUi ownPlayerStatusUi;
		public CharacterParameterHudUi[] teamMemberUis = new CharacterParameterHudUi[0];
		public SkillButtonUi[] skillUi = new SkillButtonUi[0];
		public GameObject pauseButton;
		[NonSerialized] public MessageWindowEvent messageWindowEvent = new MessageWindowEvent();

		/// <summary>Shows the own player, binds the skill cut-in to the battle; the pause button only outside the arena.</summary>
		public void Setup(Game game, Player ownPlayer, bool setIsArena)
		{
			activeSkillCutin.SetupEventHandlers(LocalBattle.Instance);
			if (ownPlayer != null && ownPlayer.ownCharacter != null)
				ownPlayerStatusUi.SetPlayer(ownPlayer);
			pauseButton.SetActive(!setIsArena);
		}

		/// <summary>Shows the other players of the own team; unused member UIs are hidden.</summary>
		public void SetupTeamMembers(List<Player> members)
		{
			for (int i = 0; i < teamMemberUis.Length; i++)
			{
				var show = i < members.Count && members[i].ownCharacter != null;
				teamMemberUis[i].gameObject.SetActive(show);
				if (show) teamMemberUis[i].SetPlayer(members[i]);
			}
		}

		public void Show(float time) { Fade(1f, time); }

		public void Hide(float time) { Fade(0f, time); }

		void Fade(float alpha, float time)
		{
			StopAllCoroutines();
			if (time <= 0f || !gameObject.activeInHierarchy)
			{
				canvasGroup.alpha = alpha;
				return;
			}
			StartCoroutine(FadeTo(alpha, time));
		}

		IEnumerator FadeTo(float alpha, float time)
		{
			float from = canvasGroup.alpha, t = 0f;
			while (t < time)
			{
				t += Time.deltaTime;
				canvasGroup.alpha = Mathf.Lerp(from, alpha, t / time);
				yield return null;
			}
			canvasGroup.alpha = alpha;
		}

		/// <summary>The loading progress image shown until the arena game starts.</summary>
		public class LoadingProgression : MonoBehaviour
		{
			public void Open() { gameObject.SetActive(true); }

			public void Hide() { gameObject.SetActive(false); }
		}
	}
}
