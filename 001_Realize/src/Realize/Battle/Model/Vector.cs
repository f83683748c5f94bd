using System;

namespace Realize.Battle.Model
{
	/// <summary>A point or size on the battle plane (x, y = world x, z).</summary>
	[Serializable]
	public struct Vector
	{
		public float x;
		public float y;

		public Vector(float x, float y) { this.x = x; this.y = y; }

		public float Distance(Vector v) { return (float)Math.Sqrt((x - v.x) * (x - v.x) + (y - v.y) * (y - v.y)); }

		public UnityEngine.Vector3 ToVector3(float height = 0f) { return new UnityEngine.Vector3(x, height, y); }

		public static Vector FromVector3(UnityEngine.Vector3 v) { return new Vector(v.x, v.z); }
	}

	/// <summary>A position with a facing angle (degrees).</summary>
	[Serializable]
	public struct Alignment
	{
		public Vector position;
		public float angle;

		public Alignment(Vector position, float angle) { this.position = position; this.angle = angle; }
	}
}
