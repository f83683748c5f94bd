/*
 * Drives the game's hero, weapon and treasure hunt screens against a local test server and a small
 * master database, then checks both the UI text the screens produce and the request bodies they
 * send. Each test gets a fresh engine and server from the constructor, which fills the master
 * tables and registers the scenes. Dispose tears all of it down again. Reflection helpers read
 * private fields and walk base types, and Until pumps engine frames until a condition holds.
 * OpenTop loads the treasure hunt top with four teams in known states, and the treasure hunt tests
 * build on that. The weapon, popup, icon and model tests instead create components directly and
 * feed them data.
 */
using System.Reflection;
using System.Threading;
using Assets.API.User;
using Assets.Game.Common;
using Assets.Game.Common.Info;
using Assets.Game.Common.Lists;
using Assets.Game.Arena.ArenaRoom.Info.HeroInfo;
using Assets.Game.Common.Sort;
using Assets.Game.Hero;
using Assets.Game.TreasureHunt.Common;
using Assets.Game.TreasureHunt.Common.Data;
using Assets.Game.TreasureHunt.Common.Formation;
using Assets.Game.TreasureHunt.Top;
using Assets.Game.TreasureHunt.Top.Area;
using Assets.Game.TreasureHunt.Top.Party;
using Assets.Game.TreasureHunt.Top.Spot;
using Assets.UI.Button;
using Assets.UI.Dialog;
using Assets.UI.MoveScene;
using Realize.Api.Models.Enums;
using Realize.Net.Api;
using Realize.Net.Master;
using Realize.Net.Model;
using UnityEngine.UI;
using static Realize.Tests.TestDb;
using static Realize.Tests.TestSupport;

namespace Realize.Tests
{
    /// <summary>Treasure hunt top, weapon row and panel, skill popups, icon lists, model preview.</summary>
    [Collection("Engine")]
    public class HeroTests : IDisposable
    {
        /// <summary>
        /// Empty scene controller. The result and log scenes are registered with it, so a change
        /// into those scenes can finish setup without loading real content.
        /// </summary>
        class Scene : SceneControlerBase { }

        /// <summary>
        /// Fake HTTP server. Tests queue answers on it by path and read back the request bodies the
        /// game sent.
        /// </summary>
        readonly TestServer server;
        /// <summary>
        /// Captured when the instance is built so that Dispose can restore the engine data path,
        /// which one test points at the server folder.
        /// </summary>
        readonly string savedData = EngineHost.DataPath;

        /// <summary>
        /// Each test starts from a reset engine with a master database in the server folder. The
        /// master data is sized for the assertions: weapon 1 grows linearly from level 1 to level
        /// 10 at curve 1, and passive 8 scales from 10 to 100 over ten levels. Area 2 needs quest
        /// 50, so it stays hidden while no cleared quests are answered.
        /// </summary>
        public HeroTests()
        {
            EngineHost.Reset();
            server = new TestServer();
            var db = MasterDb(Path.Combine(server.Folder, "master.db"));
            // MaxLevelLimit 10 and MaxExp 900 make level 10 the full exp bar that the row test
            // expects.
            Table(db, new MWeapons { Id = 1, Name = "Sword", EvoName = "Blade", MStyleId = 1, MElementId = 1, MRareId = 3, MaxLevelLimit = 10, MaxExp = 900, ExpCurve = 1 });
            Table(db, new MStyles { Id = 1, Name = "剣" });
            Table(db, new MElements { Id = 1, Name = "火" });
            // Two growth points for weapon 1. A level in between is read off the straight line
            // between them: level 4 gives Atk 10 + 90 × 3/9 = 40 and Vitality 20 + 180 × 3/9 = 80.
            Table(db, new MWeaponGrowthPositions { Id = 1, MWeaponId = 1, Level = 1, Atk = 10, Def = 5, Intelligence = 3, Vitality = 20, Curve = 1 },
                new MWeaponGrowthPositions { Id = 2, MWeaponId = 1, Level = 10, Atk = 100, Def = 50, Intelligence = 30, Vitality = 200, Curve = 1 });
            Table(db, new MWeaponActiveSkills { Id = 7, Name = "Slash", Description = "Deals {damage}% damage" });
            // Passive 8 at level 5 of 10 resolves its placeholder to 10 + 90 × 4/9 = 50, which the
            // weapon panel test reads as "up50". Passive 9 is the set bonus named by hero 1's
            // motif accessories.
            Table(db, new MPassiveSkills { Id = 8, Name = "Guard", Description = "up{倍率(%)}", MaxLevel = 10, EffectType = (int)Realize.Battle.Model.Passive.PassiveEffectType.AttackUp, EffectMinValue_1 = 10, EffectMaxValue_1 = 100 },
                new MPassiveSkills { Id = 9, Name = "Motif set", Description = "set" });
            // Hero 1 lists accessories 1, 2 and 3 as its motif set with passive 9 as the full-set
            // bonus. Hero 2 has rarity 5 and role 2, which the sort and filter tests use to split
            // the heroes into two groups.
            Table(db, new MHeroes { Id = 1, Name = "Ann", MRareId = 3, MRoleId = 1, HeroSkillName = "Rally", MotifMAccessoryId_1 = 1, MotifMAccessoryId_2 = 2, MotifMAccessoryId_3 = 3, MotifAccessoryAllSetMPassiveSkillId = 9,
                HpCurve = 1, MpCurve = 1, AtkCurve = 1, DefCurve = 1, MAtkCurve = 1, MDefCurve = 1 },
                new MHeroes { Id = 2, Name = "Bob", MRareId = 5, MRoleId = 2, HpCurve = 3, MpCurve = 3, AtkCurve = 3, DefCurve = 3, MAtkCurve = 3, MDefCurve = 3 });
            Table(db, new MAccessories { Id = 1, Name = "Ring" }, new MAccessories { Id = 2, Name = "Cape" }, new MAccessories { Id = 3, Name = "Boots" }, new MAccessories { Id = 4, Name = "Hat" });
            // Immediate return is priced at 10 jewels per 30-minute block, and a team holds at
            // most three heroes.
            Table(db, new MGameParameters { Id = 1, GameParameterType = (int)GameParameterType.TreasureHuntImmediateMinute, Param = 30 },
                new MGameParameters { Id = 2, GameParameterType = (int)GameParameterType.TreasureHuntImmediateJewelNum, Param = 10 },
                new MGameParameters { Id = 3, GameParameterType = (int)GameParameterType.TreasureHuntTeamHeroNumber, Param = 3 },
                new MGameParameters { Id = 4, GameParameterType = (int)GameParameterType.BattleParameterCurve, Param = 1 });
            // Only area 1 can show. Area 2 requires quest 50, and OpenTop answers an empty
            // ClearMQuestIds.
            Table(db, new MTreasureHuntAreas { Id = 1, Name = "Forest" }, new MTreasureHuntAreas { Id = 2, Name = "Cave", ReleaseMQuestId = 50 });
            Table(db, new MTreasureHuntAreaSpots { Id = 5, MTreasureHuntAreaId = 1, Name = "Lake" }, new MTreasureHuntAreaSpots { Id = 6, MTreasureHuntAreaId = 1, Name = "Hill" });
            // Error code "X" is in the error table, so an answer carrying it is treated as a known
            // server error by the tests that send it.
            Table(db, new MErrors { Id = 1, ErrorCode = "X", Type = 0 });
            // The top scene uses its real builder. The result and log scenes only need to finish
            // loading so that SceneReady can see the change happen.
            EngineHost.RegisterScene("TreasureHuntTop", global::Realize.Start.Scenes.Builders["TreasureHuntTop"]);
            EngineHost.RegisterScene("TreasureHuntResult", () => new GameObject("r").AddComponent<Scene>());
            EngineHost.RegisterScene("TreasureHuntLog", () => new GameObject("l").AddComponent<Scene>());
        }

