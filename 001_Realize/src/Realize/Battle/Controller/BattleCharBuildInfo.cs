/*
 * Collects everything needed to build a battle character: parameters, master id, weapons,
 * accessories, weapon active skills and setting assets. FromPlayerData fills it from player-owned
 * data and falls back to a default weapon when the player has none. FromBattleCharMaster is a
 * coroutine. It first loads the setting asset named by the master row, then loads either monster
 * or hero parameters, and finally overrides the shared fields. GetAiAssetName reads the AI name
 * from whichever setting asset was loaded.
 */
using Assets.UI.LoadAsset;
using AssetBundles;
using Realize.Battle.Model;
using Realize.Net.Model;
using Realize.Net.Master;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;

namespace Realize.Battle.Controller
{
  public class BattleCharBuildInfo
  {
    public bool useOwnCharSound;
    public Parameter param = new Parameter();

    /// <summary>
    /// Id used to load the model and motion assets; in the hero branch it is the base hero id
    /// rather than the battle character id.
    /// </summary>
    public int loadMasterId;
    public bool hasNoWeapon;
    public List<TWeapon> weapons = new List<TWeapon>();
    public List<int> accessories = new List<int>();
    public List<int> weaponActiveSkillIds = new List<int>();
    public bool loadQuestEnemyAI;    // QuestEnemy AI なら true, 通常は false

    /// <summary>
    /// Heroの場合、常にdefault/normalモーションを使う
    /// </summary>
    public bool useMonsterBasePrefab { get; set; }
    /// <summary>
    /// モンスターの場合、MPrefab/MMonsterBaseのどちらを読み込むか
    /// </summary>
    public bool isMonsterModelMotion { get; set; }

    public Alignment alignment;
    public bool enableAIAfterLoad = true;

    public BattleCharSettingData battleCharSetting;
    public BattleMonsterSettingData battleMonsterSetting;

    public void FromPlayerData(
      Parameter setParam, List<TWeapon> setWeapons, List<int> setAccessories, List<int> setWeaponActiveSkillIds)
    {
      param = setParam;
      loadMasterId = param.MasterId;

      // Null lists become empty lists, so later code can count and enumerate them.
      if (setWeapons == null)
        setWeapons = new List<TWeapon>();
      if (setAccessories == null)
        setAccessories = new List<int>();
      accessories = setAccessories;

      // Stays true even when a default weapon is filled in below, so callers can still tell that
      // the player brought no weapon.
      hasNoWeapon = (setWeapons.Count == 0);
      if (hasNoWeapon)
      {
        var mHero = MasterDataCache.Instance.Get<MHeroes>(param.MasterId);
        if(mHero != null)
        {
          // Only characters found in the hero master get a default weapon; any other character
          // keeps an empty weapon list.
          setWeapons = new List<TWeapon> { new TWeapon(LoadSceneAsset.GetBaseMasterWeaponId(param.MasterId)) };
        }
        else
        {
          Debug.Log("[BattleCharBuildInfo]: no default weapons for " + " type=" + param.CharacterType + "/id=" + param.MasterId);
        }
      }

      weapons = setWeapons;
      weaponActiveSkillIds = setWeaponActiveSkillIds;

      var btlChar = MasterDataCache.Instance.Get<MBattleCharacters>(loadMasterId);
      // Looked up by the parameter's master id; this decides between monster and hero model
      // motion.
      isMonsterModelMotion = btlChar.isMonster;
    }

