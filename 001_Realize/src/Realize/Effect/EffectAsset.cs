using UnityEngine;

namespace Realize.Effect {
	/// <summary>
	/// A pooled effect. It follows its sender while playing; Stop lets it run out for stopSeconds
	/// and then hides it, which returns it to the pool.
	/// </summary>
	public class EffectAsset : MonoBehaviour {
		public Transform	sender;
		public float		stopSeconds	= 0.5f;

		private Vector3		offset;
		private float		stopTime	= -1f;

		public void Play(){
			stopTime = -1f;
			gameObject.SetActive( true );
			if( sender != null ) offset = transform.position - sender.position;
		}

		public void Stop(){
			if( gameObject.activeSelf && stopTime < 0f ) stopTime = 0f;
		}

		private void LateUpdate(){
			if( sender != null ) transform.position = sender.position + offset;

			if( stopTime >= 0f ){
				stopTime += Time.deltaTime;
				if( stopTime >= stopSeconds ) gameObject.SetActive( false );
			}
		}

		private void OnDisable(){
			stopTime	= -1f;
			sender		= null;
		}
	}
}
