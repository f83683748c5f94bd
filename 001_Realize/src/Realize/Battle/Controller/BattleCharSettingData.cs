/*
 * Serializable hero-style battle setup: base hero id, two weapon slots where 0 or less means
 * empty, and AI asset names.
 */
using UnityEngine;
using System;

namespace Realize.Battle.Controller
{
  [Serializable]	
  public class BattleCharSettingData
  {
    public int baseHeroId;
    public int weapon1Id;
    public int weapon2Id;
    public string aiAssetName;
    //QuestPartyにのみ利用する
    public string questPartyAiAssetName;
  }
}
