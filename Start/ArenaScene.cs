using System.Collections.Generic;
using Realize.Battle.Controller;

namespace Realize.Start
{
    /// <summary>
    /// What the arena scene's data places ("ArenaBattleSetup", loaded once ArenaBattleSetup.Setup has named the match):
    /// the scene controller, the battle, its setup and connection, the HUD root, the arena controller with its cage
    /// assets, and the one sequencer whose start/win/lose entries name their timeline assets.
    /// </summary>
    public static class ArenaScene
    {
        public const string Name = "ArenaBattleSetup";

        public static void Build()
        {
            Scenes.Root<ArenaBattleScene>();
            var battle = Scenes.Root<ArenaBattle>();
            Scenes.Root<BattleUI>();
            var sequencer = Scenes.Root<BattleSequencer>();
            sequencer.sequences = new List<BattleSequencer.Entry>
            {
                new BattleSequencer.Entry { type = BattleSequencer.Type.ArenaStart, assetName = "seq_arena_start" },
                new BattleSequencer.Entry { type = BattleSequencer.Type.ArenaWin, assetName = "seq_arena_win" },
                new BattleSequencer.Entry { type = BattleSequencer.Type.ArenaLose, assetName = "seq_arena_lose" },
            };
            var battleSetup = Scenes.Root<BattleSetup>();
            battleSetup.sequencer = sequencer;
            var arena = Scenes.Root<ArenaController>();
            arena.battle = battle;
            arena.sequencer = sequencer;
            arena.spawnCageAllyName = "obj_arena_cage_ally";
            arena.spawnCageEnemyName = "obj_arena_cage_enemy";
            var setup = Scenes.Root<ArenaBattleSetup>();
            setup.battle = battle;
            setup.battleSetup = battleSetup;
            setup.connect = Scenes.Root<BattleConnect>();
            setup.arenaController = arena;
        }
    }
}
