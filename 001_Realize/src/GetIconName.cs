/*
 * Each frame, once all four references are set, places this UI element over the screen position of
 * a world target and scales it by the depth of the target's grandparent.
 */
using UnityEngine;

public class GetIconName : MonoBehaviour {

	//ターゲット
	public Transform targetTrans;
	
	private RectTransform myRectTrans; 
	private RectTransform parentRectTrans;

	public Camera uiCamera;
	public Vector3 offset=Vector3.zero;
	public float scale = 1.7f;

	void Awake () {
		myRectTrans	  = GetComponent<RectTransform>();
		parentRectTrans = (RectTransform)myRectTrans.parent;
	}
	void Update () {
		if(targetTrans!=null&&myRectTrans!=null&&parentRectTrans!=null&&uiCamera!=null)
			UpdateUiLocalPosFromTargetPos();
	}
	
	void UpdateUiLocalPosFromTargetPos(){
		Vector3 screenPos      = uiCamera.WorldToScreenPoint(targetTrans.position + offset);
		Vector2 localInParent  = Vector2.zero;
		RectTransformUtility.ScreenPointToLocalPointInRectangle(parentRectTrans, screenPos, uiCamera, out localInParent);
		myRectTrans.localPosition =localInParent;
		// The scale shrinks as the grandparent's local z grows: z = 7 gives (1 - 0.50001) * 1.7 ≈
		// 0.85 on every axis, and z = 0 gives 1.7.
		myRectTrans.localScale = new Vector3(1-0.07143f*targetTrans.parent.parent.localPosition.z,1- 0.07143f*targetTrans.parent.parent.localPosition.z,1- 0.07143f*targetTrans.parent.parent.localPosition.z)*scale;
	}
}
