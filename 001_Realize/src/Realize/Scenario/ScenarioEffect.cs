/*
 * Runs the scenario's visual effect commands as coroutines, and each one reports completion
 * through a Boolean callback. Setup must run first: it caches the effect and actor resource
 * singletons and creates the list of played effect assets. ExecuteEffect fills that list, and the
 * stop methods search it by game-object name. ExecuteSystemEffect dispatches numeric system-effect
 * codes to a colour fade on the shared fade image, a timed wait, an externally supplied coroutine,
 * or the reward display, and it calls its callback only after the chosen routine finishes.
 * RewardWindowView instantiates a window under the system effect root and waits until that window
 * object is destroyed.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using Assets.Game.Common;
using Assets.Game.Mission;
using Realize.Api.Models.Enums;
using Realize.Effect;
using Realize.Net.Master;
using Realize.Net.Model;
using Realize.Scenario.Data;
using Realize.Scenario.Resource;
using UnityEngine;
using UnityEngine.Serialization;
using UnityEngine.UI;

namespace Realize.Scenario {
	public class ScenarioEffect : SingletonMonoBehaviour<ScenarioEffect> {
		/// <summary>
		/// ExecuteSystemEffect receives these values as Int32 codes; a code that matches no member
		/// hits no case, so nothing runs but the callback still fires.
		/// </summary>
		public enum SystemEffectType {
			FadeOut = 1,
			FadeIn = 2,
			WhiteOut = 3,
			WhiteIn = 4,
			Wait = 10,
			ItemRewardWindow = 20,
			/// <summary>
			/// While externalRoutine is null, this code finishes at once without waiting.
			/// </summary>
			InvokeExternalRoutine = 99,
		}

		public const string EFFECT_ALL_DELETE_COMMAND_NAME = "_ALL_DELETE_";

		//**************************************
		// 変数宣言
		//**************************************
		private ScenarioResourceEffect	resource;
		private ScenarioResourceActor	actors;

		// 外部ルーチンの実行処理
		public Func<IEnumerator> externalRoutine { get; set; }

		// エフェクト管理リスト
		private List<EffectAsset> playingEffectAssetList;

		//**************************************
		// 公開関数
		//**************************************
		public IEnumerator Setup(){

			// Until this runs, resource, actors and the list are null, so every other method
			// depends on Setup having completed first.
			this.resource	= SingletonMonoBehaviour<ScenarioResourceEffect>.Instance;
			this.actors		= SingletonMonoBehaviour<ScenarioResourceActor>.Instance;

			playingEffectAssetList = new List<EffectAsset>();
			yield break;
		}

		// エフェクトを再生
		public IEnumerator ExecuteEffect( ScenarioChapterData.ChapterActionParam action, Action<Boolean> callback ){
			ScenarioChapterData.EffectParam	effect		= action.effect;
			Vector3							position	= action.effectPosition;
			ScenarioActorParam				target		= actors.GetActorByName( action.effectTarget );

			// Emit may return null; then nothing is played or tracked, but the callback still
			// reports true.
			Transform ret = resource.pool.Emit(
				effect.resourceName,
				position,
				Quaternion.identity
			);

			if( ret != null ){
				EffectAsset asset	= ret.GetComponent<EffectAsset>();
				// The instance is renamed to its resource name because StopEffect and
				// ForceStopEffect find assets by matching gameObject.name.
				asset.gameObject.name = effect.resourceName;

				// When no actor matches effectTarget, the effect plays without a sender.
				if( target != null ){
					asset.sender	= target.transform;
				}

				asset.Play();

				// Entries are added here and not removed by this class, so a later stop by name
				// also reaches earlier instances of the same resource.
				playingEffectAssetList.Add( asset );
			}

			callback( true );
			yield break;
		}

		// エフェクトを停止
		public IEnumerator StopEffect( ScenarioChapterData.EffectParam effectParam, Action<Boolean> callback ){
			// Every tracked asset with a matching name is stopped, so several instances of one
			// resource stop together; with no match nothing happens.
			foreach( EffectAsset asset in playingEffectAssetList ){
				if( asset.gameObject.name == effectParam.resourceName ){
					asset.Stop();
				}
			}

			callback( true );
			yield break;
		}

		// エフェクト強制停止
		public IEnumerator ForceStopEffect( ScenarioChapterData.EffectParam effectParam, Action<Boolean> callback ){
			foreach( EffectAsset asset in playingEffectAssetList ){
				if( asset.gameObject.name == effectParam.resourceName ){
					// Unlike StopEffect, this skips the asset's own Stop and just deactivates its
					// object.
					asset.gameObject.SetActive(false);
				}
			}

			callback( true );
			yield break;
		}

		// 全てのエフェクトを停止
		public IEnumerator ExecuteEffectAssetAllStop( Action<Boolean> callback ){
			// Stops every tracked asset, including ones already stopped or deactivated by name.
			foreach( EffectAsset asset in playingEffectAssetList ){
				asset.Stop();
			}

			callback( true );
			yield break;
		}

		// システムエフェクトを再生
		public IEnumerator ExecuteSystemEffect( Int32 systemEffectType, float systemEffectValue, Action<Boolean> callback ){
			// The int is cast without a range check, so an unlisted code falls through to the
			// callback.
			switch( (SystemEffectType)systemEffectType ){
			case SystemEffectType.FadeOut:
			case SystemEffectType.FadeIn:
			case SystemEffectType.WhiteOut:
			case SystemEffectType.WhiteIn:
				yield return ExcuteFade( systemEffectType, systemEffectValue );
				break;
			case SystemEffectType.Wait:
				// Zero or negative values skip the wait entirely.
				if( systemEffectValue > 0f ){
					yield return new WaitForSeconds( systemEffectValue );	// Wait
				}
				break;
			case SystemEffectType.InvokeExternalRoutine:
				if( externalRoutine != null ){
					yield return externalRoutine();
				}
				break;
			case SystemEffectType.ItemRewardWindow:
				// The float is truncated to an item id, e.g. 1203.0 becomes 1203, and the count is
				// always 1.
				yield return RewardWindowView( (Int32)systemEffectValue, 1 );
				break;
			}

			// Because this follows the awaited routine, the caller sees completion only after the
			// fade, wait, external routine or reward window has finished.
			callback( true );
		}

		// フェードを起動
		#region フェード処理
		private IEnumerator ExcuteFade( Int32 systemEffectType, float value ){
			SystemEffectType type		= (SystemEffectType)systemEffectType;
			Color 			 fadeColor	= Color.clear;

			Single	fadeTime	= 0f;
			float	alpha		= 0f;

			// The previous opacity carries over so a colour switch does not jump: after a FadeOut
			// leaves alpha at 1, a WhiteIn starts as white at alpha 1 and fades to 0.
			Single	alphaBuf = resource.fadeImage.color.a;		// 途中で切り替えの画像の透明度を保持しておく

			// 画像に合わせたフェード時へ指定スピードを
			switch( type ){
			case SystemEffectType.FadeOut:
			case SystemEffectType.FadeIn:
			case SystemEffectType.WhiteOut:
			case SystemEffectType.WhiteIn:
				fadeTime = value;
				break;
			}

			// 画像に合わせたフェード後の透明度を
			if( type == SystemEffectType.FadeOut || type == SystemEffectType.WhiteOut ){
				// FadeIn and WhiteIn keep the target at 0, fading to transparent.
				alpha = 1f;
			}

			// 画像の切り替え
			switch( type ){
			case SystemEffectType.FadeOut:
			case SystemEffectType.FadeIn:
				fadeColor = resource.fadeColor;
				break;
			case SystemEffectType.WhiteOut:
			case SystemEffectType.WhiteIn:
				fadeColor = resource.whiteFadeColor;
				break;
			}

			// フェードの後は切り替え前の透明度を使うため、透明度は持ち越し
			fadeColor.a = alphaBuf;
			resource.fadeImage.color = fadeColor;

			// 1フレ待たないと変な感じになるので待ち
			yield return null;

			// The fade duration is the command value itself, in seconds.
			yield return FadeAlphaImage( resource.fadeImage, fadeTime, alpha );
		}

		// フェード処理
		private IEnumerator FadeAlphaImage( Image targetImage, float targetTime, float targetAlpha ){
			// Eases alpha from its current value to targetAlpha using sin(ratio·π/2), which moves
			// fast at first and slows at the end; e.g. base 0, target 1, at 0.5 s of 1 s gives
			// sin(π/4) ≈ 0.707.
			Color cl = targetImage.color;

			// A zero or negative time skips the loop, and the alpha snaps straight to the target.
			if( targetTime > 0f ){
				Single time			= 0f;
				Single baseAlpha	= cl.a;
				Single addAlpha		= ( targetAlpha - cl.a );

				while( targetTime > time ){
					float timeRatio	 = ( time / targetTime );
					float curveValue = Mathf.Sin( ( timeRatio * Mathf.PI ) / 2f );

					cl.a = baseAlpha + ( addAlpha * curveValue );

					targetImage.color = cl;
					yield return null;

					// Time advances after the yield, so the first frame draws the base alpha
					// unchanged.
					time += Time.deltaTime;
				}
			}

			// The loop exits before the ratio reaches 1, so the exact target is set here.
			cl.a = targetAlpha;
			targetImage.color = cl;
		}
		#endregion

		// 初回クリア報酬の演出を表示
		public IEnumerator RewardWindowView( int itemId, int itemCount, WindowController skipWindow = null ) {
			var itemData = SingletonMonoBehaviour<MasterDataCache>.Instance.Get<MItems>( itemId );
			// With no master record for the id, nothing is shown and the routine ends at once.
			if( itemData != null ) {
				// A hero item shows the hero-get animation. All other types show the reward
				// window.
				if( itemData.ItemType == (int)ItemType.Hero ) {
					HeroGetSpine heroGetSpineprefab = SingletonMonoBehaviour<ScenarioResourceCommon>.Instance.heroGetSpine;
					// A missing prefab ends the routine without showing anything;
					// ExecuteSystemEffect still calls its callback afterwards.
					if( heroGetSpineprefab == null ) {
						yield break;
					}
					HeroGetSpine rewardWindow = GameObject.Instantiate( heroGetSpineprefab );
					rewardWindow.transform.SetParent( resource.systemEffectRoot );
					rewardWindow.transform.localPosition = heroGetSpineprefab.transform.localPosition;
					rewardWindow.transform.localScale = new Vector3( 1f, 1f, 1f );
					rewardWindow.GetComponent<RectTransform>().sizeDelta = Vector2.zero;

					yield return rewardWindow.Setup( itemData.Id );
					// Resumes only once the instantiated object is destroyed, because Unity
					// compares destroyed objects equal to null, so the window's own closing ends
					// the wait.
					yield return new WaitUntil( () => rewardWindow==null);
				} else {
					RewardWindow rewardWindowPrefab = SingletonMonoBehaviour<ScenarioResourceCommon>.Instance.rewardItemWindow;
					if( rewardWindowPrefab == null ) {
						yield break;
					}
					RewardWindow rewardWindow = GameObject.Instantiate( rewardWindowPrefab );
					rewardWindow.transform.SetParent( resource.systemEffectRoot );
					rewardWindow.transform.localPosition = rewardWindowPrefab.transform.localPosition;
					rewardWindow.transform.localScale = new Vector3( 1f, 1f, 1f );
					rewardWindow.GetComponent<RectTransform>().sizeDelta = Vector2.zero;

					yield return rewardWindow.SetupItem( itemId, itemCount );
					rewardWindow.SetTitleText( "初回クリア報酬" );
					string description = string.Empty;
					// Item type 6 gets a different description from the other non-hero types.
					if( itemData.ItemType == 6 ) {
						description = "初回クリア報酬として\nプレゼントボックスに送られました。";
					} else {
						description = "初回クリア報酬を獲得しました。";
					}
					rewardWindow.SetDescriptionText( description );
					// When an active skip window is passed, the reward window opens only from that
					// window's close callback, after it has finished closing; otherwise it opens
					// at once.
					if( skipWindow != null && skipWindow.gameObject.activeSelf ) {
						skipWindow.EndCloseWindowCallBack = () => {
							rewardWindow.Open();
						};
						skipWindow.StartCloseWindow();
					} else {
						rewardWindow.Open();
					}
					yield return new WaitUntil( () => rewardWindow == null );
				}
			}
		}
	}
}
