/*
 * Handles a click on a skill button bound by Setup. The click must come while the game is playing
 * and the player has control. The character's active skills then decide whether the slot can be
 * used: if so, the skill is played on the lock-on target, and if not, a cannot-use message goes to
 * the message event.
 */
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;

namespace Realize.Battle.Controller
{
	/// <summary>A skill button: while the player has control, a click plays the skill on the own lock-on target, or tells why it cannot.</summary>
	public class SkillButtonUi : MonoBehaviour, IPointerClickHandler
	{
		public Text nameText;
		public short characterId { get; private set; }
		public SkillHudControl.Slot slot { get; private set; }
		BattleUI.MessageWindowEvent messageEvent;

		public void Setup(short setCharacterId, SkillHudControl.Slot setSlot, BattleUI.MessageWindowEvent setMessageEvent)
		{
			characterId = setCharacterId;
			slot = setSlot;
			messageEvent = setMessageEvent;
			nameText.text = slot.name;
		}

		public void OnPointerClick(PointerEventData eventData)
		{
			if (slot == null || !LocalBattle.IsGamePlaying()) return;
			// Control is only required when an OwnCharacterControl exists; without one, the click
			// goes on.
			if (OwnCharacterControl.ExistsInstance() && !OwnCharacterControl.Instance.enableControl) return;
			var battle = LocalBattle.Instance;
			var chr = battle.model.GetCharacter(characterId);
			if (chr == null) return;
			if (!chr.activeSkill.CanSkillInvoke(battle.model, slot.skillIndex))
			{
				if (messageEvent != null) messageEvent.Invoke(slot.name + " は今は使えません");
				return;
			}
			// With no OwnCharacterControl, the skill is played with a null target.
			var target = OwnCharacterControl.ExistsInstance() ? OwnCharacterControl.Instance.lockOnTarget : null;
			battle.ActiveSkillPlay(chr, target, chr.position, slot.skillIndex);
		}
	}
}
