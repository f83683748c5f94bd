/*
 * Tracks dragging of the message backlog through a small state machine. While the state is not
 * Free, it marks the backlog as being read and holds the manager's rollBack click lock.
 * ScrollOnValueChanged enters OnScroll while mouse button 0 is held, and Update moves to
 * WaitScroll when the button is released. From WaitScroll it goes to EndScroll on a release or
 * once the field settles near y 0, then back to Free on a frame without a press, clearing the
 * lock.
 */
using System;
using System.Collections;
using UnityEngine;
using UnityEngine.Serialization;
using UnityEngine.UI;

namespace Realize.Scenario {
	public class ScenarioMessageScroll : SingletonMonoBehaviour<ScenarioMessageScroll> {
		public enum ScrollState {
			Free,
			OnScroll,
			WaitScroll,
			EndScroll,
		}

		public ScrollState	scrollState { get; private set; }

		[SerializeField]
		private RectTransform	scrollFieldRect;
		[SerializeField]
		private ScrollRect		scroll;

		private ScenarioManager	manager;
		private Boolean			isScroll		= false;

		public IEnumerator Setup(){
			this.manager	= SingletonMonoBehaviour<ScenarioManager>.Instance;
			
			this.scrollState = ScrollState.Free;

			yield break;
		}
		//**************************************
		// 公開関数
		//**************************************
		public void FixRectField( float sizeY ){
			// Negative sizes are flipped, e.g. −120 becomes 120.
			if( sizeY < 0f ) sizeY *= -1f;

			Vector3 rect	= scrollFieldRect.sizeDelta;

			rect.y	= sizeY;
			scrollFieldRect.sizeDelta = rect;
		}

		public void ScrollOnValueChanged( Vector2 scrollPosition ){
			// Events that arrive before Setup assigns the manager are ignored.
			if( manager == null ) return;

			// Only changes made while button 0 is held start OnScroll; inertia after release alone
			// does not.
			if( Input.GetMouseButton(0) ){
				scrollState = ScrollState.OnScroll;

				manager.clickLock.rollBack = true;
			}
		}

		//**************************************
		// Update
		//**************************************
		private void Update(){
			// バックログ表示中とみなすか否か
			if( isScroll && scrollState == ScrollState.Free ){
				isScroll = false;
				SingletonMonoBehaviour<ScenarioMessage>.Instance.SetBackLogColor( isScroll );
			}else if( !isScroll && scrollState != ScrollState.Free ){
				isScroll = true;
				SingletonMonoBehaviour<ScenarioMessage>.Instance.SetBackLogColor( isScroll );
			}

			// スクロール状態の遷移
			switch( scrollState ){
			case ScrollState.Free:
				break;
			case ScrollState.OnScroll:
				if( Input.GetMouseButtonUp(0) ){
					scrollState = ScrollState.WaitScroll;
				}
				break;
			case ScrollState.WaitScroll:
				if( Input.GetMouseButtonDown(0) ){
					// A new press while the field glides stops its inertia.
					scroll.velocity = Vector2.zero;
				}

				Vector2 position = scrollFieldRect.anchoredPosition;

				// Ends on a release or within ±0.05 of rest, snapping the position exactly to 0.
				if( Input.GetMouseButtonUp(0) || ( position.y <= 0.05f && position.y > -0.05f ) ){
					scroll.velocity = Vector2.zero;
					position.y = 0f;

					scrollFieldRect.anchoredPosition = position;

					scrollState = ScrollState.EndScroll;
				}
				break;
			case ScrollState.EndScroll:
				// A press on this frame keeps EndScroll, so the lock stays held through that
				// click.
				if( Input.GetMouseButtonDown(0) ){
					return;
				}

				manager.clickLock.rollBack = false;

				scrollState		= ScrollState.Free;
				break;
			default:
				break;
			}
		}
	}
}
