/*
 * Loads a character and then its eye and mouth masks by id through the character loader. It
 * asserts that every requested id is present and shows the first of each. It then steps through
 * each eye and each mouth with a three-second pause, logging whether each could be shown, and
 * finally hides both.
 */
using UnityEngine;
using System.Collections;
using AssetImport;
using AssetBundles;

public class LoadMaskModelMoreExample : MonoBehaviour
{
	public string characterAssetName;
	public ABAnimatorLoadData[] animData;
	public int[] eyeIdList;
	public int[] mouthIdList;
	
	IEnumerator Start()
	{
		yield return ABLoader.Init();
		yield return LoadExample();
	}
	
	IEnumerator LoadExample()
	{
		// キャラをロード
		var charLoader = new ABGameCharLoader(RuntimeBaseAsset.LoadBaseAnimatorEventChar());
		yield return charLoader.Load(characterAssetName, animData);

		// マスクをロード
		yield return charLoader.LoadEye(eyeIdList);
		// Eyes are awaited before mouths, so both sets exist before the checks below.
		yield return charLoader.LoadMouth(mouthIdList);

		// 表示確認
		foreach (var eid in eyeIdList)
			Debug.Assert(charLoader.HasEye(eid));
		foreach (var mid in mouthIdList)
			Debug.Assert(charLoader.HasMouth(mid));
		
		// Reading index 0 requires both id lists to hold at least one entry.
		charLoader.ShowEye(eyeIdList[0]);
		charLoader.ShowMouth(mouthIdList[0]);
		
		foreach (var eid in eyeIdList)
		{
			// ShowEye returns whether the requested eye could be shown; false is logged as an
			// error instead of throwing.
			if (charLoader.ShowEye(eid))
				Debug.Log("show eye " + eid + " OK!");
			else
				Debug.LogError("show eye " + eid + " NG!");
			
			yield return new WaitForSeconds(3);
		}
		
		foreach (var mid in mouthIdList)
		{
			if (charLoader.ShowMouth(mid))
				Debug.Log("show mouth " + mid + " OK!");
			else
				Debug.LogError("show mouth " + mid + " NG!");
			yield return new WaitForSeconds(3);
		}
		
		// Hiding runs only after both cycles complete.
		charLoader.HideEye();
		charLoader.HideMouth();
	}
}
