/*
 * Keeps a static set of live instances so DestroyAll can destroy them together.
 */
using System.Collections.Generic;
using UnityEngine;

namespace AssetBundles
{
	public class ABStageEffect : MonoBehaviour
	{
		private static HashSet<ABStageEffect> allEffects = new HashSet<ABStageEffect>();

		public static void DestroyAll()
		{
			foreach(var effect in allEffects)
			{
				Destroy(effect.gameObject);
			}

			// Destroy is deferred, so the set is emptied here directly.
			allEffects.Clear();
		}

		void Awake()
		{
			allEffects.Add(this);
		}

		void OnDestroy()
		{
			allEffects.Remove(this);
		}
	}
}
