/*
 * Moves this object's local position between four fixed corner points, taking timeRange seconds
 * for each leg, and picks each next corner at random.
 */
using System.Collections.Generic;
using UnityEngine;

public class MaskObjMove : MonoBehaviour
{
	private List<Vector3> posList = new List<Vector3>();

	private Vector3 nextPos;
	private Vector3 nowPos;
	private float time;
	private float timeRange = 2;

	private int[] recentPicks = {-1, -1};

	void Start()
	{
		posList.Add(new Vector3(-250, 530, 0));
		posList.Add(new Vector3(250, 530, 0));
		posList.Add(new Vector3(-250, -530, 0));
		posList.Add(new Vector3(250, -530, 0));
		nowPos = transform.localPosition;
		nextPos = posList[0];
	}


	void Update () 
	{
		time += Time.deltaTime;

		// Past two seconds, the object arrives, a new target is chosen and time resets to zero, so
		// the lerp factor stays between 0 and 1.
		if (time > timeRange)
		{
			nowPos = nextPos;
			nextPos = SelectNextPos();
			time = 0;
		}
		transform.localPosition = Vector3.Lerp (nowPos, nextPos, (time / timeRange));
	}

	Vector3 SelectNextPos()
	{
		var target = Random.Range (0, posList.Count);

		// recentPicks holds the last two picks, starting at -1, so each pick avoids both. With four
		// corners, two choices remain.
		while (recentPicks[0] == target || recentPicks[1] == target) {
			target = Random.Range (0, posList.Count);
		}

		recentPicks [0] = recentPicks [1];
		recentPicks [1] = target;

		return posList[target];
	}
}
