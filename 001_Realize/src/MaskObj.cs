/*
 * Places and sizes a mask quad and drives its material through the MeshRenderer's material
 * instance. SetSize writes the size both to a shader vector and to the transform scale, so GetSize
 * reads it back from the scale.
 */
using UnityEngine;

/// <summary>
/// Mask用のMonobehaviourクラス
/// </summary>
public class MaskObj : MonoBehaviour
{
	/// <summary>
	/// 位置を設定する。
	/// </summary>
	/// <param name="pos">Position.</param>
	/// <param name="isLocal">If set to <c>true</c> is local.</param>
	public void SetTransform(Vector2 pos, bool isLocal)
	{
		// Z is always set to 0. isLocal chooses parent-relative or world placement.
		if(isLocal)
			this.gameObject.transform.localPosition = new Vector3(pos.x, pos.y, 0.0f);
		else
			this.gameObject.transform.position = new Vector3(pos.x, pos.y, 0.0f);
	}
	
	/// <summary>
	/// サイズを設定する
	/// </summary>
	/// <param name="w">Width.</param>
	/// <param name="h">Height.</param>
	public void SetSize(float w, float h)
	{
		Material material = GetComponent<MeshRenderer>().material;
		material.EnableKeyword ("TexutureSize");
		material.SetVector("_TexutureSize", new Vector4(w, h, 0.0f, 0.0f));
		
		// Scale z stays 1. For example, SetSize(200, 50) makes GetSize return (200, 50).
		this.transform.localScale = new Vector3(w, h, 1.0f);
	}
	



	/// <summary>
	/// Returns the pixel size of _MainTex, which does not depend on SetSize.
	/// </summary>
	public Vector2 GetTextruSrcSize()
	{
		Material material = GetComponent<MeshRenderer>().material;
		Texture prevTexture 
			= material.GetTexture("_MainTex");

		return new Vector2(prevTexture.width, prevTexture.height);
	}
	
	
	public Vector2 GetSize()
	{
		return new Vector2(this.transform.localScale.x, this.transform.localScale.y);
	}


	public void SetNineSlice(bool flag)
	{
		Material material = GetComponent<MeshRenderer>().material;
		material.EnableKeyword ("NineSlice");
                    // The keyword is enabled in both branches. Only the _NineSlice value, 1 or 0,
                    // carries the flag.
                    if (flag) {
                        material.SetInt ("_NineSlice", 1);
                    } else {
                        material.SetInt ("_NineSlice", 0);
                    }
	}

}