        /// <summary>
        /// Undoes every global the tests touch: engine state, the server, the master DB environment
        /// setting, the asset bundle base URL and the data path. The next test in the "Engine"
        /// collection then starts clean.
        /// </summary>
        public void Dispose()
        {
            EngineHost.Reset();
            server.Dispose();
            Environment.SetEnvironmentVariable(MasterData.DbSetting, null);
            AssetBundles.ABLoader.bundleBaseURL = null;
            EngineHost.DataPath = savedData;
        }

        /// <summary>
        /// Runs engine frames until done returns true or the frame budget is used up, and returns
        /// whether it succeeded. The 1 ms sleep in each frame gives work outside the frame loop,
        /// such as server replies, time to land, so 3000 frames last at least about three seconds.
        /// </summary>
        static bool Until(Func<bool> done, int frames = 3000)
        {
            return EngineHost.RunUntil(() => { Thread.Sleep(1); return done(); }, frames);
        }

        /// <summary>
        /// Copies the bodies of requests sent to path, in arrival order. The copy is made with
        /// ToList inside the lock on the request list, so callers never enumerate the list while it
        /// changes.
        /// </summary>
        List<string> Bodies(string path)
        {
            lock (server.Requests) return server.Requests.Where(r => r.Path == path).Select(r => r.Body).ToList();
        }

        /// <summary>
        /// Reads a field of any visibility by name. It walks up the base types because GetField
        /// with NonPublic does not return private fields declared on a base class. It throws
        /// MissingFieldException when no type in the chain declares the field, and the cast throws
        /// when T does not match.
        /// </summary>
        static T F<T>(object o, string name)
        {
            for (var t = o.GetType(); t != null; t = t.BaseType)
            {
                var f = t.GetField(name, BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public);
                if (f != null) return (T)f.GetValue(o);
            }
            throw new MissingFieldException(name);
        }

        /// <summary>
        /// A scene counts as ready only when it is current, its setup has finished and no change is
        /// in progress. Checking the name alone would pass while the old scene is still tearing
        /// down.
        /// </summary>
        static bool SceneReady(string name)
        {
            var c = ChangeNextScene.Instance;
            return c.CurrentSceneName == name && c.IsSetupEnd && !c.IsChanging;
        }

        // ---- treasure hunt top ----

        static string Team(int id, int no, string heroes, string hunting = null)
        {
            // Builds one team's JSON by string concatenation. A null hunting string concatenates
            // as empty, so a team at home gets an empty TTreasureHuntings array.
            return "{\"Id\":" + id + ",\"TeamNo\":" + no + ",\"TTreasureHuntTeamHeros\":[" + heroes + "],\"TTreasureHuntings\":[" + hunting + "]}";
        }

        static string Hunting(int team, double minutes, int spot = 5)
        {
            // ReturnTime is local now plus minutes, written without a zone. A negative value makes
            // a hunt that has already ended, which the top shows as "帰還", and 95.5 gives a return
            // still 95.5 minutes away.
            return "{\"TTreasureHuntTeamId\":" + team + ",\"MTreasureHuntAreaSpotId\":" + spot + ",\"ReturnTime\":\"" + DateTime.Now.AddMinutes(minutes).ToString("yyyy-MM-ddTHH:mm:ss") + "\"}";
        }

        /// <summary>Teams: 1 {101,102} and 2 {} at home, 3 out for minutesLeft at spot 5 (with logs), 4 back.</summary>
        TreasureHuntTop OpenTop(double minutesLeft = 95.5)
        {
            // Team 13 gets a log group with two logs, which is what shows its panel's log button.
            // Area 1's clear count of 4 appears in its label as "Forest 4". Public info P9 is the
            // only helper offered.
            server.Answer("/api/TreasureHunt/Info", "{\"TTreasureHuntTeams\":[" + Team(11, 1, "{\"THeroId\":101},{\"THeroId\":102}") + "," + Team(12, 2, "")
                + "," + Team(13, 3, "{\"THeroId\":103}", Hunting(13, minutesLeft)) + "," + Team(14, 4, "{\"THeroId\":104}", Hunting(14, -1, 7)) + "],"
                + "\"TTreasureHuntLogGroups\":[{\"TTreasureHuntTeamId\":13,\"LogCount\":2}],\"ClearMQuestIds\":[],"
                + "\"TTreasureHuntClearStates\":[{\"MTreasureHuntAreaId\":1,\"ClearCount\":4}],\"TPublicInfos\":[{\"PublicId\":\"P9\",\"Name\":\"Helper\"}]}");
            // Every team hero maps to a hero entry with no equipment, so the panels and the
            // formation list can resolve all four ids.
            ApiUser.Instance.UpdateTHeros(new[] { 101, 102, 103, 104 }.Select(i => new THero { Id = i, MHeroId = 1, THeroEquipWeapons = new List<THeroEquipWeapon>(), THeroEquipAccessorys = new List<THeroEquipAccessory>() }).ToList());
            ChangeNextScene.Instance.ChangeNext("TreasureHuntTop");
            Assert.True(Until(() => SceneReady("TreasureHuntTop")));
            // Returns once the top scene has fully set up. The caller then reaches its parts
            // through their singletons.
            return UnityEngine.Object.FindObjectOfType<TreasureHuntTop>();
        }

