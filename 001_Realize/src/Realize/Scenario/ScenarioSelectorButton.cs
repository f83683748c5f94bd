/*
 * A choice button: the selector sets its jumpId and text and shows or hides it, and PushButton
 * forwards jumpId to ScenarioJumpAndSelector.PushSelector, which ignores presses outside an active
 * choice.
 */
using System;
using UnityEngine;
using UnityEngine.UI;

namespace Realize.Scenario {
	public class ScenarioSelectorButton : MonoBehaviour {
		//**************************************
		// 変数宣言
		//**************************************
		public int			jumpId;
		[SerializeField]
		private Text		selectorText;

		//**************************************
		// 公開関数
		//**************************************
		//選択肢テキストのセット
		public void SetSelectorText( string str ){
			selectorText.text = str;
		}

		//非表示化にして選択不可へ
		public void ChangeActiveFlag( Boolean isEnalbled ){
			this.gameObject.SetActive( isEnalbled );
		}

		//ボタンを押したということで処理を起動
		public void PushButton(){
			SingletonMonoBehaviour<ScenarioJumpAndSelector>.Instance.PushSelector( jumpId );
		}
	}
}
