/*
 * Holds the scene's effect resources: the fade image and its colors, the parent for system effect
 * windows, and an EffectPool made in Awake into which each chapter's effects are preloaded.
 */
using System.Collections;
using System.Collections.Generic;
using Realize.Effect;
using Realize.Scenario.Data;
using UnityEngine;
using UnityEngine.UI;

namespace Realize.Scenario.Resource {
	/// <summary>
	/// The effect pool, the fade image and its colors, and the parent of system effect windows.
	/// </summary>
	public class ScenarioResourceEffect : SingletonMonoBehaviour<ScenarioResourceEffect> {
		public Color		fadeColor		= Color.black;
		public Color		whiteFadeColor	= Color.white;
		public Image		fadeImage;
		public Transform	systemEffectRoot;
		// 1エフェクトあたりのプール数
		public int			effectPoolCount	= 3;

		public EffectPool	pool { get; private set; }

		protected override void Awake(){
			base.Awake();
			pool = EffectPool.Create( "ScenarioEffectPool" );
			pool.transform.SetParent( transform );
		}

		// 章で使うエフェクトを読み込む
		public IEnumerator Load( ScenarioChapterData chapter ){
			// Each resource name is loaded once: for Effect actions naming A, B, A, Add fails the
			// second time, so the pool gets two Load calls of effectPoolCount instances each.
			var names = new HashSet<string>();
			foreach( var action in chapter.actionList ){
				if( action.actionType == ScenarioChapterData.ActionType.Effect && names.Add( action.effect.resourceName ) ){
					pool.Load( action.effect.resourceName, effectPoolCount );
				}
			}
			// The coroutine ends only once the pool reports ready.
			yield return new WaitUntil( () => pool.isReady );
		}
	}
}
