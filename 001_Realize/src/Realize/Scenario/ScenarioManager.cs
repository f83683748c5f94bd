/*
 * Plays a chapter: it loads the chapter's resources, sets up the message, effect and
 * jump-and-selector handlers in that order, then runs each action as a coroutine to its end before
 * starting the next. Jumps change nextIndex while an action runs, and screen clicks become message
 * skips unless a click lock is set.
 */
using System;
using System.Collections;
using Realize.Scenario.Data;
using Realize.Scenario.Resource;
using UnityEngine;

namespace Realize.Scenario {
	/// <summary>
	/// Runs the actions of a chapter in order, follows jumps, and turns screen clicks into skips
	/// unless a click lock is on.
	/// </summary>
	public class ScenarioManager : SingletonMonoBehaviour<ScenarioManager> {
		public class ClickLock {
			// 選択肢表示中
			public Boolean	selector;
			// バックログ閲覧中
			public Boolean	rollBack;
		}

		public ClickLock	clickLock	= new ClickLock();

		public Boolean	isPlaying	{ get; private set; }
		public int		actionIndex	{ get; private set; }

		private ScenarioChapterData	chapter;
		private int					nextIndex;

		public IEnumerator Play( ScenarioChapterData chapter ){
			this.chapter = chapter;
			isPlaying = true;

			yield return SingletonMonoBehaviour<ScenarioResourcesManager>.Instance.Load( chapter );
			yield return SingletonMonoBehaviour<ScenarioMessage>.Instance.Setup();
			yield return SingletonMonoBehaviour<ScenarioEffect>.Instance.Setup();
			yield return SingletonMonoBehaviour<ScenarioJumpAndSelector>.Instance.Setup();

			// nextIndex is reset to the following index before each action, so a JumpAction call
			// during that action replaces it; with action ids 10, 20, 30, a jump to 30 from index
			// 0 sets nextIndex to 2 and skips 20. The loop ends once nextIndex reaches the count.
			for( actionIndex = 0; actionIndex < chapter.actionList.Count; actionIndex = nextIndex ){
				nextIndex = actionIndex + 1;
				yield return ExecuteAction( chapter.actionList[actionIndex] );
			}
			isPlaying = false;
		}

		private IEnumerator ExecuteAction( ScenarioChapterData.ChapterActionParam action ){
			// The result passed to done is ignored; flow depends only on each returned enumerator
			// ending and on nextIndex.
			Action<Boolean> done	= result => {};
			var effect				= SingletonMonoBehaviour<ScenarioEffect>.Instance;
			var selector			= SingletonMonoBehaviour<ScenarioJumpAndSelector>.Instance;

			switch( action.actionType ){
			case ScenarioChapterData.ActionType.Message:
				return SingletonMonoBehaviour<ScenarioMessage>.Instance.ExecuteDispMessage( action.messageId, done );
			case ScenarioChapterData.ActionType.Effect:
				return effect.ExecuteEffect( action, done );
			case ScenarioChapterData.ActionType.EffectStop:
			case ScenarioChapterData.ActionType.EffectForceStop:
				// The all-delete name is checked first, so it goes to ExecuteEffectAssetAllStop
				// for both stop types.
				if( action.effect.resourceName == ScenarioEffect.EFFECT_ALL_DELETE_COMMAND_NAME ){
					return effect.ExecuteEffectAssetAllStop( done );
				}
				if( action.actionType == ScenarioChapterData.ActionType.EffectStop ){
					return effect.StopEffect( action.effect, done );
				}
				return effect.ForceStopEffect( action.effect, done );
			case ScenarioChapterData.ActionType.SystemEffect:
				return effect.ExecuteSystemEffect( action.systemEffectType, action.systemEffectValue, done );
			case ScenarioChapterData.ActionType.Jump:
				return selector.ExecuteJump( action.jumpActionId, done );
			// Selector, and any ActionType value not listed above, ends up here.
			default:
				return selector.ExecuteSelector( action.selectorList, done );
			}
		}

		// 次に実行するアクションをIDで指定 (無いIDは無視)
		public void JumpAction( int actionId ){
			int index = chapter.actionList.FindIndex( a => a.actionId == actionId );
			// An unknown id leaves nextIndex as it was, so play goes on with the following action.
			if( index < 0 ){
				Debug.LogError( "scenario action not found: " + actionId );
				return;
			}
			nextIndex = index;
		}

		// 表示中のメッセージを送る
		public void SkipCommand(){
			SingletonMonoBehaviour<ScenarioMessage>.Instance.SkipAction();
		}

		// 画面クリック
		public void OnClickScreen(){
			if( clickLock.selector || clickLock.rollBack ) return;

			SkipCommand();
		}
	}
}
