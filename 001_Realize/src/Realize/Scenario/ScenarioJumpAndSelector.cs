/*
 * Runs jump and choice commands as coroutines for the scenario manager. ExecuteSelector fills the
 * first buttons from the choice list and opens the selector window. Once the open animation ends
 * it sets isSelectorActive and waits until PushSelector, called by a button, clears it. It then
 * closes the window, skips the current command and releases the selector click lock. Setup must
 * run first to cache the manager, message resources and message singletons.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using Realize.Scenario.Data;
using Realize.Scenario.Resource;
using UnityEngine;

namespace Realize.Scenario {
	public class ScenarioJumpAndSelector : SingletonMonoBehaviour<ScenarioJumpAndSelector> {
		//**************************************
		// 変数宣言
		//**************************************
		private ScenarioManager					manager;
		private ScenarioResourceMessage			resource;
		private ScenarioMessage					scenarioMessage;
		
		/// <summary>
		/// Gates PushSelector: presses are ignored until the window has finished opening, and only
		/// the first press after that counts.
		/// </summary>
		private Boolean				isSelectorActive		= false;
		
		//**************************************
		// 公開関数
		//**************************************
		public IEnumerator Setup(){
			this.manager		= SingletonMonoBehaviour<ScenarioManager>.Instance;
			this.resource		= SingletonMonoBehaviour<ScenarioResourceMessage>.Instance;
			this.scenarioMessage	= SingletonMonoBehaviour<ScenarioMessage>.Instance;

			yield break;
		}

		//ジャンプアクションの疑似命令
		public IEnumerator ExecuteJump( Int32 jumpActionId, Action<Boolean> callback ){
			manager.JumpAction( jumpActionId );
			callback( true );
			yield break;
		}

		//選択肢コマンドの疑似命令
		public IEnumerator ExecuteSelector( List<ScenarioChapterData.ChapterActionParam.ActionSelector> selectorList, Action<Boolean> callback ){
			// The selector click lock is held for the whole choice and released only after a
			// button is pressed.
			manager.clickLock.selector = true;

			int len = selectorList.Count;
			// Only the first Count buttons are configured, so the button array must have at least
			// as many entries as there are choices.
			for( int i = 0; i < len; i++ ){
				string text = selectorList[i].text;
				scenarioMessage.ReplaceMessage( ref text );
				resource.selectorButtonList[i].jumpId = selectorList[i].jumpActionId;
				resource.selectorButtonList[i].SetSelectorText( text );
				resource.selectorButtonList[i].ChangeActiveFlag( true );
			}

			resource.selectorWindow.OpenWindow();

			yield return new WaitUntil(()=>!resource.selectorWindow.IsProcess());
			isSelectorActive = true;

			yield return new WaitUntil(()=>!isSelectorActive);

			resource.selectorWindow.CloseWindow();

			manager.SkipCommand();
			manager.clickLock.selector = false;

			callback( true );
		}

		//選択肢ボタンを押された
		public void PushSelector( int jumpId ){
			if( !isSelectorActive ) return;

			// A jump id of 0 or less ends the choice without jumping.
			if( jumpId > 0 ) manager.JumpAction( jumpId );

			isSelectorActive = false;

			//ボタン選択後に画像を非表示化
			int len = resource.selectorButtonList.Length;
			// Hides every button, not only the ones used, so the next choice starts from hidden
			// buttons.
			for( int i = 0; i < len; i++ ){
				resource.selectorButtonList[i].ChangeActiveFlag( false );
			}
		}
	}
}