        static TreasureHuntTeamPanel TeamPanel(int index)
        {
            // Index 0 to 3 is teams 1 to 4, in the order OpenTop answers them.
            return F<List<TreasureHuntTeamPanel>>(TreasureHuntArea.Instance, "teamPanels")[index];
        }

        static UIButton Panel(Transform root, string label)
        {
            // Picks the first child panel whose label starts with the text, so "Forest" matches
            // "Forest 4". First throws when no label matches.
            return root.Cast<Transform>().Select(t => t.GetComponent<TreasureHuntPanel>()).First(p => p.label.text.StartsWith(label)).button;
        }

        [Fact] // Area -> spot -> party -> start; the team panels show each team's state
        public void TreasureHuntTop_StartsAHuntFromASpotAndReloads()
        {
            OpenTop();
            var area = TreasureHuntArea.Instance;
            // Only one area panel exists because Cave is still locked. Its label carries the clear
            // count.
            var areas = F<Transform>(area, "areaRoot").Cast<Transform>().Select(t => t.GetComponent<TreasureHuntPanel>().label.text).ToList();
            Assert.Equal(new[] { "Forest 4" }, areas);  // Cave waits for quest 50
            // Teams 1 and 2 wait at home, team 3 has 95.5 minutes left, and team 4's return time
            // has passed.
            Assert.Equal(new[] { "待機中", "待機中", "探索中", "帰還" }, Enumerable.Range(0, 4).Select(i => TeamPanel(i).stateText.text));
            Assert.True(TeamPanel(2).logButton.gameObject.activeSelf);
            Assert.False(TeamPanel(0).logButton.gameObject.activeSelf);

            // Area, then spot, then party. Each step waits until the next view is active, because
            // the views switch over several frames.
            Click(Panel(F<Transform>(area, "areaRoot"), "Forest"));
            Assert.True(Until(() => TreasureHuntSpot.Instance.gameObject.activeSelf && !area.gameObject.activeSelf));
            Click(Panel(F<Transform>(TreasureHuntSpot.Instance, "spotRoot"), "Hill"));
            var party = TreasureHuntParty.Instance;
            Assert.True(Until(() => party.gameObject.activeSelf));
            // The party opens on team 1, which is the team the start request later names.
            Assert.Equal("1", F<Text>(party, "teamText").text);
            Click(F<UIButton>(party, "helperButton"));
            // The helper list comes from TPublicInfos. Choosing "Helper" writes its name back into
            // the party and closes the helper view.
            Click(Panel(F<Transform>(Assets.Game.TreasureHunt.Common.Helper.TreasureHuntHelper.Instance, "panelRoot"), "Helper"));
            Assert.Equal("Helper", F<Text>(party, "helperText").text);
            Assert.True(Until(() => party.gameObject.activeSelf && !Assets.Game.TreasureHunt.Common.Helper.TreasureHuntHelper.Instance.gameObject.activeSelf));
            server.Answer("/api/TreasureHunt/ExecStart", "{}");
            // After ExecStart the top reloads, which is why the Info request count reaches 2. The
            // body holds the chosen spot (Hill is 6), the team number and the helper's public id.
            Click(F<UIButton>(party, "startButton"));
            Assert.True(Until(() => Bodies("/api/TreasureHunt/Info").Count == 2 && SceneReady("TreasureHuntTop")));
            Assert.Equal(new[] { "{\"MTreasureHuntAreaSpotId\":6,\"TeamNo\":1,\"PublicId\":\"P9\"}" }, Bodies("/api/TreasureHunt/ExecStart"));
        }

        [Fact] // A team without heroes does not start
        public void TreasureHuntTop_StartWithAnEmptyTeamOpensDialog22()
        {
            OpenTop();
            var party = TreasureHuntParty.Instance;
            // Stepping to team 2, which has no heroes, makes start open dialog 22 instead of
            // sending a request. The five extra frames give any request a chance to go out before
            // the empty check.
            Click(F<UIButton>(party, "nextTeamButton"));
            Assert.Equal("2", F<Text>(party, "teamText").text);
            Click(F<UIButton>(party, "startButton"));
            Assert.Equal(22, DialogControler.Instance.CurrentDialog.Id);
            EngineHost.Run(5);
            Assert.Empty(Bodies("/api/TreasureHunt/ExecStart"));
        }

        [Theory] // Return goes to the result scene; a return the server refuses stays on the top
        [InlineData("{}", true)]
        [InlineData("{\"ErrorCode\":\"X\"}", false)]
        public void TreasureHuntTop_ReturnGoesToTheResultOnlyWhenAccepted(string answer, bool stored)
        {
            OpenTop();
            server.Answer("/api/TreasureHunt/ExecReturn", answer);
            // Team panel 3 is team 4 (id 14), whose hunt has ended, so its return request carries
            // TeamNo 4. The team id is stored before the answer arrives. The result scene opens,
            // and the response is kept, only for an answer without an error code.
            Click(TeamPanel(3).returnButton);
            Assert.True(Until(() => Bodies("/api/TreasureHunt/ExecReturn").Count == 1));
            Assert.Equal(new[] { "{\"TeamNo\":4}" }, Bodies("/api/TreasureHunt/ExecReturn"));
            Assert.Equal(stored, Until(() => SceneReady("TreasureHuntResult")));
            Assert.Equal(14, TreasureHuntData.Instance.teamId);
            Assert.Equal(stored, TreasureHuntData.Instance.responseReturn != null);
        }

        [Theory] // The team panel's log button, or the spot a team is searching, opens that team's log
        [InlineData(false)]
        [InlineData(true)]
        public void TreasureHuntTop_LogOpensTheTeamsLog(bool fromSpot)
        {
            OpenTop();
            // Lake is spot 5, where team 3 (id 13) is hunting. Tapping it opens the same team log
            // as team 3's panel button.
            if (fromSpot)
            {
                Click(Panel(F<Transform>(TreasureHuntArea.Instance, "areaRoot"), "Forest"));
                Assert.True(Until(() => TreasureHuntSpot.Instance.gameObject.activeSelf));
                Click(Panel(F<Transform>(TreasureHuntSpot.Instance, "spotRoot"), "Lake"));
            }
            else Click(TeamPanel(2).logButton);
            Assert.True(Until(() => SceneReady("TreasureHuntLog")));
            Assert.Equal(13, TreasureHuntData.Instance.teamId);
        }

