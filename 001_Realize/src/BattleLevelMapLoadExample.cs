/*
 * Initializes ABLoader and loads the level map for one quest id. If the map has a conditional
 * player, it also loads that player's battle character setting. OnGUI shows "loading" until the
 * map exists, then shows the quest id, the conditional player's master id, level, master name and
 * companion count, and any loaded hero and weapon ids.
 */
using UnityEngine;
using System.Collections;
using AssetBundles;
using Realize.Battle.Model;
using Realize.Battle.Controller;
using Realize.Net.Master;

/// <summary>
/// いちおうバトルレベルのロード方法集です
/// </summary>
public class BattleLevelMapLoadExample : MonoBehaviour
{
	public int loadQuestId;
	
	LevelMap levelMap;
	BattleCharSettingData condCharSetting;
	
	IEnumerator Start()
	{
		yield return ABLoader.Init();
		var levelMapLoad = BattleSetupResource.LoadLevelMapFromQuestId(new int[] { loadQuestId });
		yield return levelMapLoad;
		// The nested load's last yielded value is its result, read from Current as a LevelMap
		// array; only the first entry is used.
		var lvmaps = (LevelMap[])levelMapLoad.Current;
		levelMap = lvmaps[0];
		
		// 制約がかかったプレーヤー設定があるとき
		if (!levelMap.conditionalPlayer.IsNone())
		{
			// This runs only for maps with a conditional player, so condCharSetting stays null
			// otherwise.
			var charSettingLoad = BattleSetupResource.LoadBattleCharSetting(levelMap.conditionalPlayer.masterId);
			yield return charSettingLoad;
			condCharSetting = (BattleCharSettingData)charSettingLoad.Current;
		}
	}
	
	void OnGUI()
	{
		// levelMap is assigned before the character setting finishes loading, so for some frames
		// the map is shown without the setting block.
		if (levelMap == null)
		{
			GUILayout.Label("ロード中");
			return;
		}
		
		var cond = levelMap.conditionalPlayer;
		
		GUILayout.Label("quest id: " + loadQuestId);
		
		GUILayout.Label("制約プレーヤーなし？ " + cond.IsNone());
		if (!cond.IsNone())
		{
			GUILayout.Label("MBattleCharacters.Id: " + cond.masterId);
			GUILayout.Label("level: " + cond.level);
			
			// The master name comes from the cached MBattleCharacters record for the conditional
			// player's master id.
			var master = SingletonMonoBehaviour<MasterDataCache>.Instance.Get<MBattleCharacters>(cond.masterId);
			GUILayout.Label("MBattleCharacters.Name: " + master.Name);
			
			var subs = levelMap.conditionalSubCharDatas;
			GUILayout.Label("お供の設定数: " + subs.Count);
		}
			
		
		if (condCharSetting != null)
		{
			GUILayout.Label("   MHeroes.Id = " + condCharSetting.baseHeroId);
			GUILayout.Label("   weapon1.Id = " + condCharSetting.weapon1Id);
			GUILayout.Label("   weapon2.Id = " + condCharSetting.weapon2Id);
		}		
	}
}
