using UnityEngine;

namespace Realize.Battle.Controller
{
	/// <summary>The minimap of the loaded stage: Setup fits it to the current map and shows it.</summary>
	public class StageMinimapSetting : SingletonMonoBehaviour<StageMinimapSetting>
	{
		public GameObject minimapRoot;
		public View.Map map { get; private set; }

		public void Setup()
		{
			map = BattleSetup.instance != null ? BattleSetup.instance.currMap : null;
			minimapRoot.SetActive(map != null);
		}
	}
}
