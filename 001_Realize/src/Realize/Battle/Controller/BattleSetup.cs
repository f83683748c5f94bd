using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.Events;
using Realize.Battle.Model;
using Realize.Net.Model;

namespace Realize.Battle.Controller
{
	/// <summary>
	/// Builds a battle: the map, the character views, the HUD. In a quest scene (a QuestController
	/// exists) it also runs the whole quest setup: level map, party, enemies, towers, conditions,
	/// and starts the game.
	/// </summary>
	public class BattleSetup : MonoBehaviour
	{
		public static BattleSetup instance;

		[Serializable]
		public class MapJumpEvent : UnityEvent<int[]> { }

		public string normalBgm;
		public BattleSequencer sequencer;
		[NonSerialized] public LevelMap currLevelMap;
		[NonSerialized] public View.Map currMap;
		[NonSerialized] public MapJumpEvent onMapJumpEvent = new MapJumpEvent();
		/// <summary>Called with (index, count) as each map character is created.</summary>
		public Action<int, int> onMonsterCreation;
		public bool sequenceLoaded { get; private set; }

		void Awake()
		{
			if (instance == null) instance = this;
		}

		void OnDestroy()
		{
			if (instance == this) instance = null;
		}

		void Start()
		{
			if (QuestController.ExistsInstance())
				StartCoroutine(SetupQuest(QuestController.Instance));
		}

		/// <summary>The map and its spawn points (Resources/Battle/Map/{name}).</summary>
		public IEnumerator LoadMap(string mapName)
		{
			var map = new GameObject(string.IsNullOrEmpty(mapName) ? "Map" : mapName).AddComponent<View.Map>();
			map.spawn = BattleSetupResource.LoadJson<View.Map.SpawnData>("Map/" + mapName) ?? map.spawn;
			yield return null;
			currMap = map;
		}

		/// <summary>Places the level map's characters and towers (quest) on the loaded map.</summary>
		public IEnumerator LoadMapObjects(string mapName, int level)
		{
			if (currLevelMap == null) yield break;
			var battle = LocalBattle.Instance;
			var created = new List<Model.Character>();
			for (int i = 0; i < currLevelMap.characters.Count; i++)
			{
				var e = currLevelMap.characters[i];
				var load = CharacterParameterLoader.LoadMonsterParameter(e.masterId, null, e.level);
				yield return load;
				var param = (Parameter)load.Current;
				param.Recovery = e.recovery;
				param.specialFunctions = e.specialFunctions;
				var view = CreateView(param, false);
				var chr = battle.EntryCharacter(view, e.team, null, 0);
				chr.Warp(e.alignment);
				view.Init();
				created.Add(chr);
				if (onMonsterCreation != null) onMonsterCreation(i, currLevelMap.characters.Count);
			}
			for (int i = 0; i < currLevelMap.towers.Count; i++)
			{
				var t = currLevelMap.towers[i];
				var tower = new Tower { id = i + 1, name = t.name, team = t.team, alignment = t.alignment, captureProgress = 100f };
				foreach (var g in t.guardians) tower.guardians.Add(created[g]);
				battle.model.AddTower(tower);
			}
		}

		/// <summary>Loads the sequence each entry of the sequencer names (an instance of its asset) and hands its USSequencer to the entry.</summary>
		public IEnumerator LoadSequence()
		{
			foreach (var entry in sequencer.sequences)
			{
				var load = AssetBundles.ABLoader.instance.LoadAndInstantiateAsset(entry.assetName);
				yield return load;
				var go = load.GetAsset<GameObject>();
				entry.sequencer = go != null ? go.GetComponentInChildren<USSequencer>() : null;
			}
			sequenceLoaded = true;
		}

		/// <summary>Binds the battle UI to the game and the own player.</summary>
		public IEnumerator SetupHud(Game game, Player ownPlayer, bool isArena)
		{
			if (BattleUI.ExistsInstance())
				BattleUI.Instance.Setup(game, ownPlayer, isArena);
			yield break;
		}

		/// <summary>Creates the view of a character; Current is the View.Character.</summary>
		public IEnumerator CreateCharacterView(Parameter param, List<TWeapon> weapons, List<TAccessory> accessories, bool isOwnPlayer)
		{
			var view = CreateView(param, isOwnPlayer);
			yield return view;
		}

		View.Character CreateView(Parameter param, bool isOwnPlayer)
		{
			var go = new GameObject((isOwnPlayer ? "Own_" : "Chr_") + param.MasterId);
			var view = go.AddComponent<View.Character>();
			view.localParam = param;
			return view;
		}

		/// <summary>
		/// The quest: level map, map, rules, the party (the first member is the own character), the
		/// map's characters, the quest conditions; then the game starts.
		/// </summary>
		IEnumerator SetupQuest(QuestController quest)
		{
			var battle = LocalBattle.Instance;
			var lmLoad = BattleSetupResource.LoadLevelMapFromQuestId(new int[] { quest.questId });
			yield return lmLoad;
			currLevelMap = ((LevelMap[])lmLoad.Current)[0] ?? new LevelMap();
			normalBgm = currLevelMap.bgm;
			yield return LoadMap(currLevelMap.mapName);
			currMap.spawn.aTeam = currLevelMap.allySpawn;
			var cfgLoad = BattleSetupResource.ConfigLoad("Config");
			yield return cfgLoad;
			var config = (GameConfig)cfgLoad.Current;
			if (currLevelMap.gameTime > 0) config.gameTime = currLevelMap.gameTime;
			battle.GameInit(config, new BattleOptionSetup(false));
			battle.model.spawnPoints[battle.ownTeam] = currMap.spawn.aTeam;
			for (int i = 0; i < quest.party.Count; i++)
			{
				var player = new Player { id = i + 1, team = battle.ownTeam, name = quest.party[i].Name, level = quest.party[i].Level };
				battle.model.EntryPlayer(player);
				var view = CreateView(quest.party[i], i == 0);
				battle.EntryCharacter(view, battle.ownTeam, player, player.id);
				view.Init();
				if (i == 0)
				{
					battle.ownPlayer = player;
					battle.ownCharacter = view;
				}
			}
			yield return LoadMapObjects(currLevelMap.mapName, 1);
			yield return LoadSequence();
			yield return SetupHud(battle.model, battle.ownPlayer, false);
			var terms = QuestTerms.Instance;
			terms.battle = battle;
			yield return StartCoroutine(terms.AccessMaster(quest.questId));
			battle.GameStart();
		}
	}
}
