/*
 * Shows the new badge for the result at the scene's starNum only when that entry is new and no
 * earlier entry has the same name. A repeated pull therefore marks only its first occurrence; e.g.
 * with names A, B, A, index 2 stays hidden.
 */
using UnityEngine;
using UnityEngine.UI;

public class GachaGetItemIsNew : MonoBehaviour 
{
    public Image newImage;

	// Use this for initialization
	void Start () 
    {
        GachaGetSceneCtrl gachaGetSceneCtrl = SingletonMonoBehaviour<GachaGetSceneCtrl>.Instance;
		if (gachaGetSceneCtrl.gachaSets[gachaGetSceneCtrl.starNum].isNew)
        {
            newImage.enabled = true;
			for(int i = gachaGetSceneCtrl.starNum - 1; i >= 0; i--)
			{
				if (gachaGetSceneCtrl.gachaSets[gachaGetSceneCtrl.starNum].name == gachaGetSceneCtrl.gachaSets[i].name)
					newImage.enabled = false;
			}
        }
        else
        {
            newImage.enabled = false;
        }
	}
}
