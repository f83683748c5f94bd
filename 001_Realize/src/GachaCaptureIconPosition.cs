/*
 * Places iconObj's local position and scale at fraction lerp between posObj0 and posObj1, in edit
 * mode too. It recomputes only when lerp or either local position has changed, so scale-only
 * changes are not picked up.
 */
using UnityEngine;

[ExecuteInEditMode]
public class GachaCaptureIconPosition : MonoBehaviour {
	public Transform	iconObj;
	public Transform	posObj0;
	public Transform	posObj1;
	[SerializeField]
	[Range(0f, 1f)]
	public float		lerp;
	private float		lstLerp;
	private Vector3		lstPos0;
	private Vector3		lstPos1;
	
	void	Update() {
		if ( iconObj == null || posObj0 == null || posObj1 == null ) return;
		
		Vector3		pos0 = posObj0.localPosition;
		Vector3		pos1 = posObj1.localPosition;
		if ( lerp == lstLerp && pos0 == lstPos0 && pos1 == lstPos1 ) {
			return;
		}
		lstLerp = lerp;
		lstPos0 = pos0;
		lstPos1 = pos1;
		
		iconObj.localPosition = Vector3.Lerp(posObj0.localPosition, posObj1.localPosition, lerp);
		iconObj.localScale = Vector3.Lerp(posObj0.localScale, posObj1.localScale, lerp);
	}
}
