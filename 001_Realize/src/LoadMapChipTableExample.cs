/*
 * Initializes ABLoader, builds runtime objects from the named map chip table, keeps them for five
 * seconds, then destroys them all through the same builder.
 */
using UnityEngine;
using System.Collections;
using Realize.MapChip;
using AssetBundles;

public class LoadMapChipTableExample : MonoBehaviour
{
	public string loadMapChipTableName;

	// Use this for initialization
	IEnumerator Start()
	{
		yield return ABLoader.Init();
	
		var builder = RuntimeDataBuilder.Create();
		yield return builder.LoadAndBuild(loadMapChipTableName);
		
		yield return new WaitForSeconds(5);
		builder.DestroyAllObjects();
	}
}
