/*
 * Creates an effect pool, preloads several effects with instance counts, and shows buttons that
 * emit pooled effects at chosen positions or destroy every pooled instance of one effect. OnGUI
 * draws nothing until the pool exists, and the label reports isReady.
 */
using UnityEngine;
using System.Collections;
using Realize.Effect;

public class EffectPoolExample : MonoBehaviour
{
	EffectPool pool;
	
	void Start()
	{
		StartCoroutine(Load());
	}
	
	IEnumerator Load()
	{
		pool = EffectPool.Create("I am an effect pool.");
		// Only the first load is awaited; the others start without waiting, so readiness is
		// checked through isReady afterwards.
		yield return pool.Load("ef_example_hit", 5);
		pool.Load("ef_example_hit_critical", 3);
		pool.Load("ef_example_fireball", 2);
		// The same effect name is loaded twice, with counts 2 and 1.
		pool.Load("ef_example_fireball", 1);
		yield return new WaitUntil(() => pool.isReady);
	}

	void OnGUI()
	{
		if (pool == null) return;
		
		GUILayout.Label("エフェクトテスト: isReady = " + pool.isReady);
		GUILayout.TextArea("ボタン連打で弾切れさせると\n上２つはNullException出るよ");
		if (GUILayout.Button("hit y=1"))
		{
			// Emit returns a transform-like handle, so its position can be moved after emitting.
			var a = pool.Emit("ef_example_hit");
			a.position = new Vector3(0, 1, 1);
		}
		if (GUILayout.Button("hit y=3"))
		{
			var a = pool.Emit("ef_example_hit", new Vector3(0, 3, 0), Quaternion.identity);
			a.localScale = new Vector3(2, 2, 2);
		}
		if (GUILayout.Button("hit critical x 2"))
		{
			pool.Emit("ef_example_hit_critical", new Vector3(1, 2, 0), Quaternion.identity);
			pool.Emit("ef_example_hit_critical", new Vector3(-1, 3, 0), Quaternion.identity);
		}
		if (GUILayout.Button("hit critical x 5"))
		{
			for (var i = 0; i < 5; ++i)
			{
				// The x value alternates between -1 and 1: i = 0 gives -1, i = 1 gives 1, and i =
				// 2 gives -1 again. The y value climbs from 0 to 4.
				var x = (i % 2) * 2 - 1;
				var y = i;
				pool.Emit("ef_example_hit_critical", new Vector3(x, y, 0), Quaternion.identity);
			}
		}
		if (GUILayout.Button("destroy all critical"))
		{
			pool.DestroyEffectsInPool("ef_example_hit_critical");
		}
	}
}
