using UnityEngine;

namespace Assets.UI.Dialog
{
	/// <summary>
	/// Popup shown while an asset bundle download is being retried; hidden until Show.
	/// </summary>
	public class AssetReloadingPopup : SingletonMonoBehaviour<AssetReloadingPopup>
	{
		[SerializeField] GameObject window;
		[SerializeField] GameObject closeButton;

		protected override void Awake()
		{
			base.Awake();
			window.SetActive(false);
		}

		/// <summary>closable shows the close button; a retry shows the popup without it, as the retry goes on by itself.</summary>
		public void Show(bool closable)
		{
			closeButton.SetActive(closable);
			window.SetActive(true);
		}

		public void Hide()
		{
			window.SetActive(false);
		}
	}
}
