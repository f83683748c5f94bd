/*
 * Builds the pause panel's text from the quest's conditions, one line each with a state mark, then
 * shows the panel; PauseClose only hides it.
 */
using System.Text;
using UnityEngine;
using UnityEngine.UI;

namespace Realize.Battle.Controller
{
	/// <summary>The quest's condition list, shown while the pause menu is open.</summary>
	public class QuestConditionHUD : MonoBehaviour
	{
		public GameObject panel;
		public Text conditionText;

		public void PauseOpen()
		{
			var sb = new StringBuilder();
			if (QuestTerms.ExistsInstance() && QuestTerms.Instance.conditions != null)
			{
				foreach (var c in QuestTerms.Instance.conditions)
				{
					// Fail is checked first, so a condition that is both failed and achieved shows
					// ×, and one that is neither shows -.
					var state = c.IsFail() ? "×" : c.IsAchieve() ? "○" : "-";
					sb.Append(state).Append(c.isBonusCondition ? " [Bonus] " : " ").Append(c.description).Append('\n');
				}
			}
			conditionText.text = sb.ToString();
			panel.SetActive(true);
		}

		public void PauseClose() { panel.SetActive(false); }
	}
}
