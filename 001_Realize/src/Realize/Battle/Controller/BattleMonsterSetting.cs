namespace Realize.Battle.Controller
{
	/// <summary>The setting asset of a monster battle character.</summary>
	public class BattleMonsterSetting : BattleCharSettingBase
	{
		public BattleMonsterSettingData setting = new BattleMonsterSettingData();
	}
}
