using System;

namespace Realize.Battle.Controller
{
	/// <summary>The setting of a monster battle character.</summary>
	[Serializable]
	public class BattleMonsterSettingData
	{
		public string aiAssetName;
	}
}
