/*
 * Builds message balloons for the current chapter from balloonPrefab under balloonRoot, and holds
 * the choice window and its buttons; Setup must give it the chapter before any GetMessageSet call.
 */
using Realize.Scenario.Data;
using UnityEngine;

namespace Realize.Scenario.Resource {
	/// <summary>
	/// Makes the message balloons of the chapter, and holds the choice window and its buttons.
	/// </summary>
	public class ScenarioResourceMessage : SingletonMonoBehaviour<ScenarioResourceMessage> {
		public ScenarioMessageSet		balloonPrefab;
		public RectTransform			balloonRoot;
		public ScenarioSelectorWindow	selectorWindow;
		public ScenarioSelectorButton[]	selectorButtonList	= new ScenarioSelectorButton[0];

		private ScenarioChapterData		chapter;

		public void Setup( ScenarioChapterData chapter ){
			this.chapter = chapter;
		}

		// メッセージIDの吹き出しを非表示で作る (無いIDはnull)
		public ScenarioMessageSet GetMessageSet( int messageId ){
			var param = chapter.messageList.Find( m => m.messageId == messageId );
			if( param == null ){
				Debug.LogError( "scenario message not found: " + messageId );
				return null;
			}

			// Each call makes a new balloon, even for a messageId already shown; it starts hidden
			// so the caller decides when it appears.
			ScenarioMessageSet set = Instantiate( balloonPrefab, balloonRoot );
			set.gameObject.SetActive( false );
			set.messageId		= messageId;
			set.messageString	= param.message;
			set.GetSpeakerText().text = param.speaker;
			return set;
		}
	}
}