        [Theory] // Immediate return costs a block's price per whole block left, at least one
        [InlineData(95.5, "30")]
        [InlineData(10, "10")]
        [InlineData(-5, "10")]
        public void TreasureHuntTop_ImmediateReturnCostsJewelsByTimeLeft(double minutes, string price)
        {
            // Price = 10 × the number of whole 30-minute blocks left, at least one. 95.5 minutes
            // gives 3 blocks and 30 jewels. 10 minutes gives 0 blocks, raised to 1, so 10 jewels.
            // An already elapsed time also costs 10.
            OpenTop(minutes);
            ApiUser.Instance.SetManaJewel(30);
            // Team panel 2 is team 3, the one still out, so the request carries TeamNo 3. Dialog
            // 11 shows the price as its whole message.
            Click(TeamPanel(2).achieveButton);
            var dialog = DialogControler.Instance.CurrentDialog;
            Assert.Equal(11, dialog.Id);
            Assert.Equal(price, dialog.messageText.text);
            server.Answer("/api/TreasureHunt/ExecImmediateReturn", "{\"NowManaJewel\":77}");
            Click(dialog.okButton);
            Assert.True(Until(() => SceneReady("TreasureHuntResult")));
            Assert.Equal(new[] { "{\"TeamNo\":3}" }, Bodies("/api/TreasureHunt/ExecImmediateReturn"));
            // The jewel count afterwards is the server's NowManaJewel, not 30 minus the price.
            Assert.Equal(77, ApiUser.Instance.GetManaJewel());
        }

        [Theory] // The price dialog's cancel only closes it; with fewer jewels than the price its OK opens the shop instead
        [InlineData(false)]
        [InlineData(true)]
        public void TreasureHuntTop_ImmediateReturnCanBeDeclinedAndAShortPurseGoesToTheShop(bool ok)
        {
            OpenTop();
            // Each case pairs a purse with a button. With 30 jewels against the default price of
            // 30, cancel closes the dialog. With 29, OK opens the IAP shop. Neither case sends
            // ExecImmediateReturn or leaves the top scene.
            ApiUser.Instance.SetManaJewel(ok ? 29 : 30);
            Click(TeamPanel(2).achieveButton);
            var dialog = DialogControler.Instance.CurrentDialog;
            Assert.True(dialog.cancelButton.gameObject.activeSelf);
            Click(ok ? dialog.okButton : dialog.cancelButton);
            EngineHost.Run(10);
            Assert.Equal((false, ok), (DialogControler.Instance.isShowDialog, UnityEngine.Object.FindObjectOfType<Assets.Game.Shop.ShopIAPScene>() != null));
            Assert.True(SceneReady("TreasureHuntTop"));
            Assert.Empty(Bodies("/api/TreasureHunt/ExecImmediateReturn"));
        }

        [Theory] // A formed team takes its heroes from the other teams; an unknown team is added
        [InlineData(2, "1:1,2:1,3:1,4:1")]
        [InlineData(9, "1:1,2:0,3:1,4:1,9:1")]
        public void TreasureHuntTop_FormationMovesHeroesBetweenTeams(int answeredNo, string counts)
        {
            OpenTop();
            // Team panel 1 is team 2 (id 12), which starts empty.
            Click(TeamPanel(1).formationButton);
            var formation = TreasureHuntFormation.Instance;
            Assert.True(Until(() => formation.gameObject.activeSelf));
            var heroes = F<Transform>(formation, "heroRoot").Cast<Transform>().Select(t => t.GetComponent<TreasureHuntPanel>().button).ToList();
            Click(heroes.First(b => (int)b.GetArgument == 101));
            // Only heroes 101 and 102 are offered, because 103 and 104 belong to teams that are
            // out. Clicking 101 adds it, and clicking 102 twice adds it and then removes it,
            // leaving 101 only.
            Assert.Equal(new[] { 101, 102 }, heroes.Select(b => (int)b.GetArgument));  // 103 and 104 are out hunting
            Click(heroes[1]);
            Click(heroes[1]);
            Assert.Equal(new int?[] { 101 }, formation.GetHeroIds);
            // The answer's TeamNo decides where the formed team lands. With 2 it replaces team 2,
            // so team 1 keeps only 102. With 9, which no loaded team has, the team is appended and
            // team 2 is left at zero heroes.
            server.Answer("/api/TreasureHunt/TeamOrganization", "{\"TTreasureHuntTeam\":" + Team(12, answeredNo, "{\"THeroId\":101}") + "}");
            Click(F<UIButton>(formation, "decideButton"));
            Assert.True(Until(() => TreasureHuntArea.Instance.gameObject.activeSelf && !formation.gameObject.activeSelf));
            Assert.Equal(new[] { "{\"TeamNo\":2,\"THeroIds\":[101]}" }, Bodies("/api/TreasureHunt/TeamOrganization"));
            var teams = TreasureHuntData.Instance.GetTTreasureHuntTeams;
            Assert.Equal(new int?[] { 102 }, teams[0].TTreasureHuntTeamHeros.Select(h => h.THeroId));
            Assert.Equal(counts, string.Join(",", teams.Select(t => t.TeamNo + ":" + t.TTreasureHuntTeamHeros.Count)));
            // Team 1's panel now counts one member, after 101 moved out of it.
            Assert.Equal("1", TeamPanel(0).memberText.text);
        }
        // ---- weapon row ----

        static TWeapon Weapon(int id, int level, double exp, bool favorite = false)
        {
            // Every weapon shares master weapon 1 and carries active skill 7 at level 2 and
            // passive 8 at level 5. The base stats 25 and 21 are the left side of the stat preview
            // arrows.
            return new TWeapon { Id = id, MWeaponId = 1, Level = level, Exp = exp, IsFavorite = favorite, LimitBreakCount = 2, BaseAtk = 25, BaseDef = 6, BaseVitality = 21, BaseIntelligence = 4,
                IsActiveSkill = true, MWeaponActiveSkillId = 7, ActiveSkillLevel = 2, IsPassiveSkill = true, MPassiveSkillId = 8, PassiveSkillLevel = 5, IsEvolution = false };
        }

        static WeaponDetailItem Row(TWeapon weapon)
        {
            // The row is built with Init and then SetData on a bare component, so the test needs
            // no prefab.
            var item = new GameObject("row").AddComponent<WeaponDetailItem>();
            item.Init();
            item.SetData(weapon);
            return item;
        }

