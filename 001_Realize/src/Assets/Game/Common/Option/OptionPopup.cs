using UnityEngine;
using UnityEngine.UI;

namespace Assets.Game.Common.Option
{
	/// <summary>The battle option popup: its toggles are kept in PlayerPrefs; closing saves and destroys it.</summary>
	public class OptionPopup : MonoBehaviour
	{
		public const string AutoLockOnKey = "option_auto_lock_on";

		public Toggle autoLockOnToggle;
		public Button closeButton;

		public void Setup()
		{
			autoLockOnToggle.isOn = PlayerPrefs.GetInt(AutoLockOnKey, 1) == 1;
			closeButton.onClick.AddListener(Close);
			gameObject.SetActive(true);
		}

		void Close()
		{
			PlayerPrefs.SetInt(AutoLockOnKey, autoLockOnToggle.isOn ? 1 : 0);
			PlayerPrefs.Save();
			Destroy(gameObject);
		}
	}
}
