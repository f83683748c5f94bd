/*
 * Plays one new-item get scene for the controller. Once start is set and no other scene holds
 * cont.isGetScene, it shows cutObj and claims the flag. After recording its animator hash two
 * frames later, it closes when the state changes or cont.skip is set, then releases the flag and
 * sets skipLock to 30.
 */
using UnityEngine;

public class GachaCaptureGetScene : MonoBehaviour {
	public GachaCaptureController	cont;
	public GameObject	cutObj;
	public Animator		animator;
	public int			hash;
	public int			setHash;
	public bool			start;
	private bool		end;

	void	Update() {
		if ( cont == null || cutObj == null ) return;

		if ( start ) {
			if ( cont.isGetScene ) return;

			start = false;
			if ( cutObj != null ) {
				cutObj.SetActive(true);
			}
			cont.isGetScene = true;
			setHash = 2;
			end = false;
		}

		if ( end ) return;

		if ( setHash > 0 ) {
			--setHash;
			if ( setHash == 0 ) {
				hash = animator.GetCurrentAnimatorStateInfo(0).fullPathHash;
			}
			return;
		}

		if ( animator.GetCurrentAnimatorStateInfo(0).fullPathHash != hash || cont.skip ) {
			cont.skip = false;
			if ( cutObj != null ) {
				cutObj.SetActive(false);
			}
			cont.isGetScene = false;
			end = true;
			cont.skipLock = 30;
		}
	}
}
