/*
 * Runs the arena battle flow against a TestServer and a master.db written into a temporary data
 * folder. The constructor resets the engine, points DataPath there and writes two weapon rows.
 * Dispose restores every static it touched and deletes the folder. The first test follows a match
 * from BattleInit's HTTP answer through opening, countdown and time-up to the result scene. The
 * second checks how LoadSequence fills the sequencer, and Run drives a coroutine to its end on a
 * throwaway host object.
 */
using AssetBundles;
using Assets.API.User;
using Assets.UI.MoveScene;
using Realize.Battle.Controller;
using Realize.Battle.Model;
using Realize.Net.Master;
using Realize.Net.Model;
using Realize.Start;
using static Realize.Tests.TestDb;
using static Realize.Tests.TestSupport;

namespace Realize.Tests
{
    /// <summary>As Start joins them: a match from BattleInit (--arena), its scene, opening, countdown, loaded timelines.</summary>
    [Collection("Engine")]
    public class ArenaTests : IDisposable
    {
        /// <summary>
        /// Serves as the controller that the MyroomScene registration creates, so changing to that
        /// scene has something to load.
        /// </summary>
        class Menu : SceneControlerBase { }
        class Host : MonoBehaviour { }

        readonly string dir = Directory.CreateTempSubdirectory().FullName;
        readonly string oldDataPath = EngineHost.DataPath;
        readonly TestServer server = new TestServer();

        public ArenaTests()
        {
            EngineHost.Reset();
            EngineHost.DataPath = dir;
            // Weapon 7 has rarity 5 and weapon 8 rarity 2; Member equips these, and the first
            // test's rarity check depends on them.
            Table(MasterDb(Path.Combine(dir, "master.db")), new MWeapons { Id = 7, MRareId = 5 }, new MWeapons { Id = 8, MRareId = 2 });
        }

        public void Dispose()
        {
            // battleId is static, so it is cleared here; otherwise the next test would start with
            // this one's battle.
            ArenaStart.battleId = null;
            ABLoaderCache.instance.ForgetAll();
            EngineHost.Reset();
            EngineHost.DataPath = oldDataPath;
            Environment.SetEnvironmentVariable(MasterData.DbSetting, null);
            server.Dispose();
            Directory.Delete(dir, true);
        }

        static TArenaTeamMember Member(string name, int weaponId)
        {
            // A weaponId of 0 makes an NPC with no weapons; otherwise the hero carries the given
            // weapon first and weapon 7 second. For Member("me", 8) the test expects rarity 2,
            // weapon 8's, rather than weapon 7's 5; NPCs show 0.
            return new TArenaTeamMember
            {
                Name = name, MHeroId = 1, isNpcPlayer = weaponId == 0,
                TArenaTeamMemberHero = new TArenaTeamMemberHero { MHeroId = 1, Level = 2 },
                TArenaTeamMemberHeroEquipWeapons = weaponId == 0 ? new List<TArenaTeamMemberHeroEquipWeapon>()
                    : new List<TArenaTeamMemberHeroEquipWeapon> { new TArenaTeamMemberHeroEquipWeapon { MWeaponId = weaponId }, new TArenaTeamMemberHeroEquipWeapon { MWeaponId = 7 } },
                TArenaTeamMemberHeroEquipAccessories = new List<TArenaTeamMemberHeroEquipAccessory>(),
            };
        }

        /// <summary>A timeline asset: a prefab whose USSequencer plays for the given seconds.</summary>
        static GameObject Timeline(string name, float seconds)
        {
            var go = new GameObject(name);
            // DontDestroyOnLoad keeps the asset alive through the scene changes the tests make.
            UnityEngine.Object.DontDestroyOnLoad(go);
            go.AddComponent<USSequencer>().Duration = seconds;
            ABLoaderCache.instance.SetInArenaPolicy();
            ABLoaderCache.instance.Entry(name, go);
            return go;
        }