        [Theory] // Exp bar and exp still needed from the calculator's thresholds (lv n: 100*(n-1)); full at max level
        [InlineData(5, 450, 0.5f, "50")]
        [InlineData(5, 500, 0f, "100")]
        [InlineData(10, 900, 1f, "0")]
        public void WeaponDetailItem_ShowsExpProgressFromTheThresholds(int level, double exp, float slider, string text)
        {
            // The thresholds put level 5 at 400 exp and level 6 at 500. Exp 450 is halfway, so the
            // bar reads 0.5 with 50 to go. Exp 500 sits on the next threshold, so the bar restarts
            // at 0 with 100 to go. At the level-10 cap the bar is full and shows 0.
            var item = Row(Weapon(1, level, exp));
            Assert.Equal(slider, F<Slider>(item, "expSlider").normalizedValue, 3);
            Assert.Equal(text, F<Text>(item, "expText").text);
            Assert.Equal(("Sword", "10", "剣", "火", "2"), (F<Text>(item, "nameText").text, F<Text>(item, "maxLvText").text,
                F<Text>(item, "weaponKindText").text, F<Text>(item, "elementText").text, F<Text>(F<LimitBreakCountInfo>(item, "limitBreakInfo"), "countText").text));
            Assert.Equal(1, item.GetTWeaponId());
            // After RemoveData the row reports weapon id 0.
            item.RemoveData();
            Assert.Equal(0, item.GetTWeaponId());
        }

        [Theory] // The preview of stats at a level, from the growth positions, clamped to the max level
        [InlineData(4, "25<color=#FEB7B8FF> → 40</color>", "21<color=#FEB7B8FF> → 80</color>")]
        [InlineData(99, "25<color=#FEB7B8FF> → 100</color>", "21<color=#FEB7B8FF> → 200</color>")]
        public void WeaponDetailItem_PreviewsStatsAtALevel(int level, string atk, string vit)
        {
            // The current base stat is shown with the stat at the chosen level after a coloured
            // arrow. Level 99 is clamped to the max level 10, giving the level-10 growth values
            // 100 and 200.
            var item = Row(Weapon(1, 3, 200));
            item.SetAfterLv(level);
            Assert.Equal((atk, vit), (F<Text>(item, "atkText").text, F<Text>(item, "physicalText").text));
        }

        [Theory] // Favourite flips at once and sends every favourite's id; the buttons come back only on success
        [InlineData("{}", true)]
        [InlineData("{\"ErrorCode\":\"X\"}", false)]
        public void WeaponDetailItem_FavoriteGoesThroughTheApi(string answer, bool ok)
        {
            // Weapon 2 is already a favourite, so after weapon 1 flips on, the request lists ids 1
            // and 2.
            var weapons = new List<TWeapon> { Weapon(1, 3, 200), Weapon(2, 3, 200, true), Weapon(3, 3, 200) };
            ApiUser.Instance.UpdateTWeapons(weapons);
            var item = Row(weapons[0]);
            bool? asked = null;
            item.onClickFavoriteCallback = f => asked = f;
            server.Answer("/api/Weapon/Favorite", answer);
            var fav = F<UIButton>(item, "favoriteButton");
            Click(fav);
            // The flag and the callback change before any reply. The wait then ends on either the
            // button coming back or an error dialog opening.
            Assert.True(weapons[0].IsFavorite);
            Assert.True(asked);
            Assert.True(Until(() => Bodies("/api/Weapon/Favorite").Count == 1 && (ok ? fav.enabled : DialogControler.Instance.isShowDialog)));
            Assert.Equal("{\"TWeaponIds\":[1,2]}", Bodies("/api/Weapon/Favorite")[0]);
            // With an error answer the favourite button stays disabled and the remove button stays
            // hidden.
            Assert.Equal(ok, fav.enabled);
            Assert.Equal(ok, F<UIButton>(item, "removefavButton").gameObject.activeSelf);
        }
        // ---- weapon panel ----

        [Fact] // The panel's sections from an owned weapon; favourite pushes reach the chained panel, SetFavo does not
        public void WeaponInfo_FillsItsSectionsAndTheChainedPanel()
        {
            ApiUser.Instance.UpdateTWeapons(new List<TWeapon> { Weapon(1, 5, 450) });
            // Pointing the data path at the server folder lets the skill file requested for active
            // skill 7 be served from there.
            EngineHost.DataPath = server.Folder;
            server.Answer("Resources/BattleData/WeaponActiveSkill/7", "{\"skills\":[{\"damage\":[100,200,300]}]}");
            int depth = EngineHost.PlaceholderDepth;
            // Raised only while the panel is built and restored in finally, so a failure here
            // cannot leave other tests with the changed depth.
            EngineHost.PlaceholderDepth = 3;
            WeaponInfo info;
            try { info = new GameObject("info").AddComponent<WeaponInfo>(); }
            finally { EngineHost.PlaceholderDepth = depth; }
            var more = F<WeaponInfo>(info, "moreWeaponInfo");
            // The chained panel's own chain link and basic section are cleared before
            // UpdateParameter runs. The assertions then read its status and favourite sections
            // only.
            Set(more, "moreWeaponInfo", null);
            Set(more, "infoBasic", null);

            info.UpdateParameter(1);
            var basic = F<WeaponInfoBasic>(info, "infoBasic");
            Assert.Equal(("Sword", "5", "5", "10", "50", "2"), (F<Text>(basic, "nameText").text, F<Text>(basic, "levelText").text,
                F<Text>(F<UINumber>(basic, "levelNumber"), "numberText").text, F<Text>(basic, "maxLevelText").text, F<Text>(basic, "expText").text,
                F<Text>(F<LimitBreakCountInfo>(basic, "limitBreakCount"), "countText").text));
            // Level 5 with 450 exp gives the same 0.5 bar and 50 remaining as the weapon row.
            Assert.Equal(0.5f, info.GetExpBar().normalizedValue, 3);
            Assert.Equal("25", F<Text>(F<WeaponInfoStatus>(more, "infoStatus"), "atkText").text);
            var active = F<WeaponInfoSkill>(info, "infoActiveSkill");
            var passive = F<WeaponInfoSkill>(info, "infoPassiveSkill");
            Assert.Equal(("Slash", "2"), (F<Text>(active, "nameText").text, F<Text>(active, "levelText").text));
            // The active description loads asynchronously. At level 2 it takes the second damage
            // value, 200, out of [100, 200, 300].
            Assert.True(Until(() => F<Text>(active, "descriptionText").text == "Deals 200% damage", 10));
            Assert.Equal(("Guard", "up50"), (F<Text>(passive, "nameText").text, F<Text>(passive, "descriptionText").text));

            bool? pushed = null;
            info.SetPushFavo(o => pushed = (bool)o);
            // A press on the chained panel's favourite button reaches the outer panel's push
            // callback. SetFavo, by contrast, marks only the outer panel's section.
            Click(F<UIButton>(F<ItemInfoFavorite>(more, "infoFavorite"), "favoriteButton"));
            Assert.True(pushed);
            info.SetFavo(true);
            Assert.True(F<GameObject>(F<ItemInfoFavorite>(info, "infoFavorite"), "onMark").activeSelf);
            Assert.False(F<GameObject>(F<ItemInfoFavorite>(more, "infoFavorite"), "onMark").activeSelf);
        }
        // ---- skill popups ----

