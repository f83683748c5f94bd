using UnityEngine;

namespace Realize.Battle.Controller
{
	/// <summary>The local clock (game time) and its offset to the server clock.</summary>
	public class SystemTime
	{
		public float adjustment;

		public virtual float localTime { get { return Time.time; } }

		public float serverTime { get { return localTime + adjustment; } }
	}
}
