using Assets.Game.Common;
using Assets.Game.Mission;

namespace Realize.Scenario.Resource {
	/// <summary>
	/// Prefabs shared by scenario screens.
	/// </summary>
	public class ScenarioResourceCommon : SingletonMonoBehaviour<ScenarioResourceCommon> {
		public HeroGetSpine	heroGetSpine;
		public RewardWindow	rewardItemWindow;
	}
}