        static GameObject Prefab<T>() where T : Component
        {
            // Bare object with a single component. The popup uses it as a prefab for its tab
            // items.
            var go = new GameObject(typeof(T).Name);
            go.AddComponent<T>();
            return go;
        }

        [Theory] // Tabs built when first shown: the hero, up to 2 weapons (the first main), up to 3 accessories and the motif set's name
        [InlineData(3, "Motif set")]
        [InlineData(4, "")]
        public void SkillInfoPopup_BuildsItsTabs(int thirdAccessory, string setEffect)
        {
            // Three weapons are equipped but only two shown, and four accessories but only three,
            // the last being a repeat of 1. Accessories 1, 2 and 3 match hero 1's motif set, so
            // the set name appears. Swapping in 4 leaves the text empty, while the set effect area
            // stays active either way.
            var hero = new THero { Id = 1, MHeroId = 1,
                THeroEquipWeapons = new[] { 1, 2, 3 }.Select(i => new THeroEquipWeapon { Id = i, TWeapon = Weapon(i, i, 0) }).ToList(),
                THeroEquipAccessorys = new[] { 1, 2, thirdAccessory, 1 }.Select(i => new THeroEquipAccessory(i) { Id = i }).ToList() };
            // Puts passive 8 on the first accessory, so its skill line reads "Guard LV.1" followed
            // by a newline.
            hero.THeroEquipAccessorys[0].TAccessory.MPassiveSkillId_1 = 8;
            var popup = new GameObject("popup").AddComponent<SkillInfoPopup>();
            Set(popup, "heroInfoItemPrefab", Prefab<HeroInfoItem>());
            Set(popup, "weaponInfoItemPrefab", Prefab<WeaponInfoItem>());
            Set(popup, "acceInfoItemPrefab", Prefab<AcceInfoItem>());
            popup.Setup(hero);
            var heroItem = F<GameObject>(popup, "heroPanel").GetComponentInChildren<HeroInfoItem>();
            Assert.Equal(("Ann", "Rally"), (F<Text>(heroItem, "nameText").text, F<Text>(heroItem, "skillNameText").text));
            // The hero skill button stays disabled until frames have run and the window has
            // opened.
            Assert.False(F<UIButton>(heroItem, "skillButton").enabled);
            EngineHost.Run(10);
            Assert.True(F<UIButton>(heroItem, "skillButton").enabled);  // once the window has opened

            Click(F<UIButtonSwitch>(popup, "weaponButton"));
            var weapons = F<GameObject>(popup, "weaponPanel").GetComponentsInChildren<WeaponInfoItem>();
            // Only the first weapon carries the main mark. The second item shows weapon 2's level,
            // which is 2.
            Assert.Equal(new[] { true, false }, weapons.Select(w => F<GameObject>(w, "mainMark").activeSelf));
            Assert.Equal("2", F<Text>(weapons[1], "levelText").text);

            Click(F<UIButtonSwitch>(popup, "acceButton"));
            var accessories = F<GameObject>(popup, "accePanel").GetComponentsInChildren<AcceInfoItem>();
            Assert.Equal(new[] { "Ring", "Cape" }, accessories.Take(2).Select(a => F<Text>(a, "nameText").text));
            Assert.Equal(3, accessories.Length);
            Assert.Equal("Guard LV.1\n", F<Text>(accessories[0], "skillText").text);
            Assert.Equal(setEffect, F<Text>(popup, "acceSetEffectText").text);
            Assert.True(F<GameObject>(popup, "acceSetEffect").activeSelf);
        }

        [Fact] // Skill popup title "Name(LV.n)", cost and cooldown required, placed half the object's height below worldPosY
        public void SkillDetailPopup_ShowsTheSkillBelowTheTappedObject()
        {
            var popup = new GameObject("popup").AddComponent<SkillDetailPopup>();
            popup.gameObject.AddComponent<Assets.Game.Util.ActiveSkillCoroutine>();
            var skill = new MWeaponActiveSkills { Id = 7, Name = "Slash" };
            // Title is name plus "(LV.n)". Cost and cooldown come from the dictionary. The
            // background is placed at worldPosY minus half the height: 100 − 30/2 = 85.
            popup.SetupWeapon(skill, 3, new Dictionary<string, float> { ["cost"] = 12, ["cooldown"] = 4 }, 100, 30);
            Assert.Equal(("Slash(LV.3)", "12", "4", 85f), (F<Text>(popup, "skillNameText").text, F<Text>(popup, "useMpText").text,
                F<Text>(popup, "coolDownTimeText").text, F<Transform>(popup, "bgTransform").position.y));
            // Without a "cost" key the setup throws KeyNotFoundException, so both keys are
            // required.
            Assert.Throws<KeyNotFoundException>(() => popup.SetupWeapon(skill, 3, new Dictionary<string, float> { ["cooldown"] = 4 }, 0, 0));
        }

        [Theory] // Star number = index of the highest threshold reached
        [InlineData(true, 84, 2)]
        [InlineData(true, 77, 0)]
        [InlineData(true, 95, 4)]
        [InlineData(false, 50, 2)]
        [InlineData(false, 80, 4)]
        public void UIHeroSpeedSetting_StarNoIsTheThresholdIndex(bool moving, float value, int star)
        {
            // The two speed settings have separate threshold tables, and each case checks the star
            // index one table gives for a value.
            Assert.Equal(star, moving ? UIHeroSpeedSetting.MovingSpeed.StarNo(value) : UIHeroSpeedSetting.Capture.StarNo(value));
        }
        // ---- icon lists ----

        static int[] Active(Transform boxRoot)
        {
            // Counts the active icons under each box's first child, one number per box or page.
            return boxRoot.Cast<Transform>().Select(b => b.GetChild(0).Cast<Transform>().Count(i => i.gameObject.activeSelf)).ToArray();
        }

