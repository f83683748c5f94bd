using UnityEngine;

namespace Realize.Scenario.Resource {
	/// <summary>
	/// An actor on the scenario screen, found by its name.
	/// </summary>
	public class ScenarioActorParam : MonoBehaviour {
		public string	actorName;
	}
}
