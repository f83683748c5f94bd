using System.Collections;
using UnityEngine;

namespace Realize.Battle.View
{
	/// <summary>Switches a character's behaviour-tree AI; the tree is loaded by asset name.</summary>
	public class BehaviourTreeAIControl : MonoBehaviour
	{
		public string aiAssetName;
		public bool isAIEnabled { get; private set; }

		public IEnumerator LoadAI(string assetName)
		{
			aiAssetName = assetName;
			yield break;
		}

		public void EnableAIControl() { isAIEnabled = true; }

		public void DisableAIControl() { isAIEnabled = false; }
	}
}