        [Theory] // 32 heroes in boxes of 15 (3 pages); sort and filter deal the icons again into the boxes, counting shown ones only
        [InlineData(false)]
        [InlineData(true)]
        public void HeroLists_PageTheIconsInBoxesOf15(bool formation)
        {
            // MHeroId alternates: odd ids use master 2 (rarity 5, role 2) and even ids use master
            // 1. That gives 16 heroes of each kind.
            ApiUser.Instance.UpdateTHeros(Enumerable.Range(1, 32).Select(i => new THero { Id = i, MHeroId = 1 + i % 2 }).ToList());
            HeroListScript list = formation ? new GameObject("list").AddComponent<HeroFormationList>() : (HeroListScript)new GameObject("list").AddComponent<HeroBaseSelectList>();
            var box = new GameObject("box");
            new GameObject("slot").transform.SetParent(box.transform);
            // A box holding one empty slot is the template the list clones for each page.
            Set(list, "boxObject", box);
            var roles = new[] { new GameObject("r1").AddComponent<UIButton>(), new GameObject("r2").AddComponent<UIButton>() };
            var filter = F<FilterPopup>(list, "filter");
            filter.GetType().GetField("roleButtons", BindingFlags.Instance | BindingFlags.NonPublic).SetValue(filter, roles);
            object tapped = null;
            list.Setup(o => tapped = o, 0);
            var boxRoot = F<Transform>(list, "boxRoot");
            // 32 icons fill pages of 15, 15 and 2, so the indicator starts at 1/3.
            Assert.Equal(new[] { 15, 15, 2 }, Active(boxRoot));
            Assert.Equal("1/3", F<Text>(F<PageIndicator>(list, "pager"), "pageText").text);
            Assert.Equal(!formation, F<GameObject>(list, "selector").activeSelf);
            Click(boxRoot.GetChild(0).GetChild(0).GetChild(0).GetComponent<BaseIcon>().Button);
            // The first icon on page 1 hands its hero id, 1, to the tap callback.
            Assert.Equal(1, tapped);
            Click(F<UIButton>(list, "nextButton"));
            Assert.Equal("2/3", F<Text>(F<PageIndicator>(list, "pager"), "pageText").text);
            Click(F<UIButton>(list, "nextButton"));
            Click(F<UIButton>(list, "nextButton"));
            // Two presses reach page 3, and a third press leaves the indicator at 3/3.
            Assert.Equal("3/3", F<Text>(F<PageIndicator>(list, "pager"), "pageText").text);  // the page in view

            list.GetType().GetMethod("SetupSort").Invoke(list, null);
            list.GetType().GetMethod("SetupFilter").Invoke(list, null);
            F<SortPopup>(list, "sort").OnClickCallback(SortHeroType.Rarity);
            // After the rarity sort, page 1 holds even indexes only. Those are the odd ids, the
            // rarity-5 heroes.
            Assert.True(boxRoot.GetChild(0).GetChild(0).Cast<Transform>().All(i => i.GetComponent<BaseIcon>().Index % 2 == 0));  // MHeroId 2: rarity 5
            Click(roles[1]);
            Click(F<UIButton>(filter, "decideButton"));
            F<SortPopup>(list, "sort").OnClickCallback(SortHeroType.THeroId);
            // Filtering to role 2 leaves the 16 odd-id heroes, re-dealt as 15 on page 1, 1 on page
            // 2 and none on page 3.
            Assert.Equal(new[] { 15, 1, 0 }, Active(boxRoot));
        }

        [Fact] // Each sort key orders by the value it names: the hero's, its master's, or its calculated stats (own and weapon base along the master's curves)
        public void HeroLists_SortByTheValueEachKeyNames()
        {
            // Only hero 3 has an equipped weapon (BaseVitality 200), so keys that count weapon
            // base can lift it above heroes with higher own stats. Level, for example, sorts 5, 3,
            // 1 into "132".
            var heroes = new List<THero> {
                new THero { Id = 1, MHeroId = 1, Level = 5, Fame = 20, LimitBreakCount = 0, BaseVitality = 100, BaseIntelligence = 10, BaseAtk = 30, BaseDef = 20, BaseMAtk = 5, BaseMDef = 40 },
                new THero { Id = 2, MHeroId = 2, Level = 1, Fame = 10, LimitBreakCount = 2, IsFavorite = true, BaseVitality = 50, BaseIntelligence = 20, BaseAtk = 12, BaseDef = 30, BaseMAtk = 1, BaseMDef = 5 },
                new THero { Id = 3, MHeroId = 1, Level = 3, Fame = 30, LimitBreakCount = 1, BaseVitality = 10, BaseIntelligence = 5, BaseAtk = 20, BaseDef = 10, BaseMAtk = 9, BaseMDef = 20,
                    THeroEquipWeapons = new List<THeroEquipWeapon> { new THeroEquipWeapon { TWeapon = new TWeapon { BaseVitality = 200 } } } } };
            ApiUser.Instance.UpdateTHeros(heroes);
            var list = new GameObject("list").AddComponent<HeroBaseSelectList>();
            var box = new GameObject("box");
            new GameObject("slot").transform.SetParent(box.transform);
            Set(list, "boxObject", box);
            list.Setup(o => { }, 0);
            list.SetupSort();
            // Each sort key is applied in turn, and the ids on page 1 are joined into one string
            // per key.
            var order = Enumerable.Range(0, (int)SortHeroType.Max).Select(k =>
            {
                F<SortPopup>(list, "sort").OnClickCallback((SortHeroType)k);
                return string.Concat(F<Transform>(list, "boxRoot").GetChild(0).GetChild(0).Cast<Transform>().Select(t => heroes[t.GetComponent<BaseIcon>().Index].Id));
            });
            // THeroId MHeroId Rarity Role Level Vitality BaseAtk MAtk Intelligence BaseDef MDef Frame LimitBreak Number Hp Mp Atk Def Favorite
            Assert.Equal(new[] { "123", "132", "213", "213", "132", "312", "132", "312", "213", "213", "132", "312", "231", "123", "321", "213", "213", "213", "213" }, order);
        }

        [Fact] // Badges up to the limit, numbered in order and renumbered on removal
        public void BaseIconBadge_ControllerKeepsTheLimitAndRenumbers()
        {
            var ctrl = new BaseIconBadge.Controller();
            // Nine badges register with indexes 0 to 8. The controller accepts the first eight, so
            // it reports the limit and does not hold index 8.
            var badges = Enumerable.Range(0, 9).Select(i => { var b = new GameObject("b").AddComponent<BaseIconBadge>(); b.text = new GameObject("t").AddComponent<Text>(); b.Setup(ctrl, i); return b; }).ToList();
            Assert.True(ctrl.IsLimit);
            Assert.False(ctrl.Exists(8));
            // Removing index 1 keeps the order of the rest and renumbers their visible text 1 to
            // 7.
            ctrl.Remove(1);
            Assert.Equal(new[] { 0, 2, 3, 4, 5, 6, 7 }, ctrl.GetIndexs());
            Assert.Equal(new[] { "1", "2", "3", "4", "5", "6", "7" }, ctrl.List.Select(b => b.text.text));
        }

