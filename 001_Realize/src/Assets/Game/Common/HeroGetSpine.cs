using System.Collections;
using Realize.Net.Master;
using UnityEngine;
using UnityEngine.UI;

namespace Assets.Game.Common {
	/// <summary>
	/// The hero-get presentation: shows the hero item's name and closes itself on a tap.
	/// </summary>
	public class HeroGetSpine : MonoBehaviour {
		[SerializeField]
		private Text	nameText;
		[SerializeField]
		private Button	closeButton;

		public IEnumerator Setup( int itemId ){
			MItems item = SingletonMonoBehaviour<MasterDataCache>.Instance.Get<MItems>( itemId );
			nameText.text = ( item != null ) ? item.Name : string.Empty;
			closeButton.onClick.AddListener( () => Destroy( gameObject ) );
			gameObject.SetActive( true );
			yield return null;
		}
	}
}
