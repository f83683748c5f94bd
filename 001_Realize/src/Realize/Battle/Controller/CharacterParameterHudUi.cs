/*
 * Shows one character's name and health gauge, and refreshes the gauge every frame once
 * SetCharacter or SetPlayer has bound a character. It also toggles the two lock-on marks and keeps
 * a status-to-view-data map that callers fill.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using Realize.Battle.Model;

namespace Realize.Battle.Controller
{
	/// <summary>One character's floating HUD: name, health gauge, lock-on marks and status icons.</summary>
	public class CharacterParameterHudUi : MonoBehaviour
	{
		public Text nameText;
		public Image healthGauge;
		public GameObject lockOnMark;
		public GameObject lockOnHoldMark;
		public Character character { get; private set; }
		public readonly Dictionary<IStatus, StatusViewData> statuses = new Dictionary<IStatus, StatusViewData>();

		public void SetCharacter(Character chr)
		{
			character = chr;
			nameText.text = chr.Name;
			statuses.Clear();
			UpdateGauge();
		}

		public void SetPlayer(Player player)
		{
			SetCharacter(player.ownCharacter);
			// Overrides the character name set just above, so the HUD shows the player's name.
			nameText.text = player.name;
		}

		public void SetHealthGaugeImage(Sprite sprite) { healthGauge.sprite = sprite; }

		public void ShowLockOnMark()
		{
			lockOnMark.SetActive(true);
			lockOnHoldMark.SetActive(false);
		}

		public void ShowLockOnHoldMark()
		{
			lockOnMark.SetActive(false);
			lockOnHoldMark.SetActive(true);
		}

		public void HideLockOnHoldMark() { lockOnHoldMark.SetActive(false); }

		public void AddStatus(IStatus status, StatusViewData viewData) { statuses[status] = viewData; }

		public void RemoveStatus(IStatus status) { statuses.Remove(status); }

		void Update()
		{
			if (character != null) UpdateGauge();
		}

		void UpdateGauge()
		{
			var h = character.health;
			// A character with MaxHp of zero or below shows an empty gauge instead of dividing by
			// zero.
			healthGauge.fillAmount = h.MaxHp > 0 ? h.hp / h.MaxHp : 0f;
		}
	}
}
