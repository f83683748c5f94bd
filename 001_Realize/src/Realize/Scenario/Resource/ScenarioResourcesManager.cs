using System.Collections;
using Realize.Scenario.Data;

namespace Realize.Scenario.Resource {
	/// <summary>
	/// Prepares the resources of a chapter and gives access to the message resource.
	/// </summary>
	public class ScenarioResourcesManager : SingletonMonoBehaviour<ScenarioResourcesManager> {
		public ScenarioResourceMessage message {
			get { return SingletonMonoBehaviour<ScenarioResourceMessage>.Instance; }
		}

		public IEnumerator Load( ScenarioChapterData chapter ){
			message.Setup( chapter );
			yield return SingletonMonoBehaviour<ScenarioResourceEffect>.Instance.Load( chapter );
		}
	}
}
