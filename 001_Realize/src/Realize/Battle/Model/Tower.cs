using System.Collections.Generic;
using System.Linq;

namespace Realize.Battle.Model
{
	/// <summary>
	/// A capturable base. captureProgress runs from -100 (taken from its owner) to 100; it can be
	/// captured only while none of its guardians is alive.
	/// </summary>
	public class Tower
	{
		public int id;
		public string name;
		public Team team;
		public Alignment alignment;
		public float captureProgress;
		public Team capturingTeam;
		public List<Character> capturingCharacters = new List<Character>();
		public List<Character> guardians = new List<Character>();

		public bool isCapturing { get { return capturingCharacters.Count > 0; } }

		public bool isAnyGuardiansAlive { get { return guardians.Any(g => g.IsAlive()); } }
	}
}
