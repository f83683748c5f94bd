using UnityEngine;

namespace Realize.Battle.View
{
	/// <summary>The view of a monster model: its animator and SE source; Init starts it idling.</summary>
	public class Monster : MonoBehaviour
	{
		public Animator animator;
		public AudioSource seEmitter;

		public void Init()
		{
			animator.Play("stub_idle");
		}
	}
}