    public IEnumerator FromBattleCharMaster(
      MBattleCharacter btlChar,
      int entryObjectId,
      int _level,
      int openActiveSkillNum,
      int reviveTime)
    {
      // Level is clamped to at least 1 and at most the master's MaxLevel, where a missing MaxLevel
      // reads as 0.
      var level = Mathf.Clamp(_level, 1, btlChar.MaxLevel.GetValueOrDefault());

      AssetBundles.LogBuffer.ClockLog("FromBattleCharMater enter: " + btlChar.Id);

      // Must run first: the hero branch below reads battleCharSetting, which only this load sets.
      yield return LoadSettingAsset(btlChar.SettingName);
      isMonsterModelMotion = btlChar.isMonster;

      if (entryObjectId <= 0)
        Debug.Log("no entry object id = " + entryObjectId + " / MBattleCharacters.Id=" + btlChar.Id + " lv=" + level);

      AssetBundles.LogBuffer.ClockLog("FromBattleCharMater step 2: " + btlChar.Id);

      var btlCharId = btlChar.Id.GetValueOrDefault();
      if (isMonsterModelMotion)
      {
        var preq = CharacterParameterLoader.LoadMonsterParameter(btlCharId, btlChar, level);
        yield return preq;

        // The loader's last yielded value is taken as the Parameter.
        param = (Parameter) preq.Current;
        param.entryObjectId = entryObjectId;

        loadMasterId = btlCharId;
      }
      else if (btlChar.hasHeroSetting)
      {
        // Hero-style characters borrow the base hero's parameters and equipment from the setting
        // asset.
        var heroId = battleCharSetting.baseHeroId;
        var preq = CharacterParameterLoader.LoadHeroParameter(heroId, btlChar, level);
        yield return preq;

        param = (Parameter) preq.Current;
        param.entryObjectId = entryObjectId;

        loadMasterId = heroId;

        SetupEquipments(battleCharSetting);
        // Each weapon contributes its first active skill id, in weapon order.
        weaponActiveSkillIds = weapons.Select(tw => MasterDataCache.Instance.Get<MWeapons>(tw.MWeaponId)
                                .MWeaponActiveSkillId_1).ToList();
      }
      else
      {

        throw new System.ApplicationException("MBattleCharacters.Id:" + btlChar.Id + " は、モンスターでもヒーロー設定でもない。");
      }

      //setup param
      AssetBundles.LogBuffer.ClockLog("FromBattleCharMater step 3: " + btlChar.Id);
      // Set after loading, so the battle character id replaces the id the loader wrote, even for
      // hero-based characters.
      param.MasterId = btlChar.Id.GetValueOrDefault();
      param.Recovery = reviveTime;
      param.Element = (ushort) btlChar.MElementId.Value;
      // Example: openActiveSkillNum 2 gives skill levels 1, 1, 0 and enables skills 1 and 2 only.
      param.ActiveSkillLevel_1 = (openActiveSkillNum >= 1) ? 1 : 0;
      param.ActiveSkillLevel_2 = (openActiveSkillNum >= 2) ? 1 : 0;
      param.ActiveSkillLevel_3 = (openActiveSkillNum >= 3) ? 1 : 0;
      param.IsActiveSkill_1 = (param.ActiveSkillLevel_1 > 0);
      param.IsActiveSkill_2 = (param.ActiveSkillLevel_2 > 0);
      param.IsActiveSkill_3 = (param.ActiveSkillLevel_3 > 0);

      // Yielded as the coroutine's final value, so a caller can read the result from Current, the
      // same way this method reads the loaders.
      yield return param;

      AssetBundles.LogBuffer.ClockLog("FromBattleCharMater exit" + btlChar.Id);
    }

    IEnumerator LoadSettingAsset(string settingName)
    {
      // With no setting name both settings stay null; a hero-style character then fails when the
      // hero branch reads battleCharSetting.
      if (string.IsNullOrEmpty(settingName))
        yield break;

      var r = ABLoader.instance.LoadAsset(settingName);
      yield return r;

      var bkChrSetting = r.GetAsset<BattleCharSettingBase>();
      if(bkChrSetting is BattleCharSetting)
      {
        battleCharSetting = ((BattleCharSetting) bkChrSetting).setting;
      }
      else if(bkChrSetting is BattleMonsterSetting)
      {
        battleMonsterSetting = ((BattleMonsterSetting) bkChrSetting).setting;
      }
      else
      {
        // An asset of any other type is treated as invalid master data.
        throw new System.ApplicationException("SettingName=" + settingName + " は正しい MBattleCharacters 設定ではない。" + bkChrSetting);
      }
    }

    void SetupEquipments(BattleCharSettingData setting)
    {
      if (setting == null)
        return;

      // Weapon ids of 0 or less mean an empty slot; weapons are appended to any already in the
      // list.
      if (setting.weapon1Id > 0)
        weapons.Add(new TWeapon(setting.weapon1Id));
      if (setting.weapon2Id > 0)
        weapons.Add(new TWeapon(setting.weapon2Id));
    }

    public string GetAiAssetName()
    {
      return GetAiAssetName(battleCharSetting, battleMonsterSetting);
    }

    static string GetAiAssetName(BattleCharSettingData battleCharSetting, BattleMonsterSettingData battleMonsterSetting)
    {
      string aiName = null;

      // Hero setting wins if both are set; returns null when neither asset was loaded.
      if(battleCharSetting != null)
      {
        aiName = battleCharSetting.aiAssetName;
      }
      else if(battleMonsterSetting != null)
      {
        aiName = battleMonsterSetting.aiAssetName;
      }

      return aiName;
    }
  }
}
