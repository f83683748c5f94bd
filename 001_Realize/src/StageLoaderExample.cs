/*
 * Initializes ABLoader, then for each environment name loads the stage, holds it for intervalSec
 * seconds, and unloads it before moving to the next. OnGUI shows the current name, which is
 * cleared after the last one.
 */
using UnityEngine;
using System.Collections;
using AssetBundles;

public class StageLoaderExample : MonoBehaviour
{
	public string[] envNames;
	string currEnvName;
	public float intervalSec = 5;
	
	IEnumerator Start()
	{
		yield return ABLoader.Init();
		
		foreach (var en in envNames)
		{
			// The name is set before loading starts, so the label shows it for the whole load.
			currEnvName = en;
			yield return ABStageLoader.Load(en);
			yield return new WaitForSeconds(intervalSec);
			yield return ABStageLoader.Unload();
		}
		currEnvName = string.Empty;
	}
	
	void OnGUI()
	{
		GUILayout.Space(20);
		GUILayout.Label("load:" + currEnvName);
	}
}
