/*
 * A serializable map object record: its type, name, id, Vector size and alignment.
 */
using UnityEngine;

namespace Realize.Battle.Model
{
	[System.Serializable]
	public struct MapSimpleObject
	{
		public MapSimpleObjectType type;

		public string name;

		public int id;

		public Vector size;

		public Alignment alignment;
	}
}
