/*
 * Declares no overrides, so every StateMachineBehaviour callback keeps its default.
 */
#region using

using UnityEngine;

#endregion

namespace AssetImport {
	public class BaseAnimatorEventCharSeqLoop : StateMachineBehaviour {
	}
}
