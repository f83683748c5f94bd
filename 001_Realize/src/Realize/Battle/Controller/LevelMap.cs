using System;
using System.Collections.Generic;
using Realize.Battle.Model;

namespace Realize.Battle.Controller
{
	/// <summary>
	/// The level of one quest: its map, time, the characters and towers placed on it, and the
	/// player the quest forces (conditionalPlayer) with its companions.
	/// </summary>
	[Serializable]
	public class LevelMap
	{
		public string questName;
		public string mapName;
		public string bgm;
		public ushort gameTime;
		public LevelMapFunctions functions;
		public ConditionalPlayer conditionalPlayer = new ConditionalPlayer();
		public List<ConditionalPlayer> conditionalSubCharDatas = new List<ConditionalPlayer>();
		public List<CharacterEntry> characters = new List<CharacterEntry>();
		public List<TowerEntry> towers = new List<TowerEntry>();
		public Alignment allySpawn;

		/// <summary>Whether the pause menu offers the mission list, retry and retire.</summary>
		public bool ShowPauseMissionAndRetireButtons()
		{
			return (functions & LevelMapFunctions.HideMissionPauseRetireRestartButtons) == 0;
		}

		/// <summary>A forced player (MBattleCharacters id); masterId 0 = none.</summary>
		[Serializable]
		public class ConditionalPlayer
		{
			public int masterId;
			public int level = 1;

			public bool IsNone() { return masterId <= 0; }
		}

		/// <summary>A character placed on the map (MBattleCharacters id).</summary>
		[Serializable]
		public class CharacterEntry
		{
			public int masterId;
			public int level = 1;
			public Team team = Team.Neutral;
			public Alignment alignment;
			public int recovery;
			public CharacterSpecialFunctions specialFunctions;
		}

		/// <summary>A tower; guardians are indices into characters.</summary>
		[Serializable]
		public class TowerEntry
		{
			public string name;
			public Team team = Team.Neutral;
			public Alignment alignment;
			public int[] guardians = new int[0];
		}
	}
}
