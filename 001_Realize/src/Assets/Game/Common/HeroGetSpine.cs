using System.Collections;
using Realize.Net.Master;
using UnityEngine;
using UnityEngine.UI;

namespace Assets.Game.Common {
	/// <summary>
	/// The hero-get presentation: shows the hero item's icon and closes itself on a tap.
	/// </summary>
	public class HeroGetSpine : MonoBehaviour {
		[SerializeField]
		private Image	iconImage;
		[SerializeField]
		private Button	closeButton;

		public IEnumerator Setup( int itemId ){
			MItems item = SingletonMonoBehaviour<MasterDataCache>.Instance.Get<MItems>( itemId );
			if( item != null ) iconImage.sprite = Resources.Load<Sprite>( item.IconName );
			closeButton.onClick.AddListener( () => Destroy( gameObject ) );
			gameObject.SetActive( true );
			yield return null;
		}
	}
}