        [Fact] // A greyed icon drops its callbacks but long press; Enable restores them
        public void BaseIcon_DisableKeepsLongPressAndEnableRestores()
        {
            var icon = new GameObject("icon").AddComponent<BaseIcon>();
            int clicks = 0, longs = 0;
            // Both callbacks are registered on one button, one for click and one for long push.
            // Only the long push survives Disable.
            UIButtonController.Instance.SetupButton(icon.Button, 5, o => clicks++);
            UIButtonController.Instance.SetupButton(icon.Button, 5, o => longs++, eButtonType.OnLongPush);
            icon.Disable();
            Click(icon.Button);
            // Presses without releasing and then runs 40 frames, so the press lasts long enough to
            // count as a long push.
            icon.Button.OnPointerDown(null);
            EngineHost.Run(40);
            Assert.Equal((0, 1, Color.gray), (clicks, longs, icon.IconImage.color));
            icon.Enable();
            Click(icon.Button);
            Assert.Equal(1, clicks);
            var parameter = new GameObject("p").AddComponent<BaseIconParameter>();
            // A null parameter leaves the name text empty, and a null quantity shows "0".
            parameter.UpdateParam(null, "Lv");
            var quantity = new GameObject("q").AddComponent<BaseIconQuantity>();
            quantity.UpdateQuantity(null);
            Assert.Equal(("", "0"), (F<Text>(parameter, "paramNameText").text, F<Text>(quantity, "quantityText").text));
        }

        [Theory] // Where a weapon is equipped, as a label; support weapons greyed out; favourites marked
        [InlineData(1, "クエスト", false)]
        [InlineData(2, "アリーナ", false)]
        [InlineData(3, "装備中", false)]
        [InlineData(4, "サポート", true)]
        public void WeaponIconEquipSelectDecorator_LabelsWhereTheWeaponIs(int weaponId, string label, bool disabled)
        {
            // Weapon 1 is a favourite and weapon 4 sits in a support slot. Heroes 1 to 3 equip
            // weapons 1 to 3, in a quest deck, the arena deck and neither, in that order.
            var weapons = Enumerable.Range(1, 4).Select(i => Weapon(i, 1, 0, i == 1)).ToList();
            weapons[3].IsSupportSlot = true;
            ApiUser.Instance.UpdateTWeapons(weapons);
            ApiUser.Instance.UpdateTHeros(new[] { (1, 2, false), (2, 0, true), (3, 0, false) }.Select(h => new THero { Id = h.Item1, QuestDeckNo_3 = h.Item2, IsArenaDeck = h.Item3,
                THeroEquipWeapons = new List<THeroEquipWeapon> { new THeroEquipWeapon { TWeapon = weapons[h.Item1 - 1] } } }).ToList());
            var deco = new GameObject("deco").AddComponent<WeaponIconEquipSelectDecorator>();
            var message = new GameObject("message");
            new GameObject("text").AddComponent<Text>().transform.SetParent(message.transform);
            // Text-bearing template the decorator copies for its label mark.
            deco.GetType().GetField("invalidPrefab", BindingFlags.Instance | BindingFlags.NonPublic).SetValue(deco, message);
            var icon = new GameObject("icon").AddComponent<BaseIcon>();
            deco.UpdateDecoration(icon, weaponId);
            var marks = icon.ExtensionRoot.Cast<Transform>().ToList();
            Assert.Equal(label, marks.Last().GetComponentInChildren<Text>().text);
            // The favourite adds its own mark, so weapon 1 has two marks with the label last. Only
            // the support weapon turns the icon grey.
            Assert.Equal(weaponId == 1 ? 2 : 1, marks.Count);
            Assert.Equal(disabled ? Color.gray : Color.white, icon.IconImage.color);
        }
        // ---- model preview ----

        class Host : MonoBehaviour { }

        [Fact] // An accessory's model (from the bundle cache) placed in the preview at its position and scale; a new load clears it
        public void CanvasModelLoad_ShowsAModelByName()
        {
            // The bundle loader is pointed at the server folder, with a manifest that lists no
            // bundles, so Init completes locally.
            AssetBundles.ABLoader.bundleBaseURL = server.Folder + "/";
            File.WriteAllText(Path.Combine(server.Folder, AssetBundles.Utility.GetPlatformName() + ".manifest"), "ManifestFileVersion: 0\nAssetBundleManifest:\n  AssetBundleInfos:\n");
            var host = new GameObject("host").AddComponent<Host>();
            bool done = false;
            host.StartCoroutine(Then(AssetBundles.ABLoader.Init(), () => done = true));
            Assert.True(Until(() => done));
            var prefab = Resources.Load<AssetImport.ImportDataAccessory>("acc0002_00_mdl");
            // The accessory prefab is put into the bundle cache under its asset name, so loading
            // by model name finds it there.
            AssetBundles.ABLoaderCache.instance.SetInQuestPolicy();
            AssetBundles.ABLoaderCache.instance.Entry("acc0002_00_mdl.prefab", prefab.gameObject);
            var preview = new GameObject("preview").AddComponent<CanvasModelLoad>();
            done = false;
            // Besides the model, the call passes a local position and scale for the model, the
            // canvas sorting order 5 and the camera depth 3, and the assertions check each of
            // them.
            host.StartCoroutine(Then(preview.LoadModelForModelName("acc0002_00_mdl", new Vector3(1, 2, 3), Vector3.one * 2, 5, 3), () => done = true));
            Assert.True(Until(() => done));
            var parent = F<Transform>(preview, "modelParent");
            Assert.Equal((1, new Vector3(1, 2, 3), Vector3.one * 2), (parent.childCount, parent.GetChild(0).localPosition, parent.GetChild(0).localScale));
            Assert.Equal((5, 3f), (F<Canvas>(preview, "canvas").sortingOrder, F<Camera>(preview, "modelCamera").depth));
            // Loading with a null name clears the previous model after one engine step.
            host.StartCoroutine(preview.LoadModelForModelName(null, Vector3.zero, Vector3.one, 0, 0));
            EngineHost.Step();
            Assert.Equal(0, parent.childCount);
        }
    }
}
