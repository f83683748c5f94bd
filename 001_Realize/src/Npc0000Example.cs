/*
 * Loads an NPC character with idle and talk motions mapped onto state names, stores its animator,
 * then loops between talking and idling.
 */
using UnityEngine;
using System.Collections;
using AssetImport;
using AssetBundles;

public class Npc0000Example : MonoBehaviour
{
	Animator animator;
	
	IEnumerator Start()
	{	
		yield return ABLoader.Init();
		yield return Load();
		// Started as its own coroutine so Start can finish; the loop runs as long as the component
		// keeps its coroutines.
		StartCoroutine(BodyAnimation());
	}
	
	IEnumerator Load()
	{
		var animData = new ABAnimatorLoadData[]
		{
			new ABAnimatorLoadData("stub_idle", "mot_npc0000_ev_idle", 0),
			new ABAnimatorLoadData("stub_talk", "mot_npc0000_ev_talk_loop", 0),
		};
		
		var loader = new ABGameCharLoader();
		yield return loader.Load("npc0000_a00_body00_mdl", animData);
		
		// The animator is set only after the load completes, and both animation loops rely on it.
		animator = loader.animator;
	}
	
	IEnumerator BodyAnimation()
	{
		var acon = new AnimatorEventChar(animator);
		
		while (true)
		{
			acon.Talk();
			yield return new WaitForSeconds(3);
			acon.Idle();
			yield return new WaitForSeconds(3);
		}
	}
	
	/// <summary>
	/// Enables overlay 1, then switches between OverlayS1 and OverlayIdle every five seconds.
	/// </summary>
	IEnumerator WingAnimation()
	{
		var acon = new AnimatorEventChar(animator);
		
		acon.EnableOverlay(1);
		
		while (true)
		{
			acon.OverlayS1();
			yield return new WaitForSeconds(5);
			acon.OverlayIdle();
			yield return new WaitForSeconds(5);
		}
	}
}
