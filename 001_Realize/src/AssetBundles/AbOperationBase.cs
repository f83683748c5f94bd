/*
 * Base for loader operations: subclasses supply Exec, Update, IsDone and ErrorMessage, and the
 * IEnumerator members let a Unity coroutine yield an operation and resume once IsDone is true.
 * Four pairs of time and frame stamps record enqueue, loading start, load end and finish.
 */
using System.Collections;
using UnityEngine;

namespace AssetBundles {
	// ロード処理の基底クラス。コルーチンで待てるようにIEnumeratorを実装する
	public abstract class AbOperationBase : IEnumerator {
		public float timeEnqueue;
		public float timeLoading;
		public float timeLoadEnd;
		public float timeFinish;
		public int frameEnqueue;
		public int frameLoading;
		public int frameLoadEnd;
		public int frameFinish;

		public abstract string GetAssetName();
		public abstract void Exec();
		public abstract bool IsDone();
		public abstract string ErrorMessage();
		public abstract void Update();

		protected AbOperationBase() {
		}

		/// <summary>
		/// Values come in stage order: enqueue, loading, load end, finish. A stage whose setter
		/// never ran reads 0.
		/// </summary>
		public float[] GetSpeedTimes() {
			return new float[] { timeEnqueue, timeLoading, timeLoadEnd, timeFinish };
		}

		public int[] GetSpeedFrameTimes() {
			return new int[] { frameEnqueue, frameLoading, frameLoadEnd, frameFinish };
		}

		public void SetTimeEnqueue() {
			timeEnqueue = Time.realtimeSinceStartup;
			frameEnqueue = Time.frameCount;
		}

		public void SetTimeLoading() {
			timeLoading = Time.realtimeSinceStartup;
			frameLoading = Time.frameCount;
		}

		public void SetTimeLoadEnd() {
			timeLoadEnd = Time.realtimeSinceStartup;
			frameLoadEnd = Time.frameCount;
		}

		public void SetTimeFinish() {
			timeFinish = Time.realtimeSinceStartup;
			frameFinish = Time.frameCount;
		}

		#region IEnumerator
		public object Current {
			get { return null; }
		}

		/// <summary>
		/// Returns true while the operation is still running, so a coroutine yielding it keeps
		/// waiting.
		/// </summary>
		public bool MoveNext() {
			return !IsDone();
		}

		/// <summary>
		/// Does nothing, so an operation cannot be restarted through IEnumerator.
		/// </summary>
		public void Reset() {
		}
		#endregion
	}
}
