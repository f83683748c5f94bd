using System;
using System.Collections;
using UnityEngine;

namespace Realize.Scenario {
	/// <summary>
	/// The window of the choice buttons. It fades in on open and fades out and hides on close.
	/// </summary>
	public class ScenarioSelectorWindow : MonoBehaviour {
		[SerializeField]
		private CanvasGroup	canvasGroup;
		public float		fadeSeconds	= 0.2f;

		private Boolean		isProcess	= false;

		// 開閉の演出中か否か
		public Boolean IsProcess(){
			return isProcess;
		}

		public void OpenWindow(){
			gameObject.SetActive( true );
			canvasGroup.alpha = 0f;
			StartCoroutine( Fade( 1f ) );
		}

		public void CloseWindow(){
			StartCoroutine( Fade( 0f ) );
		}

		private IEnumerator Fade( float to ){
			isProcess = true;
			float from = canvasGroup.alpha;
			for( float t = 0f; t < fadeSeconds; t += Time.deltaTime ){
				canvasGroup.alpha = Mathf.Lerp( from, to, t / fadeSeconds );
				yield return null;
			}
			canvasGroup.alpha = to;
			isProcess = false;
			if( to <= 0f ) gameObject.SetActive( false );
		}
	}
}
