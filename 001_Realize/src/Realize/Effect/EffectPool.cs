/*
 * Loads effect prefabs from Resources into per-name lists of inactive copies parented to the pool,
 * then hands out a free copy on Emit by activating it. Load raises loadingCount before its
 * coroutine starts, and the coroutine lowers it when it ends, so isReady is false while any load
 * is running. A copy counts as free exactly when its GameObject is inactive.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

namespace Realize.Effect {
	/// <summary>
	/// Keeps a fixed number of inactive copies of each loaded effect and hands them out on Emit.
	/// An effect returns to the pool when it goes inactive.
	/// </summary>
	public class EffectPool : MonoBehaviour {
		/// <summary>
		/// Keyed by the name given to Load; each list holds every copy made for that name, whether
		/// active or not.
		/// </summary>
		private readonly Dictionary<string, List<Transform>> effects = new Dictionary<string, List<Transform>>();
		private int loadingCount;

		// 全てのLoadが終わったか
		public bool isReady { get { return loadingCount == 0; } }

		public static EffectPool Create( string name ){
			return new GameObject( name ).AddComponent<EffectPool>();
		}

		// count個を非表示で作る。続けて呼ぶと並行して読み込む
		public Coroutine Load( string effectName, int count ){
			// Counting here rather than in the coroutine makes isReady false on the same frame
			// Load is called.
			loadingCount++;
			return StartCoroutine( LoadRoutine( effectName, count ) );
		}

		private IEnumerator LoadRoutine( string effectName, int count ){
			yield return null;
			GameObject prefab = Resources.Load<GameObject>( effectName );
			if( prefab == null ){
				// A missing prefab only logs, and the count still drops below, so isReady can
				// still become true.
				Debug.LogError( "effect not found: " + effectName );
			} else {
				List<Transform> list;
				// Loading a name again appends to its list: Load("x", 3) and then Load("x", 2)
				// leaves five copies.
				if( !effects.TryGetValue( effectName, out list ) ){
					effects[effectName] = list = new List<Transform>();
				}
				for( int i = 0; i < count; i++ ){
					GameObject obj = Instantiate( prefab, transform );
					obj.name = effectName;
					obj.SetActive( false );
					// Every copy gets an EffectAsset, whose Stop later deactivates it and so
					// returns it here.
					if( obj.GetComponent<EffectAsset>() == null ) obj.AddComponent<EffectAsset>();
					list.Add( obj.transform );
				}
			}
			loadingCount--;
		}

		// プールの位置に出す
		public Transform Emit( string effectName ){
			Transform t = Take( effectName );
			if( t != null ){
				// The copies are children of the pool, so local zero puts the copy at the pool
				// object's own position.
				t.localPosition = Vector3.zero;
				t.localRotation = Quaternion.identity;
			}
			return t;
		}

		public Transform Emit( string effectName, Vector3 position, Quaternion rotation ){
			Transform t = Take( effectName );
			if( t != null ){
				t.position = position;
				t.rotation = rotation;
			}
			return t;
		}

		// 空きが無い(弾切れ)・未読み込みならnull
		private Transform Take( string effectName ){
			List<Transform> list;
			if( !effects.TryGetValue( effectName, out list ) ) return null;

			// Drops copies destroyed elsewhere, so that Find never reads gameObject from a
			// destroyed object.
			list.RemoveAll( t => t == null );
			// Takes the first inactive copy. This is null when every copy is active and the pool
			// is used up.
			Transform free = list.Find( t => !t.gameObject.activeSelf );
			if( free != null ) free.gameObject.SetActive( true );
			return free;
		}

		public void DestroyEffectsInPool( string effectName ){
			List<Transform> list;
			if( !effects.TryGetValue( effectName, out list ) ) return;

			foreach( Transform t in list ){
				if( t != null ) Destroy( t.gameObject );
			}
			// After removal, Take returns null for this name until it is loaded again.
			effects.Remove( effectName );
		}
	}
}
