/*
 * Shows a one-item reward popup: SetupItem hides it and fills the icon, count and close action,
 * the two setters fill title and description, and Open shows it.
 */
using System.Collections;
using Realize.Net.Master;
using UnityEngine;
using UnityEngine.UI;

namespace Assets.Game.Mission {
	/// <summary>
	/// A reward window: title, item icon and count and description. Hidden until Open; the close
	/// button destroys it.
	/// </summary>
	public class RewardWindow : MonoBehaviour {
		[SerializeField]
		private Text	titleText;
		[SerializeField]
		private Image	itemIcon;
		[SerializeField]
		private Text	itemCountText;
		[SerializeField]
		private Text	descriptionText;
		[SerializeField]
		private Button	closeButton;

		public IEnumerator SetupItem( int itemId, int itemCount ){
			gameObject.SetActive( false );
			// An id missing from the master cache leaves the prefab's icon as it is, but the count
			// is still shown.
			MItems item = SingletonMonoBehaviour<MasterDataCache>.Instance.Get<MItems>( itemId );
			if( item != null ) itemIcon.sprite = Resources.Load<Sprite>( item.IconName );
			itemCountText.text = "×" + itemCount;
			// Closing destroys the whole window, so it cannot be opened again.
			closeButton.onClick.AddListener( () => Destroy( gameObject ) );
			yield break;
		}

		public void SetTitleText( string text ){
			titleText.text = text;
		}

		public void SetDescriptionText( string text ){
			descriptionText.text = text;
		}

		public void Open(){
			gameObject.SetActive( true );
		}
	}
}
