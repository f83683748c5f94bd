/*
 * A serializable jump point: its id, target id, size, view type and alignment.
 */
using UnityEngine;

namespace Realize.Battle.Model
{
	[System.Serializable]
	public struct JumpPointAlignment
	{
		public int pointId;

		public int jumpToId;

		public float size;

		public int viewType;

		public Alignment alignment;
	}
}
