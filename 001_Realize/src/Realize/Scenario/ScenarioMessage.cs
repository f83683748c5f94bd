/*
 * Shows scenario message balloons one at a time and keeps every shown balloon in messageSetList as
 * a scrolling backlog. ExecuteDispMessage fetches a balloon by id and slides the existing balloons
 * into stacked slots. It then resizes the scroll field, fades the new balloon in and types its
 * text character by character, treating rich-text tags as single steps. SkipAction sets waitSkip:
 * during typing it shows the full text at once, and after typing it releases the wait at the next
 * icon. ReplaceMessage substitutes player-name placeholders and is also used for choice texts.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using Assets.API.User;
using Realize.Scenario.Common;
using Realize.Scenario.Resource;
using UnityEngine;
using UnityEngine.Serialization;
using UnityEngine.UI;

namespace Realize.Scenario {
	public class ScenarioMessage : SingletonMonoBehaviour<ScenarioMessage> {
		private readonly List<ScenarioMessageSet>	messageSetList		= new List<ScenarioMessageSet>();
		private ScenarioMessageSet					currentMessageSet	= null;

		private Boolean	waitSkip;

		private ScenarioSettings.MessageSettings settings = null;

		//**************************************
		// 変数宣言
		//**************************************
		private ScenarioResourcesManager	resources		= null;
		private ScenarioMessageScroll		scroll			= null;

		//**************************************
		// 公開関数
		//**************************************
		public IEnumerator Setup(){
			settings	= SingletonMonoBehaviour<ScenarioSettings>.Instance.message;
			resources	= SingletonMonoBehaviour<ScenarioResourcesManager>.Instance;
			scroll		= SingletonMonoBehaviour<ScenarioMessageScroll>.Instance;

			yield return scroll.Setup();
		}

		// メッセージを表示
		public IEnumerator ExecuteDispMessage( Int32 messageId, Action<Boolean> callback ){
			// 表示するメッセージの取得
			currentMessageSet = resources.message.GetMessageSet( messageId );

			// Sets are added and not removed here, so the backlog and the per-frame move loop grow
			// with each message.
			messageSetList.Add( currentMessageSet );

			int messageSetCount = messageSetList.Count;

			// メッセージを組み立てる
			Text message = currentMessageSet.GetMessageText();

			// メッセージをクリア
			message.text = string.Empty;

			// 最終select位置を初期化
			currentMessageSet.rectT.anchoredPosition = settings.balloonAddPosition;

			// メッセージの表示・非表示に合わせてバックログ(非アクティブ)の背景を暗色にする
			SetBackLogColor( false );

			// 初期位置
			int 	messageLen		= messageSetList.Count;
			// Start positions are captured before easing so SetWindowPosition can interpolate from
			// them each frame.
			Vector2[] defPositionList = new Vector2[messageLen];
			for( int i = 0; i < messageSetCount; i++ ){
				defPositionList[i] = messageSetList[i].rectT.anchoredPosition;
			}

			// 個別ウィンドウの移動
			for( float j = Time.deltaTime; j <= settings.balloonMoveSeconds; j += Time.deltaTime ){
				float progress = ( j / settings.balloonMoveSeconds );
				// Cosine ease-in-out: progress 0.25 gives (1−cos(π/4))/2 ≈ 0.146, and progress 0.5
				// gives 0.5.
				float tcurve  = ( progress > 0f ) ? ( 1f - Mathf.Cos( progress * Mathf.PI ) ) / 2f : 0f;

				SetWindowPosition( tcurve, defPositionList );

				yield return new WaitForEndOfFrame();
			}

			// 個別ウィンドウの移動
			SetWindowPosition( 1f, defPositionList );

			// 移動後にスクロールの大きさを修正しておく
			scroll.FixRectField( settings.balloonMargin.y * messageSetCount );

			// フェードインのために初期化
			currentMessageSet.SetBalloonAlpha( 0f );

			// アクティブ化
			currentMessageSet.gameObject.SetActive( true );

			// 吹き出しをフェードイン
			for( float k = Time.deltaTime; k <= settings.balloonFadeinSeconds; k += Time.deltaTime ){
				currentMessageSet.SetSinCurveAlpha( k, settings.balloonFadeinSeconds );

				yield return new WaitForEndOfFrame();
			}

			// 最後には透明度を上げきっておく
			currentMessageSet.SetSinCurveAlpha( 1f, 1f );

			string mes = currentMessageSet.messageString;
			ReplaceMessage( ref mes );

			// 文字送り
			waitSkip = false;

			// Holds the closing tag of the currently open rich-text tag, so each partial text
			// stays well-formed: "<b>Hi</b>" is shown as "<b></b>", then "<b>H</b>", then
			// "<b>Hi</b>".
			string tagEndStr = string.Empty;

			for (int i = 0; i < mes.Length; i++) {
				// A SkipAction during typing breaks out here, and the full text is assigned after
				// the loop.
				if( waitSkip ) break;

				string next = mes.Substring( i, 1 );

				if( next == "<" ){
					next = mes.Substring(i + 1, 1);
					string bufStr = mes.Substring(i);
					int findNum = bufStr.IndexOf(">");

					// On a closing tag, the index moves onto its ">" and the step shows nothing new, so
					// the loop's i++ lands on the character after the tag (which may open another tag).
					if( next == "/" ){
						tagEndStr = string.Empty;
						i += findNum;
						continue;
					} else {
						// With no ">" after the "<", nothing is skipped and the "<" is typed as
						// plain text.
						if( findNum >= 0 ){
							int baseIndex = i + findNum;
							bufStr = mes.Substring(baseIndex + 1);
							findNum = bufStr.IndexOf(">");

							if( findNum >= 0 ){
								int startHead = bufStr.IndexOf("<");
								// Takes the first tag after the opening tag as the text to append,
								// which is expected to be the matching closing tag.
								tagEndStr = bufStr.Substring(startHead, findNum - startHead + 1 );
								i = baseIndex + 1;
							}
						}
					}
				}

				message.text = mes.Substring(0, i) + tagEndStr;

				// Each step waits textCaptionWaitSeconds, so typing time grows with the number of
				// visible characters.
				yield return new WaitForSeconds( settings.textCaptionWaitSeconds );
			}

			message.text = mes;

			// Reset so that a skip which ended the typing does not also pass the next-icon wait; a
			// second SkipAction is needed.
			waitSkip = false;

			// ネクストアイコン表示
			currentMessageSet.SetNextIcon( true );

			yield return new WaitUntil(()=>waitSkip);

			// ネクストアイコン非表示
			currentMessageSet.SetNextIcon( false );

			callback( true );
		}

		// バックログ表示中か否か
		public void SetBackLogColor( Boolean isLogReading ){
			foreach( var value in messageSetList ){
				// While the log is being read, every balloon gets the current colour and next
				// icons are hidden; otherwise only currentMessageSet is bright.
				Boolean isCurrentColor = isLogReading || value == currentMessageSet;

				value.SetIsCurrentColor( isCurrentColor );
				value.SwitchVisibleNextIcon( !isLogReading );
			}
		}

		// 各メッセージウィンドウの座標を変更
		private void SetWindowPosition( float tcurve, Vector2[] defPositionList ){
			int len = messageSetList.Count;

			for( int i = 0; i < len; i++ ){
				// ウィンドウ表示位置を合わせます
				Vector2 nowPosition	= settings.balloonAddPosition + ( settings.balloonMargin * ( len - i - 1 ) );
				Vector2 sub			= ( nowPosition - defPositionList[i] );
				// tcurve 0 keeps the start position and 1 reaches the slot.
				sub	*= tcurve;

				sub += defPositionList[i];

				// 吹き出し再設定
				messageSetList[i].rectT.anchoredPosition = sub;
			}
		}

		// 次のナンバーを取得 ( buffer圧迫対策 )
		private int NextNum( int num, int limit ){
			// Wrap-around index step: NextNum(4, 5) returns 0 and BeforeNum(0, 5) returns 4.
			num++;
			if( num < limit ) return ( num );

			return ( 0 );
		}

		private int BeforeNum( int num, int limit ){
			num--;

			if( num >= 0 ) return ( num );

			return ( limit - 1 );
		}

		// メッセージから"＜"　～　"＞"までを引数から文言を入れて置換する
		public void ReplaceMessage( ref string mes ){
			var userData = SingletonMonoBehaviour<ApiUser>.Instance.GetTUser();

			if( userData != null ){
				// Both full-width placeholders become the user's name wrapped in the configured
				// head and foot tags; without user data, a fixed default name is used.
				mes = mes.Replace( "＜プレイヤー＞", settings.playerNameHeadTag + userData.Name + settings.playerNameFootTag );
				mes = mes.Replace( "＜プレイヤー名＞", settings.playerNameHeadTag + userData.Name + settings.playerNameFootTag );
			}
			else {
				mes = mes.Replace( "＜プレイヤー＞", settings.playerNameHeadTag + "プレイヤー" + settings.playerNameFootTag );
				mes = mes.Replace( "＜プレイヤー名＞", settings.playerNameHeadTag + "プレイヤー" + settings.playerNameFootTag );
			}
		}

		// スキップ
		public void SkipAction(){
			// waitSkip is reset at the start of typing, so a call before the typing begins has no
			// effect.
			waitSkip = true;
		}
	}
}