        [Fact]
        public void ArenaStart_RunsTheMatchFromBattleInit_ThroughOpeningCountdownAndTimeUp_ToTheResultScene()
        {
            server.Answer("/Api/Arena/BattleInit", new BattleInfo
            {
                MapId = 1, BattleId = 4, ATeamRoomNumber = "A1", BTeamRoomNumber = "B1",
                AMembers = new List<TArenaTeamMember> { Member("npc1", 0) },
                BMembers = new List<TArenaTeamMember> { Member("npc2", 0), Member("me", 8) },
            });
            // The home name "me" matches the third member, the second of team B, so the own
            // player's id is 3 and the joined room is B1.
            ApiUser.Instance.SetMyHomeResponse(new MyRoomIndexResponse { TPublicInfo = new TPublicInfo { Name = "me" } });
            Run(ABLoader.Init()); // the title scene's part at boot
            Timeline("seq_arena_start", 2f);
            Scenes.RegisterAll();
            EngineHost.RegisterScene("MyroomScene", () => new GameObject("menu").AddComponent<Menu>());
            ArenaStart.battleId = 4;
            ArenaStart.Begin();
            ChangeNextScene.Instance.ChangeNext("MyroomScene");

            var changer = ChangeNextScene.Instance;
            // BattleInit's answer comes over HTTP: each frame leaves it time to arrive.
            Assert.True(Until(() => { System.Threading.Thread.Sleep(1); return changer.IsSetupEnd && changer.CurrentSceneName == ArenaScene.Name; }));
            var battle = (ArenaBattle)LocalBattle.Instance;
            var ui = BattleUI.Instance;
            Assert.Equal(new[] { Team.A, Team.B, Team.B }, battle.model.players.Select(p => p.team));
            Assert.Equal(3, battle.ownPlayer.id);
            Assert.Equal(new[] { 0, 0, 2 }, battle.model.players.Select(p => p.ownCharacter.view.currentWeaponRarity));
            Assert.Equal("B1", PhotonNetwork.room.Name);
            // The opening timeline plays with the HUD hidden; the countdown follows it.
            var shown = new List<string>();
            var message = MessageShow.Instance.messageText;
            Assert.True(Until(() =>
            {
                // Each text is recorded once, when it first appears. "GO!" is stored with the
                // HUD's alpha, so "GO! 1" means the HUD was fully shown by then. Until any text is
                // recorded, alpha must be 0 on every frame.
                if (message.text != "" && !shown.LastOrDefault("").StartsWith(message.text)) shown.Add(message.text + (message.text == "GO!" ? " " + ui.canvasGroup.alpha : ""));
                if (shown.Count == 0) Assert.Equal(0f, ui.canvasGroup.alpha);
                return battle.model.IsEnd;
            }));
            Assert.Equal(new[] { "3", "2", "1", "GO! 1" }, shown);
            // Elapsed match time must equal the config's gameTime to one decimal place.
            Assert.Equal(BattleSetupResource.LoadJson<GameConfig>("Config").gameTime, battle.model.time.elapsed, 1);
            Assert.Equal(BattleSequencer.Type.ArenaLose, ArenaController.Instance.sequencer.lastPlayed);
            Assert.True(Until(() => changer.IsSetupEnd && changer.CurrentSceneName == "BattleResult"));
        }

        [Fact]
        public void LoadSequence_HandsAnInstanceOfEachNamedTimelineToTheSequencer_AMissingOneStaysEmpty()
        {
            Run(ABLoader.Init());
            var prefab = Timeline("seq_win", 1f);
            var setup = new GameObject("setup").AddComponent<BattleSetup>();
            setup.sequencer.sequences = new List<BattleSequencer.Entry>
            {
                new BattleSequencer.Entry { type = BattleSequencer.Type.ArenaWin, assetName = "seq_win" },
                new BattleSequencer.Entry { type = BattleSequencer.Type.ArenaLose, assetName = "seq_missing" },
            };
            Run(setup.LoadSequence());
            Assert.True(setup.sequenceLoaded);
            var win = setup.sequencer.sequences[0].sequencer;
            // The sequencer is a fresh instance, not the prefab's own component; the entry naming
            // a missing asset keeps a null sequencer.
            Assert.NotSame(prefab.GetComponent<USSequencer>(), win);
            Assert.Null(setup.sequencer.sequences[1].sequencer);
            var play = setup.sequencer.SequencePlay(BattleSequencer.Type.ArenaWin);
            // The first step starts playback; Until then steps the routine until the 1-second
            // timeline ends, within the limit of 60.
            Assert.True(play.MoveNext());
            Assert.True(win.IsPlaying);
            Assert.True(Until(() => !play.MoveNext(), 60));
            // Playing a type whose sequencer is null ends at once.
            Assert.False(setup.sequencer.SequencePlay(BattleSequencer.Type.ArenaLose).MoveNext());
        }

        static void Run(IEnumerator routine)
        {
            bool done = false;
            // Then runs the routine and sets done after it; Until steps frames until that happens,
            // and the assert fails if it never does.
            new GameObject("host").AddComponent<Host>().StartCoroutine(Then(routine, () => done = true));
            Assert.True(Until(() => done));
        }
    }
}
