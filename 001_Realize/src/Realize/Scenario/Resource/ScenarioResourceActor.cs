using UnityEngine;

namespace Realize.Scenario.Resource {
	/// <summary>
	/// Holds the actors, placed as its children.
	/// </summary>
	public class ScenarioResourceActor : SingletonMonoBehaviour<ScenarioResourceActor> {
		// 名前に一致するアクター (無ければnull)
		public ScenarioActorParam GetActorByName( string actorName ){
			if( string.IsNullOrEmpty( actorName ) ) return null;

			foreach( var actor in GetComponentsInChildren<ScenarioActorParam>( true ) ){
				if( actor.actorName == actorName ) return actor;
			}
			return null;
		}
	}
}
