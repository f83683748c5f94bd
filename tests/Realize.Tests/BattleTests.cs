/*
 * Tests for the battle layer, run against an in-process engine host. Each test builds a fresh
 * scene, including a battle, characters, quest conditions, HUD widgets or timeline events. It then
 * drives that scene through frames, fake hits and button clicks, and checks the resulting state.
 * Master data goes into a throwaway SQLite database and JSON resources under a per-test temp
 * directory that becomes the engine's data path. Singletons such as QuestTerms, QuestController,
 * BattleSetup and OwnCharacterControl are reached through their Instance members. EngineHost.Reset
 * in the constructor and in Dispose keeps them from leaking between tests.
 */
using System.Reflection;
using Assets.Battle.Controller.UI;
using Realize.Battle;
using Realize.Battle.Controller;
using Realize.Battle.Controller.AI;
using Realize.Battle.Effect;
using Realize.Battle.Model;
using Realize.Net.Master;
using Realize.Net.Model;
using UnityEngine.UI;
using BehaviorDesigner.Runtime.Tasks;
using static Realize.Tests.TestDb;
using Chr = Realize.Battle.Model.Character;
using ViewChr = Realize.Battle.View.Character;

/// <summary>
/// The engine host and its singletons are static, so every test here joins one xUnit collection.
/// xUnit runs tests in the same collection one at a time, never in parallel.
/// </summary>
[Collection("Engine")]
public class BattleTests : IDisposable
{
    /// <summary>
    /// A unique folder per test instance holds master.db and the Resources tree, so no test sees
    /// another test's data.
    /// </summary>
    readonly string dir = Path.Combine(Path.GetTempPath(), "battle-" + Guid.NewGuid().ToString("N"));
    /// <summary>
    /// The data path is captured before the constructor redirects it, so Dispose can put it back.
    /// </summary>
    readonly string oldDataPath = EngineHost.DataPath;

    /// <summary>
    /// The reset must come before DataPath is set, so that the freshly reset host reads masters and
    /// resources from this test's folder.
    /// </summary>
    public BattleTests()
    {
        Directory.CreateDirectory(dir);
        EngineHost.Reset();
        EngineHost.DataPath = dir;
    }

    /// <summary>
    /// This undoes the constructor in reverse: it clears engine state, restores the data path,
    /// clears the database setting variable and deletes the temp folder with everything in it.
    /// </summary>
    public void Dispose()
    {
        EngineHost.Reset();
        EngineHost.DataPath = oldDataPath;
        Environment.SetEnvironmentVariable(MasterData.DbSetting, null);
        Directory.Delete(dir, true);
    }

    #region helpers
    /// <summary>
    /// Opens the master database file inside the test folder. Every helper that writes masters goes
    /// through this one path.
    /// </summary>
    EasySQLiteManager Db() { return MasterDb(Path.Combine(dir, "master.db")); }

    /// <summary>
    /// Writes one MHeroes row per argument. Ids start at 1, names are "h" plus the zero-based
    /// index, and role and style take the same value. For example, Heroes(1, 2, 1) makes heroes 1
    /// and 3 share both role 1 and style 1.
    /// </summary>
    void Heroes(params int[] roles)
    {
        Table(Db(), roles.Select((r, i) => new MHeroes { Id = i + 1, Name = "h" + i, MRoleId = r, MStyleId = r }).ToArray());
    }

    /// <summary>
    /// Writes a JSON resource at Resources/&lt;path&gt;.json under the test folder, creating any
    /// missing directories first. Scene code then loads it by path without the extension.
    /// </summary>
    void Resource(string path, string json)
    {
        var file = Path.Combine(dir, "Resources", path + ".json");
        Directory.CreateDirectory(Path.GetDirectoryName(file));
        File.WriteAllText(file, json);
    }

    /// <summary>
    /// Creates a local battle on a new game object and initialises it with the given config or a
    /// default one. The battle is left before GameStart, so tests can still add characters.
    /// </summary>
    static LocalBattle Battle(GameConfig config = null)
    {
        var b = new GameObject("battle").AddComponent<LocalBattle>();
        b.GameInit(config ?? new GameConfig(), new BattleOptionSetup(false));
        return b;
    }

    /// <summary>
    /// Builds a view with a fresh Parameter and enters it into the battle model for the given team.
    /// Init runs only after EntryCharacter, so the view already has its model when it initialises.
    /// The return value is the model character, not the view.
    /// </summary>
    static Chr Add(LocalBattle b, Team team, int masterId = 1, bool monster = false, float hp = 100f, float mp = 100f)
    {
        var v = new GameObject("c" + masterId).AddComponent<ViewChr>();
        v.localParam = new Parameter { MasterId = masterId, Name = "c" + masterId, CharacterType = monster ? CharacterType.Monster : CharacterType.Hero, MaxHp = hp, MaxMp = mp };
        var c = b.EntryCharacter(v, team, null, 0);
        v.Init();
        return c;
    }

    /// <summary>
    /// Adds a Team A hero and makes its view the battle's own character. Conditions and HUD code
    /// that look for "own" resolve to this one.
    /// </summary>
    static Chr Own(LocalBattle b, int masterId = 1, float hp = 100f, float mp = 100f)
    {
        var c = Add(b, Team.A, masterId, false, hp, mp);
        b.ownCharacter = c.view;
        return c;
    }

    /// <summary>
    /// Lands a single hit of 1e6 damage, far above any health used here, so the target dies at
    /// once. The skill flag is passed through for conditions that care how the last kill was made.
    /// </summary>
    static void Kill(LocalBattle b, Chr target, Chr by, bool skill = false)
    {
        b.model.Hit(by, target, new HitData { damage = 1e6f, isSkill = skill });
    }

    /// <summary>
    /// Wraps a single condition detail in a QuestCondition and initialises it. Several conditions
    /// take effect at construction, such as setting the time limit or zeroing recovery, so tests
    /// create them after GameStart when the timing matters.
    /// </summary>
    static QuestCondition Cond(QuestConditionType type, int id = 0, int count = 0)
    {
        var c = new QuestCondition();
        c.Init(new QuestConditionDetealTemplate { MQuestConditionTypes = type, CertainId = id, CertainCount = count });
        return c;
    }

    /// <summary>
    /// Builds a template group with one detail. This is the form QuestTerms.InsertCondition takes,
    /// and the bonus flag marks the whole group.
    /// </summary>
    static QuestConditionDetealTemplates Tpl(QuestConditionType type, int count = 0, bool bonus = false)
    {
        return new QuestConditionDetealTemplates { isBonus = bonus, templateDeteal = new[] { new QuestConditionDetealTemplate { MQuestConditionTypes = type, CertainCount = count } } };
    }

    /// <summary>
    /// Drains a coroutine synchronously. Whenever it yields a nested IEnumerator, that one is run
    /// to the end first, so loaders that chain coroutines finish before Run returns.
    /// </summary>
    static void Run(IEnumerator e)
    {
        while (e.MoveNext()) if (e.Current is IEnumerator inner) Run(inner);
    }

    /// <summary>
    /// Sets a private instance field by name through reflection. This throws if the field is
    /// missing, so a renamed field breaks the test loudly.
    /// </summary>
    static void SetField(object o, string name, object value)
    {
        o.GetType().GetField(name, BindingFlags.NonPublic | BindingFlags.Instance).SetValue(o, value);
    }

    /// <summary>
    /// Puts a skill costing 10 mp by default, with 5 s cooldown and 30 damage, in the given slot at
    /// level 1. A slot without a level does not count as a usable skill.
    /// </summary>
    static SkillAttackData GiveSkill(Chr c, int index = 0, float mp = 10f)
    {
        var s = new SkillAttackData { skillName = "s", mp = mp, coolTime = 5f, damage = 30f };
        c.activeSkill.skills[index] = s;
        c.activeSkill.levels[index] = 1;
        return s;
    }
    #endregion

    // The condition set of a quest from the MQuest* masters, through QuestController's quest scene.
    void QuestMaster(int questId = 5)
    {
        // The masters chain from quest 5 to group 10, then to conditions 20 and 21, then to detail
        // groups 30 and 31, then to details 40 and 41. Condition 21 is the bonus one. The detail
        // of condition 20 kills battle character 7, which is seeded as a monster so the level map
        // can spawn it as the boss.
        var db = Db();
        Table(db, new MQuests { Id = questId, MQuestConditionGroupId = 10, ClearBonusMQuestRewardGroupId_1 = 101, ClearBonusMQuestRewardGroupId_2 = 102, ClearBonusMQuestRewardGroupId_3 = 103 });
        Table(db, new MQuestConditionGroups { Id = 1, GroupId = 10, ConditionId = 20 }, new MQuestConditionGroups { Id = 2, GroupId = 10, ConditionId = 21, IsBonus = true });
        Table(db, new MQuestConditions { Id = 20, Name = "Defeat the boss", ConditionDetealGroupId = 30 }, new MQuestConditions { Id = 21, Name = "Take no damage", ConditionDetealGroupId = 31 });
        Table(db, new MQuestConditionDetealGroups { Id = 1, GroupId = 30, MQuestConditionDetealId = 40 }, new MQuestConditionDetealGroups { Id = 2, GroupId = 31, MQuestConditionDetealId = 41 });
        Table(db, new MQuestConditionDeteals { Id = 40, MQuestConditionTypes = (int)QuestConditionType.KillBoss, CertainId = 7 },
            new MQuestConditionDeteals { Id = 41, MQuestConditionTypes = (int)QuestConditionType.NoDamage });
        Table(db, new MBattleCharacters { Id = 7, Name = "Boss", CharacterType = 1 });
    }

    [Fact]
    public void Quest_RunsFromMastersToClear()
    {
        // This is the full path: masters and level map JSON, QuestController.Setup, then a real
        // scene change. Clear bonus state comes from ApiUser, not from the masters.
        QuestMaster();
        Resource("Battle/LevelMap/quest_5", "{questName:'Cave', bgm:'bgm_cave', gameTime:60, characters:[{masterId:7, level:3, team:1}]}");
        Assets.API.User.ApiUser.Instance.tQuestClearState = new Realize.Net.Model.TQuestClearState { IsClearBonus_1 = true, IsClearBonus_2 = false, IsClearBonus_3 = false };
        QuestController.Setup(5, new List<Parameter> { new Parameter { MasterId = 1, Name = "hero" } });
        EngineHost.RegisterScene("LocalBattleScene", Realize.Start.Scenes.Builders["LocalBattleScene"]);
        var changer = Assets.UI.MoveScene.ChangeNextScene.Instance;
        changer.ChangeNext("LocalBattleScene");
        // Setup is asynchronous across frames, so the test steps up to 200 frames until the scene
        // reports setup done and the battle reports playing.
        Assert.True(EngineHost.RunUntil(() => changer.IsSetupEnd && LocalBattle.IsGamePlaying(), 200));
        Assert.Equal("bgm_cave", changer.SceneBGM);
        var quest = QuestController.Instance;

        var terms = QuestTerms.Instance;
        Assert.Equal(new[] { "Defeat the boss", "Take no damage" }, terms.conditions.Select(c => c.description));
        Assert.Equal(new[] { false, true }, terms.conditions.Select(c => c.isBonusCondition));
        // Reward ids follow the three ClearBonus groups in order. An index past them gives 0.
        Assert.Equal(new[] { 101, 102, 103, 0 }, Enumerable.Range(0, 4).Select(terms.GetRewardId));
        // Clear flags mirror the TQuestClearState bonuses, so only the first is true. The fourth
        // index falls outside and gives false.
        Assert.Equal(new[] { true, false, false, false }, Enumerable.Range(0, 4).Select(terms.GetClearFlg));
        Assert.Equal("Cave", quest.QuestTitle());

        var battle = LocalBattle.Instance;
        var boss = battle.model.characters.Single(c => c.IsMonster());
        // A hit that the boss lands on the player fails the bonus NoDamage condition. Because that
        // condition is a bonus, the quest itself must not fail.
        battle.model.Hit(boss, battle.ownCharacter.model, new HitData { damage = 1 });
        Assert.False(terms.IsQuestFail());
        Kill(battle, boss, battle.ownCharacter.model);
        // Two frames give QuestController time to see the boss kill, set QuestComplete and end the
        // battle.
        EngineHost.Run(2);
        Assert.Equal(EndReason.QuestComplete, quest.result);
        Assert.True(battle.model.IsEnd);
        Assert.True(terms.conditions[1].IsFail());
    }

    [Fact]
    public void QuestTerms_ClearAndFailRules()
    {
        // These tests exercise QuestTerms directly, without masters, by replacing its condition
        // array by hand.
        var battle = Battle();
        Own(battle);
        var terms = QuestTerms.Instance;
        var bonus = Cond(QuestConditionType.NoDamage);
        bonus.isBonusCondition = true;
        terms.conditions = new[] { Cond(QuestConditionType.Period, 0, 100), bonus };
        // The Period condition has not cleared yet, so the quest is not clear even though the
        // bonus still holds.
        Assert.False(terms.IsQuestClear());
        bonus.detealList[0].failFlag = true;
        // A failed bonus condition never fails the quest on its own.
        Assert.False(terms.IsQuestFail());
        terms.conditions[0].detealList[0].clearFlag = true;
        Assert.True(terms.IsQuestClear());
        terms.conditions[0].detealList[0].failFlag = true;
        Assert.True(terms.IsQuestFail());
        // With only bonus conditions left there is nothing required, and the quest counts as
        // clear.
        terms.conditions = new[] { bonus };
        Assert.True(terms.IsQuestClear());
        // Inserting an empty template array gives a quest that is not clear. So having no
        // conditions differs from having only bonus ones.
        terms.InsertCondition(new QuestConditionDetealTemplates[0]);
        Assert.False(terms.IsQuestClear());
        terms.InsertCondition(new[] { Tpl(QuestConditionType.Period, 100), Tpl(QuestConditionType.NoDamage, 0, true) });
        // Index 1 is the inserted bonus NoDamage group. Its failure must not fail the quest.
        terms.conditions[1].detealList[0].failFlag = true;
        Assert.False(terms.IsQuestFail());
        // Both a bare condition and one with an undefined type value count as achieved.
        Assert.True(new QuestCondition().IsAchieve());
        Assert.True(Cond((QuestConditionType)99).IsAchieve());
    }

    // Kill conditions.
    [Theory]
    [InlineData(QuestConditionType.KillBoss)]
    [InlineData(QuestConditionType.KillCertainId)]
    [InlineData(QuestConditionType.MassacreBossGroup)]
    public void Kill_AnyTargetDeathClears(QuestConditionType type)
    {
        // The ally also has master id 7, and a second id-7 monster stays alive. Killing t1 alone
        // must still clear the condition.
        var battle = Battle();
        var own = Own(battle);
        var ally = Add(battle, Team.A, 7);
        var t1 = Add(battle, Team.B, 7, true);
        Add(battle, Team.B, 7, true);
        battle.GameStart();
        var c = Cond(type, 7);
        // This monster is added after the condition was built, so it is not among its targets and
        // its death must not count.
        var late = Add(battle, Team.B, 7, true);
        // An ally with the target id dying at a monster's hand does not clear the condition
        // either.
        Kill(battle, ally, t1);
        Kill(battle, late, own);
        Assert.False(c.IsAchieve());
        Kill(battle, t1, own);
        Assert.True(c.IsAchieve());
    }

    [Theory]
    [InlineData(QuestConditionType.MassacreEnemyTeam, Team.B)]
    [InlineData(QuestConditionType.MassacreNeutralTeam, Team.Neutral)]
    [InlineData(QuestConditionType.BreakAllObjects, Team.Neutral)]
    [InlineData(QuestConditionType.FinishBySkill, Team.B)]
    public void Massacre_ClearsOnTheLastTarget(QuestConditionType type, Team team)
    {
        // The third target is flagged out of kill-clear conditions, so only a and b have to die.
        // The kills are skill kills so that the FinishBySkill row passes the same way.
        var battle = Battle();
        var own = Own(battle);
        var a = Add(battle, team, 7, true);
        var b = Add(battle, team, 7, true);
        var excluded = Add(battle, team, 7, true);
        excluded.baseParameter.specialFunctions = CharacterSpecialFunctions.ExcludeKillClearCondition;
        battle.GameStart();
        var c = Cond(type, 7);
        Kill(battle, a, own, true);
        Assert.False(c.IsAchieve());
        Kill(battle, b, own, true);
        Assert.True(c.IsAchieve());
    }

    /// <summary>
    /// Killing with a normal attack leaves FinishBySkill unachieved even though the only target is
    /// dead.
    /// </summary>
    [Fact]
    public void FinishBySkill_NeedsASkillForTheLastKill()
    {
        var battle = Battle();
        var own = Own(battle);
        var a = Add(battle, Team.B, 7, true);
        battle.GameStart();
        var c = Cond(QuestConditionType.FinishBySkill);
        Kill(battle, a, own, false);
        Assert.False(c.IsAchieve());
    }

    [Theory]
    [InlineData(QuestConditionType.KillCertainCountEnemy, Team.B)]
    [InlineData(QuestConditionType.KillCertainCountNeutral, Team.Neutral)]
    public void KillCount_CountsDownToClear(QuestConditionType type, Team team)
    {
        // Three targets of the counted team and a decoy of the other team. With count 2, the decoy
        // kill plus one target kill is not enough, and the second target kill clears.
        var battle = Battle();
        var own = Own(battle);
        var targets = Enumerable.Range(0, 3).Select(i => Add(battle, team, 7, true)).ToList();
        var other = Add(battle, team == Team.B ? Team.Neutral : Team.B, 8, true);
        battle.GameStart();
        var c = Cond(type, 0, 2);
        Kill(battle, other, own);
        Kill(battle, targets[0], own);
        Assert.False(c.IsAchieve());
        Kill(battle, targets[1], own);
        Assert.True(c.IsAchieve());
    }

    [Fact]
    public void KillCount_NoTargetsNeverClears()
    {
        // A count of 0 with no enemy-team characters never clears, even after a neutral monster
        // dies.
        var battle = Battle();
        var own = Own(battle);
        var monster = Add(battle, Team.Neutral, 7, true);
        battle.GameStart();
        var c = Cond(QuestConditionType.KillCertainCountEnemy, 0, 0);
        Kill(battle, monster, own);
        Assert.False(c.IsAchieve());
    }

    // Survival and restriction conditions.
    [Theory]
    [InlineData(QuestConditionType.NoDamage, 0)]
    [InlineData(QuestConditionType.UnderCertainCountDamaged, 2)]
    public void Damage_FailsOnHitCountPlusOne(QuestConditionType type, int count)
    {
        // Count is how many hits on the own character are allowed. For UnderCertainCountDamaged
        // with count 2, two hits keep it alive and the third fails it. NoDamage is the same with
        // count 0.
        var battle = Battle();
        var own = Own(battle);
        var ally = Add(battle, Team.A, 2);
        var enemy = Add(battle, Team.B, 7, true);
        battle.GameStart();
        var c = Cond(type, 0, count);
        Assert.True(c.IsAchieve());
        // A hit on an ally, not on the own character, must not count toward the damage limit.
        battle.model.Hit(enemy, ally, new HitData { damage = 1 });
        for (int i = 0; i < count; i++) battle.model.Hit(enemy, own, new HitData { damage = 1 });
        Assert.False(c.IsFail());
        battle.model.Hit(enemy, own, new HitData { damage = 1 });
        Assert.True(c.IsFail());
    }

    [Fact]
    public void NoDeath_FailsWhenAllAlliesAreDown()
    {
        // Recovery is set before the condition exists. Building NoDeath after GameStart is
        // expected to zero it, which the next assert checks.
        var battle = Battle();
        var own = Own(battle);
        own.baseParameter.Recovery = 10;
        var ally = Add(battle, Team.A, 2);
        var enemy = Add(battle, Team.B, 7, true);
        battle.GameStart();
        var c = Cond(QuestConditionType.NoDeath);
        Assert.Equal(0, own.baseParameter.Recovery);
        // The own character falling is not enough while an ally is still up. The condition fails
        // only once every Team A member is down.
        Kill(battle, own, enemy);
        Assert.False(c.IsFail());
        Kill(battle, ally, enemy);
        Assert.True(c.IsFail());
    }

    [Theory]
    [InlineData(QuestConditionType.SafeAllyHero)]
    [InlineData(QuestConditionType.SafeSpecificCharacter)]
    public void Safe_FailsWhenTheGuardedOneDies(QuestConditionType type)
    {
        // The own character and the ally share master id 3. Only the ally's death fails the guard,
        // so the own character is not treated as the guarded one.
        var battle = Battle();
        var own = Own(battle, 3);
        var ally = Add(battle, Team.A, 3);
        var enemy = Add(battle, Team.B, 7, true);
        battle.GameStart();
        var c = Cond(type, 3);
        Kill(battle, own, enemy);
        Assert.False(c.IsFail());
        Kill(battle, ally, enemy);
        Assert.True(c.IsFail());
    }

    [Fact]
    public void NotUseSkill_FailsOnAnySkill()
    {
        // Only slot 0 holds a skill, so the index-1 play below must not count as a skill use.
        var battle = Battle();
        var own = Own(battle);
        var enemy = Add(battle, Team.B, 7, true);
        GiveSkill(own);
        battle.GameStart();
        var c = Cond(QuestConditionType.NotUseSkill);
        battle.ActiveSkillPlay(own, enemy.view, own.position, 1);
        Assert.False(c.IsFail());
        battle.ActiveSkillPlay(own, enemy.view, own.position, 0);
        Assert.True(c.IsFail());
        // After the one real skill, enemy hp is expected at 60 of 100 and own mp at 90 of 100,
        // which is the 10 mp cost from GiveSkill.
        Assert.Equal(60f, enemy.health.hp);
        Assert.Equal(90f, own.health.mp);
    }

    [Fact]
    public void Time_LimitFailsAndPeriodClears_RetryOnlyFailsNoRetry()
    {
        // TimeLimit 1 and Period 1 share a one-second span. NoRetry fails only when a retry
        // happens.
        var battle = Battle();
        Own(battle);
        battle.GameStart();
        var terms = QuestTerms.Instance;
        terms.InsertCondition(new[] { Tpl(QuestConditionType.TimeLimit, 1), Tpl(QuestConditionType.Period, 1), Tpl(QuestConditionType.NoRetry) });
        // After 20 frames neither time condition has fired. After 15 more both have: the limit has
        // failed and the period has been achieved.
        EngineHost.Run(20);
        Assert.False(terms.conditions[0].IsFail());
        Assert.False(terms.conditions[1].IsAchieve());
        EngineHost.Run(15);
        Assert.True(terms.conditions[0].IsFail());
        Assert.True(terms.conditions[1].IsAchieve());
        // Retry resets the time-limit failure but marks the NoRetry condition failed.
        terms.Retry();
        Assert.False(terms.conditions[0].IsFail());
        Assert.True(terms.conditions[2].IsFail());
    }

    // Party, item, reach, tower and duel conditions.
    [Theory]
    [InlineData(QuestConditionType.AttackerInParty, 1, true)]
    [InlineData(QuestConditionType.AttackerInParty, 3, false)]
    [InlineData(QuestConditionType.SupportInParty, 2, true)]
    [InlineData(QuestConditionType.SupportInParty, 3, false)]
    [InlineData(QuestConditionType.TankInParty, 3, true)]
    [InlineData(QuestConditionType.JammerInParty, 4, true)]
    [InlineData(QuestConditionType.JammerInParty, 3, false)]
    public void RoleInParty_CountsItsOwnRole(QuestConditionType type, int role, bool clear)
    {
        // Hero 1 gets the role under test and hero 2 gets role 5, which matches none of the rows.
        // The rows pair each condition with the role id that clears it: 1 attacker, 2 support, 3
        // tank, 4 jammer.
        Heroes(role, 5);
        var battle = Battle();
        Own(battle, 1);
        Add(battle, Team.A, 2);
        Assert.Equal(clear, Cond(type, 0, 1).IsAchieve());
    }

    [Theory]
    [InlineData(QuestConditionType.NotDuplicateRollInParty)]
    [InlineData(QuestConditionType.NotDuplicateStyleInParty)]
    public void NotDuplicate_FailsOnASharedRoleOrStyle(QuestConditionType type)
    {
        // Heroes 1 and 3 share role 1 and style 1. The condition holds with heroes 1 and 2 and
        // fails once hero 3 joins. Each check builds a new condition, so the current party is read
        // at construction.
        Heroes(1, 2, 1);
        var battle = Battle();
        Own(battle, 1);
        Add(battle, Team.A, 2);
        Assert.False(Cond(type).IsFail());
        Add(battle, Team.A, 3);
        Assert.True(Cond(type).IsFail());
    }

    [Fact]
    public void Party_UnderCountItemAndReach()
    {
        // A party of two meets an upper bound of 2 but not of 1.
        var battle = Battle();
        Own(battle);
        Add(battle, Team.A, 2);
        Assert.True(Cond(QuestConditionType.UnderCertainCountParty, 0, 2).IsAchieve());
        Assert.False(Cond(QuestConditionType.UnderCertainCountParty, 0, 1).IsAchieve());

        var terms = QuestTerms.Instance;
        terms.InsertCondition(new[] { Tpl(QuestConditionType.GetCertainCountItem, 2), Tpl(QuestConditionType.ReachToPoint) });
        // Each OnItem call counts one pickup toward the target of 2.
        terms.OnItem();
        Assert.False(terms.conditions[0].IsAchieve());
        terms.OnItem();
        Assert.True(terms.conditions[0].IsAchieve());

        var point = new GameObject("point").AddComponent<ReachPoint>();
        // A step lets the ReachPoint start before its trigger is used.
        EngineHost.Step();
        // A trigger before GameStart is ignored. The same trigger once the battle is playing
        // achieves the condition and destroys the point, which is why the point compares equal to
        // null afterward.
        point.OnTriggerEnter(null);
        EngineHost.Step();
        Assert.False(terms.conditions[1].IsAchieve());
        battle.GameStart();
        point.OnTriggerEnter(null);
        EngineHost.Step();
        Assert.True(terms.conditions[1].IsAchieve());
        Assert.True(point == null);
    }

    [Theory]
    [InlineData(QuestConditionType.CaptureTower, true)]
    [InlineData(QuestConditionType.CleanUpRockCrystal, false)]
    public void Tower_ClearsWhenCaptured(QuestConditionType type, bool oneIsEnough)
    {
        // t1 has a living guardian and t2 has none. Both start fully held by Team B at progress
        // 100.
        var battle = Battle();
        var own = Own(battle);
        var guardian = Add(battle, Team.B, 7, true);
        var t1 = new Tower { name = "t1", team = Team.B, captureProgress = 100f };
        var t2 = new Tower { name = "t2", team = Team.B, captureProgress = 100f };
        t1.guardians.Add(guardian);
        battle.model.AddTower(t1);
        battle.model.AddTower(t2);
        battle.GameStart();
        var c = Cond(type, 0, 90);
        // Building the CaptureTower condition sets the battle time limit to its count of 90.
        // CleanUpRockCrystal leaves the limit at 0.
        Assert.Equal(oneIsEnough ? 90f : 0f, battle.model.time.limit);
        battle.CaptureCastStart(own, t1);
        battle.CaptureCastStart(own, t2);
        // 330 frames are enough for t2 to flip to Team A at -100. t1 stays at 100 because its
        // guardian blocks the capture.
        EngineHost.Run(330);
        Assert.Equal(-100f, t2.captureProgress);
        Assert.Equal(100f, t1.captureProgress);
        Assert.Equal(Team.A, t2.team);
        Assert.Equal(oneIsEnough, c.IsAchieve());
        // Once the guardian is dead, capturing t1 as well satisfies the condition that needs every
        // tower.
        Kill(battle, guardian, own);
        battle.CaptureCastStart(own, t1);
        EngineHost.Run(330);
        Assert.True(c.IsAchieve());
    }

    [Theory]
    [InlineData(true, EndReason.QuestComplete)]
    [InlineData(false, EndReason.QuestFail)]
    public void Duel_DecidedAtTimeUp(bool allyWins, EndReason result)
    {
        // A one-second game. Recovery 100 on both sides lets the dead fighter come back, so the
        // outcome rests on who scored the kill before time up, not on who is left standing.
        var battle = Battle(new GameConfig { gameTime = 1 });
        var own = Own(battle);
        var enemy = Add(battle, Team.B, 7);
        enemy.baseParameter.Recovery = 100;
        own.baseParameter.Recovery = 100;
        var quest = new GameObject("quest").AddComponent<QuestController>();
        QuestTerms.Instance.InsertCondition(new[] { Tpl(QuestConditionType.Duel) });
        battle.GameStart();
        if (allyWins) Kill(battle, enemy, own); else Kill(battle, own, enemy);
        // 40 frames run past the one-second limit. The Duel condition is then judged and
        // QuestController records complete or fail.
        EngineHost.Run(40);
        Assert.Equal(result, quest.result);
        Assert.Equal(allyWins, QuestTerms.Instance.conditions[0].IsAchieve());
    }

    // Kill-heal amounts.
    QuestKillingHeal KillingHeal(LocalBattle battle, float killingHp, float killingMp)
    {
        // Monster 50 pays its KillingHp and KillingMp percentages when killed. The component is
        // built inactive so its private links can be set before it wakes, and activating the
        // object afterward runs its start-up with those links in place.
        Table(Db(), new MBattleCharacters { Id = 50, Name = "slime", CharacterType = 1, KillingHp = killingHp, KillingMp = killingMp });
        var go = new GameObject("heal");
        go.SetActive(false);
        var heal = go.AddComponent<QuestKillingHeal>();
        SetField(heal, "battle", battle);
        SetField(heal, "battleSetup", new GameObject("setup").AddComponent<BattleSetup>());
        SetField(heal, "partyControl", new GameObject("party").AddComponent<BattlePartyControl>());
        go.SetActive(true);
        return heal;
    }

    [Fact]
    public void KillingHeal_PaysEachLivingMember()
    {
        var battle = Battle();
        // Max hp is 1200 for the own character and 300 for the ally. Both are dropped to 100
        // before the kill.
        var own = Own(battle, 1, 1200f);
        var ally = Add(battle, Team.A, 2, false, 300f);
        var dead = Add(battle, Team.A, 3);
        var monster = Add(battle, Team.Neutral, 50, true);
        var other = Add(battle, Team.Neutral, 50, true);
        var enemy = Add(battle, Team.B, 9, true);
        battle.GameStart();
        KillingHeal(battle, 5f, 0f);
        own.health.hp = 100f;
        ally.health.hp = 100f;
        // The dead ally and a kill by Team B pay nothing. Only the own character's kill of monster
        // 50 heals the living Team A members.
        Kill(battle, dead, enemy);
        Kill(battle, other, enemy);
        Kill(battle, monster, own);
        EngineHost.Run(10);
        // KillingHp 5 means 5 percent of max hp: 1200 × 5 / 100 = 60, raising 100 to 160, and 300
        // × 5 / 100 = 15, raising 100 to 115. The floating texts show the same two amounts in that
        // order.
        Assert.Equal(160f, own.health.hp);
        Assert.Equal(115f, ally.health.hp);
        Assert.Equal(new[] { "60", "15" }, FloatingTextHud.Instance.texts.Select(t => t.text));
    }

    [Fact]
    public void KillingHeal_ChildEventsPayShares_ReviveAndMapJumpPayTheRest()
    {
        var battle = Battle();
        // KillingMp 10 on 100 max mp makes 10 mp the full payment for one kill. Mp starts at 0 so
        // every share shows.
        var own = Own(battle, 1, 100f, 100f);
        var monster = Add(battle, Team.Neutral, 50, true);
        var monster2 = Add(battle, Team.Neutral, 50, true);
        battle.GameStart();
        var heal = KillingHeal(battle, 0f, 10f);
        own.health.mp = 0f;
        var eff = new GameObject("eff").AddComponent<BattleEffect>();
        // The effect's child events each pay a share of the kill's mp. Two of four events are
        // expected to bring mp to 6.
        heal.SetupEffectMp(monster, eff);
        eff.onChildEffectEvent.Invoke(eff, 4);
        eff.onChildEffectEvent.Invoke(eff, 4);
        Assert.Equal(6f, own.health.mp);
        // Reviving the monster is expected to settle its payment, taking mp to 11. After that,
        // further child events of the same effect pay nothing.
        battle.model.Revive(monster);
        Assert.Equal(11f, own.health.mp);
        eff.onChildEffectEvent.Invoke(eff, 4);
        Assert.Equal(11f, own.health.mp);

        var eff2 = new GameObject("eff2").AddComponent<BattleEffect>();
        var eff3 = new GameObject("eff3").AddComponent<BattleEffect>();
        heal.SetupEffectMp(monster2, eff2);
        heal.SetupEffectMp(monster2, eff3);
        // Of two effects set up for monster2, one event of eff2 with a count of 2 raises mp from
        // 11 to 16.
        eff2.onChildEffectEvent.Invoke(eff2, 2);
        Assert.Equal(16f, own.health.mp);
        // After the map jump event, the event on eff3 leaves mp at 21, so the kill's total payment
        // ends at 10 again.
        BattleSetup.instance.onMapJumpEvent.Invoke(new int[0]);
        eff3.onChildEffectEvent.Invoke(eff3, 1);
        Assert.Equal(21f, own.health.mp);
    }

    // The pause menu.
    QuestPauseControlHUD Pause(LocalBattle battle, LevelMapFunctions functions = 0)
    {
        // A quest controller, NoRetry and Period conditions, and a level map with the chosen
        // functions are all the pause HUD reads. The reflection sets give it one condition row and
        // an option prefab, and the step lets it initialise.
        new GameObject("quest").AddComponent<QuestController>();
        QuestTerms.Instance.InsertCondition(new[] { Tpl(QuestConditionType.NoRetry), Tpl(QuestConditionType.Period, 100) });
        new GameObject("setup").AddComponent<BattleSetup>().currLevelMap = new LevelMap { functions = functions };
        var hud = new GameObject("pause").AddComponent<QuestPauseControlHUD>();
        SetField(hud, "conditionUiObjects", new[] { new GameObject("cond") });
        var option = new GameObject("option");
        option.AddComponent<Assets.Game.Common.Option.OptionPopup>();
        SetField(hud, "optionMenuPrefab", option);
        EngineHost.Step();
        return hud;
    }

    static T Get<T>(object o, string name)
    {
        // Reads a private instance field by name, cast to T. Like SetField, it throws if the field
        // has been renamed.
        return (T)o.GetType().GetField(name, BindingFlags.NonPublic | BindingFlags.Instance).GetValue(o);
    }

    [Fact]
    public void Pause_OpensOnlyWhilePlaying_RetryRestartsTheQuest()
    {
        var battle = Battle();
        Own(battle);
        var hud = Pause(battle);
        // Before GameStart, opening the pause menu does nothing and the clock keeps running.
        hud.PauseOpen();
        Assert.False(battle.model.time.paused);
        battle.GameStart();
        EngineHost.Run(30);
        hud.PauseOpen();
        Assert.True(battle.model.time.paused);
        Assert.True(Get<QuestConditionHUD>(hud, "questConditionHUD").panel.activeSelf);
        Assert.True(Get<Button>(hud, "buttonRetry").interactable);
        // While paused, 10 frames must leave elapsed time unchanged.
        var elapsed = battle.model.time.elapsed;
        EngineHost.Run(10);
        Assert.Equal(elapsed, battle.model.time.elapsed);

        var flow = QuestController.Instance.continueRetireControl;
        // Retry opens the confirm flow. Answering no closes it, resumes the battle and leaves no
        // result.
        Get<Button>(hud, "buttonRetry").onClick.Invoke();
        Assert.True(flow.isWorking);
        flow.noButton.onClick.Invoke();
        Assert.False(battle.model.time.paused);
        Assert.Equal(EndReason.None, QuestController.Instance.result);

        hud.PauseOpen();
        Get<Button>(hud, "buttonRetry").onClick.Invoke();
        // Answering yes restarts the quest: the battle plays again from 0 elapsed, and NoRetry
        // fails because a retry took place.
        flow.yesButton.onClick.Invoke();
        Assert.True(battle.IsPlaying());
        Assert.Equal(0f, battle.model.time.elapsed);
        Assert.True(QuestTerms.Instance.conditions[0].IsFail());
    }

    [Fact]
    public void Pause_RetireFailsTheQuest_LevelMapHidesTheButtons()
    {
        var battle = Battle();
        Own(battle);
        // With this level-map flag the retire button is disabled and the condition rows are
        // hidden. Invoking the button and confirming by hand still fails the quest and ends the
        // battle.
        var hud = Pause(battle, LevelMapFunctions.HideMissionPauseRetireRestartButtons);
        battle.GameStart();
        hud.PauseOpen();
        Assert.False(Get<Button>(hud, "buttonRetire").interactable);
        Assert.False(Get<GameObject[]>(hud, "conditionUiObjects")[0].activeSelf);
        Get<Button>(hud, "buttonRetire").onClick.Invoke();
        QuestController.Instance.continueRetireControl.yesButton.onClick.Invoke();
        Assert.Equal(EndReason.QuestFail, QuestController.Instance.result);
        Assert.True(battle.model.IsEnd);
    }

    [Fact]
    public void Pause_TutorialDisablesRetryAndRetire_BackgroundOpensIt()
    {
        var battle = Battle();
        Own(battle);
        // A tutorial flow in the scene disables retry and retire even without the level-map flag.
        new GameObject("tutorial").AddComponent<Assets.Game.Tutorial.TutorialStartupFlow>();
        var hud = Pause(battle);
        Assert.False(Get<Button>(hud, "buttonRetry").interactable);
        Assert.False(Get<Button>(hud, "buttonRetire").interactable);
        battle.GameStart();
        // OnApplicationPause is private, so reflection calls it. Resuming (false) leaves the
        // battle running, and going to the background (true) pauses it.
        var background = typeof(QuestPauseControlHUD).GetMethod("OnApplicationPause", BindingFlags.NonPublic | BindingFlags.Instance);
        background.Invoke(hud, new object[] { false });
        Assert.False(battle.model.time.paused);
        background.Invoke(hud, new object[] { true });
        Assert.True(battle.model.time.paused);
    }


    // The arena flow and ArenaClock.
    [Fact]
    public void Arena_CountsDownInTheCageThenEndsOnEvent50()
    {
        EngineHost.RegisterScene("BattleResult", () => { });
        // The own player is on Team B here, so the cage spawn and the win screen come from the B
        // side. The Team A spawn is moved to x = 5.
        var battle = Battle(new GameConfig { gameTime = 6 });
        battle.ownTeam = Team.B;
        var own = Own(battle);
        own.team = Team.B;
        var enemy = Add(battle, Team.A, 2);
        var arena = new GameObject("arena").AddComponent<ArenaController>();
        arena.battle = battle;
        EngineHost.Step();
        var map = new GameObject("map").AddComponent<Realize.Battle.View.Map>();
        map.spawn.aTeam.position = new Realize.Battle.Model.Vector(5, 0);
        battle.GameStart();
        // PlayInCage runs a three-count. The loop records each new message text, so a text that
        // stays the same over many frames is logged once.
        arena.StartCoroutine(arena.PlayInCage(map, 3));
        var shown = new List<string>();
        var message = MessageShow.Instance.messageText;
        for (int i = 0; i < 120; i++)
        {
            EngineHost.Step();
            if (shown.LastOrDefault() != message.text) shown.Add(message.text);
            // Partway through the countdown two cage obstacles other than the spawn cage exist. By
            // the end none are left.
            if (i == 10) Assert.Equal(2, UnityEngine.Object.FindObjectsOfType<ArenaBasePointObstacle>().Count(o => o != arena.spawnCageObstacle));
        }
        Assert.Equal(new[] { "3", "2", "1", "GO!" }, shown);
        Assert.Equal("announce_go", arena.announcer.lastCall);
        Assert.DoesNotContain(UnityEngine.Object.FindObjectsOfType<ArenaBasePointObstacle>(), o => o != arena.spawnCageObstacle);

        // Killing the only enemy ends the arena with the win sequence and takes control from the
        // player.
        Kill(battle, enemy, own);
        EngineHost.Run(120);
        Assert.True(battle.model.IsEnd);
        Assert.Equal(BattleSequencer.Type.ArenaWin, arena.sequencer.lastPlayed);
        Assert.False(OwnCharacterControl.Instance.enableControl);
        EngineHost.Run(5);
        // The result scene does not load by itself. Only the room event with code 50 moves on to
        // BattleResult.
        Assert.NotEqual("BattleResult", UnityEngine.SceneManagement.SceneManager.GetActiveScene().name);
        PhotonNetwork.OnEventCall(50, null, 0);
        Assert.True(EngineHost.RunUntil(() => UnityEngine.SceneManagement.SceneManager.GetActiveScene().name == "BattleResult", 200));
    }

    /// <summary>
    /// A SystemTime whose local clock is the settable now field, so ArenaClock can be driven
    /// without real time passing.
    /// </summary>
    class FakeTime : SystemTime
    {
        public float now;
        public override float localTime { get { return now; } }
    }

    /// <summary>
    /// Builds a clock on the fake time and records the local time of each send request it makes.
    /// </summary>
    static ArenaClock Clock(FakeTime time, List<float> sends)
    {
        var clock = new ArenaClock();
        clock.Init(time);
        clock.onSendRequest = sends.Add;
        return clock;
    }

    [Fact]
    public void ArenaClock_AveragesKeptLatencies_AndDropsStaleReplies()
    {
        var time = new FakeTime();
        var clock = Clock(time, new List<float>());
        // A request sent at 10.0 is answered with server time 50 at local 10.4. The expected
        // adjustment is 39.6, which is 50 − 10.4.
        time.now = 10.4f;
        clock.OnAdjust(10.0f, 50f);
        Assert.Equal(39.6f, time.adjustment, 3);
        time.now = 11.4f;
        clock.OnAdjust(11.0f, 51f);
        time.now = 12.8f;
        clock.OnAdjust(12.0f, 52f);
        // The third reply has a 0.8 round trip against 0.4 for the earlier two. The expected
        // adjustment is 52 − 12.8 − 0.2, which shows how the kept latencies are combined.
        Assert.Equal(52f - 12.8f - 0.2f, time.adjustment, 3);
        // A reply whose send time, 11.5, is older than the latest handled one, 12.0, is dropped,
        // and the adjustment does not change.
        clock.OnAdjust(11.5f, 99f);
        Assert.Equal(52f - 12.8f - 0.2f, time.adjustment, 3);
    }

    [Fact]
    public void ArenaClock_PollsSlowerWithMoreThanFiveKeptSamples()
    {
        var time = new FakeTime();
        var sends = new List<float>();
        var clock = Clock(time, sends);
        // Before any replies, updates every 0.5 s up to 4 s send requests at 1.5 and 3, one every
        // 1.5 s.
        for (time.now = 0.5f; time.now <= 4f; time.now += 0.5f) clock.Update();
        Assert.Equal(new[] { 1.5f, 3f }, sends);
        // Seven replies with round trips of 0.2 s, except the last at 0.6 s, give the clock more
        // than five kept samples.
        var lat = new[] { 0.1f, 0.1f, 0.1f, 0.1f, 0.1f, 0.1f, 0.3f };
        for (int i = 0; i < lat.Length; i++)
        {
            time.now = 5f + i + 2 * lat[i];
            clock.OnAdjust(5f + i, 100f);
        }
        sends.Clear();
        // With those samples, updates from 12 to 22 send only at 12 and 17.5, so polling has
        // slowed to every 5.5 s.
        for (time.now = 12f; time.now <= 22f; time.now += 0.5f) clock.Update();
        Assert.Equal(new[] { 12f, 17.5f }, sends);
    }

    [Fact]
    public void ArenaBattle_JoinsStartsAndSyncsOverTheRoom()
    {
        var arena = new GameObject("arena").AddComponent<ArenaBattle>();
        // The true option sets up a networked battle. Player 3 is entered before connecting so the
        // room can map its actor to a member.
        arena.GameInit(new GameConfig(), new BattleOptionSetup(true));
        var player = new Player { id = 3, team = Team.A, member = new Realize.Net.Model.TArenaTeamMember { Name = "p3" } };
        arena.model.EntryPlayer(player);
        var connect = new GameObject("connect").AddComponent<BattleConnect>();
        // Connects to a room on the loopback address. Joining completes over later frames, so the
        // test steps up to 50 of them.
        connect.StartCoroutine(connect.Connect("127.0.0.1", 5055, "room", "plugin", "ticket", 9));
        Assert.True(EngineHost.RunUntil(() => connect.joined, 50));
        var chats = new List<string>();
        connect.battleChatEvent.SetMemberGetter(actor => ArenaBattle.GetPlayerByActorNr(actor)?.member);
        connect.onChatRecieve.AddListener((m, text) => chats.Add(m.Name + ":" + text));

        arena.RaiseEvent(BattleCode.PlayerId, 3, ReceiverGroup.All);
        arena.UpdateLoadingProgress(0.5f, 3);
        // In a networked battle, GameStart goes through the room and only takes effect on the next
        // frame.
        arena.GameStart();
        Assert.False(arena.IsPlaying());
        EngineHost.Step();
        Assert.True(arena.IsPlaying());
        Assert.False(arena.model.IsPauseAllowed);
        Assert.Same(player, ArenaBattle.GetPlayerByActorNr(PhotonNetwork.player.ID));
        // A chat event to all receivers is expected to come back as "p3:hi", with the sender's
        // name found through the player lookup.
        PhotonNetwork.RaiseEvent((byte)BattleCode.Chat, "hi", true, new RaiseEventOptions { Receivers = ReceiverGroup.All });
        EngineHost.Run(60);
        Assert.Equal(new[] { "p3:hi" }, chats);
        // After a minute of frames the clock's adjustment is expected to sit between −0.2 and
        // −0.01.
        Assert.InRange(arena.systemTime.adjustment, -0.2f, -0.01f);
    }

    // Arena loading and the fighter build.
    static TArenaTeamMember Member(string name, int heroId)
    {
        // Every member has active skill 1 on at level 2, skill 2 off at level 5, level 3 and empty
        // equipment lists. Tests add equipment where they need it.
        return new TArenaTeamMember
        {
            Name = name, MHeroId = heroId,
            TArenaTeamMemberHero = new TArenaTeamMemberHero { MHeroId = heroId, Level = 3, IsActiveSkill_1 = true, ActiveSkillLevel_1 = 2, IsActiveSkill_2 = false, ActiveSkillLevel_2 = 5 },
            TArenaTeamMemberHeroEquipWeapons = new List<TArenaTeamMemberHeroEquipWeapon>(),
            TArenaTeamMemberHeroEquipAccessories = new List<TArenaTeamMemberHeroEquipAccessory>(),
        };
    }

    [Fact]
    public void ArenaSetup_LoadsReportsProgressAndStarts()
    {
        Heroes(1, 2, 3);
        Table(Db(), new MPassiveSkills { Id = 70, MaxLevel = 5, EffectType = 3, EffectMinValue_1 = 10, EffectMaxValue_1 = 50 });
        Table(Db(), new MWeapons { Id = 20, MStyleId = 2, MElementId = 4 });
        // The bundle loader is initialised against the test folder and then its base URL is
        // cleared. The cage prefabs are entered into the cache directly under the arena policy.
        AssetBundles.ABLoader.bundleBaseURL = dir + "/";
        Run(AssetBundles.ABLoader.Init());
        AssetBundles.ABLoader.bundleBaseURL = null;
        AssetBundles.ABLoaderCache.instance.SetInArenaPolicy();
        AssetBundles.ABLoaderCache.instance.Entry("cage_ally", new GameObject("cage_ally"));
        AssetBundles.ABLoaderCache.instance.Entry("cage_enemy", new GameObject("cage_enemy"));
        var info = new BattleInfo { MapId = 2, AMembers = new List<TArenaTeamMember> { Member("a1", 1), Member("a2", 2) }, BMembers = new List<TArenaTeamMember> { Member("b1", 3) } };
        // An active skill id without a level counts as no active skill.
        info.AMembers[1].TArenaTeamMemberHeroEquipWeapons.Add(new TArenaTeamMemberHeroEquipWeapon { MWeaponId = 20, MPassiveSkillId = 70, PassiveSkillLevel = 3, MWeaponActiveSkillId = 5 });
        // Own player id 2 makes a2 the own player. The map JSON written next gives Team A x = 5
        // and Team B x = −5.
        ArenaBattleSetup.Setup(info, 2, "127.0.0.1", 5055, "room", "plugin", "ticket", 9, info.AMembers);
        Resource("Battle/Map/" + AssetImport.AssetNameRules.PvpMapDataName(2), "{aTeam:{position:{x:5,y:1}}, bTeam:{position:{x:-5,y:1}}}");

        var battle = new GameObject("battle").AddComponent<ArenaBattle>();
        var arena = new GameObject("arena").AddComponent<ArenaController>();
        arena.battle = battle;
        arena.spawnCageAllyName = "cage_ally";
        arena.spawnCageEnemyName = "cage_enemy";
        // The setup object is built inactive so its links are in place before it wakes. Activating
        // it starts the load.
        var go = new GameObject("ArenaBattleSetup");
        go.SetActive(false);
        var setup = go.AddComponent<ArenaBattleSetup>();
        setup.battle = battle;
        setup.battleSetup = new GameObject("setup").AddComponent<BattleSetup>();
        setup.connect = new GameObject("connect").AddComponent<BattleConnect>();
        setup.arenaController = arena;
        var progress = new List<float>();
        // Every loading-progress event the setup raises is unpacked and recorded, so the order and
        // range of the reports can be checked.
        PhotonNetwork.OnEventCall += (code, content, sender) =>
        {
            if (code == (byte)BattleCode.LoadingProgress) progress.Add(Realize.Net.Protocol.Register.Unpack<Realize.Net.Protocol.SendProgress>((byte[])content).progress);
        };
        go.SetActive(true);
        Assert.True(EngineHost.RunUntil(battle.IsPlaying, 300));

        Assert.Equal(new[] { 1, 2, 3 }, battle.model.players.Select(p => p.id));
        Assert.Equal(new[] { Team.A, Team.A, Team.B }, battle.model.players.Select(p => p.team));
        Assert.Equal("a2", battle.ownPlayer.name);
        Assert.Equal(new[] { 5f, 5f, -5f }, battle.model.players.Select(p => p.ownCharacter.position.x));
        Assert.Same(battle.ownPlayer.ownCharacter.view, battle.ownCharacter);
        // Expected levels are {2, 0, 0}: skill 1 is on at 2, skill 2 is off despite its level 5,
        // and the weapon's active skill has no level.
        Assert.Equal(new[] { 2, 0, 0 }, Enumerable.Range(0, 3).Select(battle.ownCharacter.model.baseParameter.GetActiveSkillLevel));
        // The weapon's passive at level 3 of 5 is expected to give 30, midway between its min of
        // 10 and max of 50.
        Assert.Equal(30d, battle.ownCharacter.model.baseParameter.SelfPassives.Single().effectValues[0]);
        Assert.Equal(4, battle.ownCharacter.model.baseParameter.Element);
        // Progress reports must rise and must stay between 0.01 and 0.99 until the final report of
        // exactly 1.
        Assert.Equal(1f, progress.Last());
        Assert.All(progress.Take(progress.Count - 1), p => Assert.InRange(p, 0.01f, 0.99f));
        Assert.Equal(progress.OrderBy(p => p), progress);
        Assert.Equal(1f, info.AMembers[1].progress);
        Assert.Equal(5f, GameObject.Find("cage_ally(Clone)").transform.position.x);
        Assert.Equal(-5f, GameObject.Find("cage_enemy(Clone)").transform.position.x);
        // When player 3 is made the own player, Team B becomes the ally team.
        battle.ownPlayer = battle.model.GetPlayer(3);
        Assert.True(LocalBattle.IsAlly(Team.B));
    }

    [Fact]
    public void ArenaSetup_DisconnectShowsTheErrorDialog()
    {
        // A network error shows the error dialog without any battle in place.
        ArenaBattleSetup.ClientNetowrkError();
        Assert.True(Assets.UI.Dialog.DialogControler.Instance.isShowDialog);
    }

    [Fact]
    public void BuildInfo_FromPlayerDataAndMaster()
    {
        Heroes(1);
        Table(Db(), new MWeapons { Id = 20, MStyleId = 1, MRareId = 2 }, new MWeapons { Id = 21, MStyleId = 1, MRareId = 1 }, new MWeapons { Id = 5, MStyleId = 2, MRareId = 1 });
        Table(Db(), new MBattleCharacters { Id = 1, Name = "h", CharacterType = 0 }, new MBattleCharacters { Id = 60, Name = "m", CharacterType = 1 });
        var info = new BattleCharBuildInfo();
        // A player with no weapons is marked weaponless and gets weapon 21, the rarity-1 weapon of
        // the hero's style, not weapon 20 of rarity 2.
        info.FromPlayerData(new Parameter { MasterId = 1 }, null, null, new List<int>());
        Assert.True(info.hasNoWeapon);
        Assert.Equal(21, info.weapons.Single().MWeaponId);
        Assert.False(info.isMonsterModelMotion);

        var monster = new MBattleCharacter { Id = 60, MaxLevel = 10, CharacterType = 1, MElementId = 3 };
        // The requested level 99 is capped at the monster's MaxLevel of 10. The argument 2 turns
        // on the first two active skills at level 1, 5 becomes the entry object id and 30 becomes
        // Recovery.
        var build = info.FromBattleCharMaster(monster, 5, 99, 2, 30);
        Run(build);
        var p = (Parameter)build.Current;
        Assert.Equal(10, p.Level);
        Assert.Equal(new[] { 1, 1, 0 }, new[] { p.ActiveSkillLevel_1, p.ActiveSkillLevel_2, p.ActiveSkillLevel_3 });
        Assert.Equal(30, p.Recovery);
        Assert.Equal(5, p.entryObjectId);
        Assert.Null(info.GetAiAssetName());
        // A hero-type record with id 61, which has no MBattleCharacters row, makes the build throw
        // ApplicationException.
        Assert.Throws<ApplicationException>(() => Run(new BattleCharBuildInfo().FromBattleCharMaster(new MBattleCharacter { Id = 61, MaxLevel = 1, CharacterType = 0 }, 1, 1, 0, 0)));
    }

    // HUD widgets.
    [Fact]
    public void TeleportCooldown_FillsAndCountsDown()
    {
        // With a 10 s cooldown and 3.1 s left, a few frames later the counter shows "3" and a fill
        // of about 0.7. After enough frames to finish the cooldown, the counter hides.
        var battle = Battle(new GameConfig { allyTeleport = new GameConfig.AllyTeleportConfig { cooldownTime = 10f } });
        var own = Own(battle);
        var ui = new GameObject("tp").AddComponent<AllyTeleportCooldown>();
        ui.ownCharacter = OwnCharacterControl.Instance;
        ui.counters = new[] { new AllyTeleportCooldown.TeleportCounterUI { baseObj = new GameObject("b"), image = new GameObject("i").AddComponent<Image>(), coolDown = new GameObject("t").AddComponent<Text>() } };
        battle.GameStart();
        own.allyTeleport.restCooldown = 3.1f;
        EngineHost.Run(3);
        Assert.True(ui.counters[0].baseObj.activeSelf);
        Assert.Equal("3", ui.counters[0].coolDown.text);
        Assert.Equal(0.7f, ui.counters[0].image.fillAmount, 2);
        EngineHost.Run(100);
        Assert.False(ui.counters[0].baseObj.activeSelf);
    }

    [Fact]
    public void SkillCutin_PlaysForTheOwnWeaponSkillsOnly()
    {
        // Model name swd01_body_mdl matches the cached cutin prefab hudobj_actskill_cutin_swd01
        // entered below.
        Table(Db(), new MHeroes { Id = 1, Name = "h", ModelName = "swd01_body_mdl" });
        AssetBundles.ABLoader.bundleBaseURL = dir + "/";
        Run(AssetBundles.ABLoader.Init());
        AssetBundles.ABLoaderCache.instance.SetInQuestPolicy();
        AssetBundles.ABLoaderCache.instance.Entry("hudobj_actskill_cutin_swd01", new GameObject("cutin", typeof(RectTransform), typeof(BattleActiveSkillHudCutinParts)));
        var battle = Battle();
        var own = Own(battle);
        var other = Add(battle, Team.A, 1);
        battle.ownPlayer = new Player { ownCharacter = own };
        foreach (var c in new[] { own, other })
        {
            GiveSkill(c);
            // Both characters get the base skill in slot 0 and two weapon skills. The test uses
            // indices 3 and 4 for those weapon skills.
            c.activeSkill.SetWeaponSkills(new[] { new SkillAttackData(), new SkillAttackData() }, new[] { 1, 1 });
        }
        battle.GameStart();
        BattleUI.Instance.Setup(battle.model, battle.ownPlayer, false);
        var cutin = BattleUI.Instance.activeSkillCutin;
        cutin.Load(1);
        EngineHost.Run(3);
        AssetBundles.ABLoader.bundleBaseURL = null;
        // The parts found here have a parent that is not itself a cutin part. The animator is read
        // from that instance, not from any nested copy.
        var animator = (Animator)typeof(BattleActiveSkillHudCutinParts).GetField("cutinAnimator", BindingFlags.NonPublic | BindingFlags.Instance)
            .GetValue(UnityEngine.Object.FindObjectsOfType<BattleActiveSkillHudCutinParts>().Single(p => p.transform.parent != null && p.transform.parent.GetComponent<BattleActiveSkillHudCutinParts>() == null));
        own.view.currentWeaponRarity = 4;
        // The own slot-0 skill and the other character's weapon skill leave the cutin closed.
        battle.ActiveSkillPlay(own, null, own.position, 0);
        battle.ActiveSkillPlay(other, null, other.position, 3);
        Assert.False(animator.GetBool("OpenLow"));
        // The own weapon skill at rarity 4 opens the low-rarity cutin. At rarity 5, index 4 opens
        // the full one. Cancelling a skill cast sets the Cancel flag.
        battle.ActiveSkillPlay(own, null, own.position, 3);
        Assert.True(animator.GetBool("OpenLow"));
        Assert.False(animator.GetBool("Open"));
        own.view.currentWeaponRarity = 5;
        battle.ActiveSkillPlay(own, null, own.position, 4);
        Assert.True(animator.GetBool("Open"));
        own.cast.Start(CastType.Skill, 1f);
        battle.CastCancel(own);
        Assert.True(animator.GetBool("Cancel"));
    }

    [Theory]
    [InlineData(0.5f, 0.5f, false)]
    [InlineData(0.2f, 0.5f, false)]
    [InlineData(0.19f, 0.5f, true)]
    [InlineData(0.5f, 0.1f, true)]
    public void PinchWarning_BelowTheRate(float hp, float mp, bool shown)
    {
        var menu = new GameObject("menu").AddComponent<BattleMenu>();
        // The rows show the warning at hp 0.19 but not at 0.2, and also at mp 0.1 with hp 0.5.
        menu.UpdateBattleMenuPinch(hp, mp);
        var pinch = (Transform)typeof(BattleMenu).GetField("pinch", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(menu);
        Assert.Equal(shown, pinch.gameObject.activeSelf);
    }

    [Fact]
    public void Ping_OncePerIntervalExceptStop()
    {
        var battle = Battle();
        var own = Own(battle);
        var pings = new List<byte>();
        battle.onPing.AddListener((c, type, pos) => pings.Add(type));
        var ui = new GameObject("ping").AddComponent<BattlePingUi>();
        // Charge sends, and Good within the same interval is refused. Stop goes through anyway.
        Assert.True(ui.SendPing(own, PingType.Charge, own.position));
        Assert.False(ui.SendPing(own, PingType.Good, own.position));
        Assert.True(ui.SendPing(own, PingType.Stop, own.position));
        // Two updates of 0.5 each give one second, after which Good is accepted again. Disabling
        // the function refuses even Stop.
        ui.UpdatePingObjects(0.5f);
        Assert.False(ui.SendPing(own, PingType.Good, own.position));
        ui.UpdatePingObjects(0.5f);
        Assert.True(ui.SendPing(own, PingType.Good, own.position));
        ui.EnablePingFunction(false);
        Assert.False(ui.SendPing(own, PingType.Stop, own.position));
        Assert.Equal(new byte[] { (byte)PingType.Charge, (byte)PingType.Stop, (byte)PingType.Good }, pings);
    }

    [Fact]
    public void TowerEvents_FireOnTransitionsOnly()
    {
        // The tower's guardian is neutral. Only its death makes the tower capturable, which fires
        // the first event once.
        var battle = Battle();
        var own = Own(battle);
        battle.ownPlayer = new Player { ownCharacter = own };
        var guardian = Add(battle, Team.Neutral, 7, true);
        var tower = new Tower { name = "t", team = Team.B, captureProgress = 100f };
        tower.guardians.Add(guardian);
        battle.model.AddTower(tower);
        var log = new List<string>();
        var n = TowerEventNotifier.Instance;
        n.onCapturableChangedEvent.AddListener((t, c) => log.Add("capturable " + c));
        n.onChangedToNeutral.AddListener((t, team) => log.Add("neutral " + team));
        n.onCaptured.AddListener((t, team, mine) => log.Add("captured " + team + " " + mine));
        n.onCancel.AddListener((t, team) => log.Add("cancel " + team));
        battle.GameStart();
        EngineHost.Run(3);
        Kill(battle, guardian, own);
        EngineHost.Run(3);
        // The first capture is cancelled after 60 frames, and the cancel event names Team A. The
        // second cast runs long enough for the tower to pass through neutral, which names the old
        // owner B, and then be captured by A.
        battle.CaptureCastStart(own, tower);
        EngineHost.Run(60);
        battle.CastCancel(own);
        battle.CaptureCastStart(own, tower);
        EngineHost.Run(330);
        // The log holds one entry per transition, in order, with no repeats while a state lasts.
        Assert.Equal(new[] { "capturable True", "cancel A", "neutral B", "captured A True" }, log);
    }

    // AI.
    [Theory]
    [InlineData(100, true, 1, 90f, 100f)]
    [InlineData(0, true, 0, 60f, 90f)]
    [InlineData(0, false, 1, 90f, 100f)]
    public void RaAttackSkill_AttacksOrUsesASkill(int attackRatio, bool hasSkill, int skills, float enemyHp, float ownMp)
    {
        // Rows: a 100 ratio attacks and leaves mp alone. A 0 ratio with a skill uses it for 40
        // damage and 10 mp. A 0 ratio without a skill falls back to the attack.
        var battle = Battle();
        var own = Own(battle);
        var enemy = Add(battle, Team.B, 7, true);
        if (hasSkill) GiveSkill(own);
        var used = new List<short>();
        battle.onActiveSkill.AddListener((c, i, t) => used.Add(i));
        battle.GameStart();
        var task = new RaAttackSkill { attackRatio = attackRatio, skillIndices = new[] { 0 }, gameObject = own.view.gameObject, targetView = enemy.view };
        task.OnStart();
        Assert.Equal(TaskStatus.Running, task.OnUpdate());
        Assert.Equal(enemyHp, enemy.health.hp);
        Assert.Equal(ownMp, own.health.mp);
        Assert.Equal(1 - skills, used.Count);
        // With the combo locked, even a forced attack does no damage. Moving the enemy 10 units
        // away ends the task with Success.
        own.attack.comboLock = true;
        task.attackRatio = 100;
        task.OnUpdate();
        Assert.Equal(enemyHp, enemy.health.hp);
        enemy.position = new Realize.Battle.Model.Vector(10, 0);
        Assert.Equal(TaskStatus.Success, task.OnUpdate());
    }

    // Battle timeline events.
    [Fact]
    public void TimelineEvents_VoiceTitleAnimatorAndTargets()
    {
        // The own character has master id 4. The boss has 500 hp, and a second monster has 50.
        var battle = Battle();
        var own = Own(battle, 4);
        var boss = Add(battle, Team.B, 7, true, 500f);
        Add(battle, Team.B, 8, true, 50f);
        var root = new GameObject("timeline");
        var ctrl = root.AddComponent<JaltaVan.TimelineCtrl>();
        var container = new GameObject("container").AddComponent<USTimelineContainer>();
        container.transform.SetParent(root.transform);

        var voice = new GameObject("voice").AddComponent<JaltaVan.USBattleVoicePlay>();
        // The voice key joins the own master id and the type, giving voice_4_questclear.
        SetField(voice, "type", JaltaVan.USBattleVoicePlay.USBattleVoiceType.QuestClear);
        voice.FireEvent();
        Assert.Equal("voice_4_questclear", OwnCharacterControl.Instance.lastVoice);

        new GameObject("setup").AddComponent<BattleSetup>().currLevelMap = new LevelMap { questName = "Cave" };
        var title = new GameObject("title").AddComponent<JaltaVan.USShowQuestName>();
        title.FireEvent();
        Assert.Equal("Cave", title.text.text);

        var change = new GameObject("change").AddComponent<JaltaVan.USChangeChara>();
        change.transform.SetParent(container.transform);
        change.target = JaltaVan.TimelineCtrl.Target.Boss;
        // The change event sits under the container. With the Boss target it points the container
        // at the 500-hp monster's transform. The Enemy target selects both monsters.
        change.FireEvent();
        Assert.Same(boss.view.transform, container.AffectedObject);
        Assert.Equal(2, ctrl.SelectTargets(JaltaVan.TimelineCtrl.Target.Enemy).Count);
        Assert.Same(own.view, ctrl.SelectTargets(JaltaVan.TimelineCtrl.Target.Own).Single());

        var anim = new GameObject("anim").AddComponent<JaltaVan.USAnimatorPlay>();
        anim.animationClipName = "stub_win";
        anim.animationTrigger = "Win";
        // With syncSequence set, the animator is held at speed 0 until its sequencer plays, and
        // then returns to 1.
        anim.syncSequence = true;
        anim.FireEvent();
        Assert.True(anim.animator.GetCurrentAnimatorStateInfo(0).IsName("stub_win"));
        Assert.True(anim.animator.GetBool("Win"));
        EngineHost.Step();
        Assert.Equal(0f, anim.animator.speed);
        anim.thisSequencer.Play();
        EngineHost.Step();
        Assert.Equal(1f, anim.animator.speed);
    }

    [Fact]
    public void TimelineEvents_MotionUntilTheSequenceStops_EffectsOnTheBoss_UiChange()
    {
        var battle = Battle();
        var own = Own(battle, 4);
        var body = new GameObject("body");
        body.transform.SetParent(own.view.transform);
        var animator = body.AddComponent<Animator>();
        // An override controller with an idle clip stands in as the character's own controller, so
        // it can be checked that the same object is put back.
        var original = new AnimatorOverrideController();
        original["stub_idle"] = new AnimationClip { name = "stub_idle" };
        animator.runtimeAnimatorController = original;
        var win = new AnimationClip { name = "h4_stub_win" };
        var seq = JaltaVan.uSequencerCtrl.Instance;
        // The win clip is registered for character id 4 under the name stub_win, and the sequencer
        // is playing before the event fires.
        seq.animDataList.Add(new JaltaVan.uSequencerCtrl.AnimData { id = 4, animName = "stub_win", animClip = win });
        seq.sequencer.Play();
        var root = new GameObject("timeline");
        root.AddComponent<JaltaVan.TimelineCtrl>();
        var motion = new GameObject("motion").AddComponent<JaltaVan.USMotionPlay>();
        motion.transform.SetParent(root.transform);
        motion.target = JaltaVan.TimelineCtrl.Target.Own;
        motion.motion = JaltaVan.USMotionPlay.Motion.Win;
        motion.FireEvent();
        EngineHost.Run(3);
        // While the sequence plays, the win clip fills the uSequencerMotion slot and root motion
        // is on. Stopping the sequencer restores the original controller and turns root motion
        // off.
        Assert.Same(win, ((AnimatorOverrideController)animator.runtimeAnimatorController)["uSequencerMotion"]);
        Assert.True(animator.GetCurrentAnimatorStateInfo(0).IsName("uSequencerMotion"));
        Assert.True(animator.applyRootMotion);
        seq.sequencer.Stop();
        EngineHost.Run(3);
        Assert.Same(original, animator.runtimeAnimatorController);
        Assert.False(animator.applyRootMotion);

        var boss = Add(battle, Team.B, 7, true);
        var effect = new GameObject("effect").AddComponent<JaltaVan.USEffectPlay>();
        effect.transform.SetParent(root.transform);
        effect.target = JaltaVan.TimelineCtrl.Target.Boss;
        // The event spawns two effects in a pool on the boss. Once both are inactive, the pool is
        // destroyed a few frames later.
        effect.effectCount = 2;
        effect.FireEvent();
        EngineHost.Run(3);
        var pool = boss.view.GetComponentInChildren<Realize.Effect.EffectPool>();
        Assert.Equal(2, pool.transform.Cast<Transform>().Count(t => t.gameObject.activeSelf));
        foreach (Transform t in pool.transform) t.gameObject.SetActive(false);
        EngineHost.Run(3);
        Assert.True(pool == null);

        var container = new GameObject("container").AddComponent<USTimelineContainer>();
        var old = new GameObject("old");
        old.transform.localPosition = new Vector3(1, 2, 3);
        container.AffectedObject = old.transform;
        var change = new GameObject("change").AddComponent<JaltaVan.USChangeUI>();
        change.transform.SetParent(container.transform);
        change.changeUi = new GameObject("newUi");
        // The new UI replaces the container's old object, which is destroyed. It is placed under
        // the change event with the old object's local position as its offset.
        change.FireEvent();
        EngineHost.Step();
        Assert.True(old == null);
        Assert.Same(change.transform, container.AffectedObject.parent);
        Assert.Equal(new Vector3(1, 2, 3), container.AffectedObject.position - change.transform.position);
    }
    // Issue 19: `--quest ID` and the quest scene as Start/BattleScene builds it.
    LocalBattle QuestScene(params Parameter[] party)
    {
        // With a party, the quest is set up here and the scene changes straight to the battle.
        // Without one, the change goes to MyroomScene and a quest start already begun leads to the
        // battle.
        if (party.Length > 0) QuestController.Setup(5, party.ToList());
        EngineHost.RegisterScene("LocalBattleScene", Realize.Start.Scenes.Builders["LocalBattleScene"]);
        var changer = Assets.UI.MoveScene.ChangeNextScene.Instance;
        changer.ChangeNext(party.Length > 0 ? "LocalBattleScene" : "MyroomScene");
        // Quest/Info's answer comes over HTTP: each frame leaves it time to arrive.
        Assert.True(Realize.Tests.TestSupport.Until(() => { System.Threading.Thread.Sleep(1); return changer.IsSetupEnd && LocalBattle.IsGamePlaying(); }));
        return LocalBattle.Instance;
    }

    [Fact]
    public void QuestStart_TakesTheClearStateAndDeckOne()
    {
        QuestMaster();
        Heroes(1, 2, 3);
        // A local server answers Quest/Info. The clear state for quest 5 must be picked out from
        // among other quests.
        using var server = new Realize.Tests.TestServer();
        server.Answer("api/Quest/Info", new QuestInfoResponse { TQuestClearStates = new List<TQuestClearState> {
            new TQuestClearState { MQuestId = 4, IsClearBonus_1 = true, IsClearBonus_2 = true, IsClearBonus_3 = true },
            new TQuestClearState { MQuestId = 5, IsClearBonus_1 = false, IsClearBonus_2 = true, IsClearBonus_3 = false } } });
        // Deck one holds hero 3 in slot 1 and hero 1 in slot 2. Hero 2 is only in deck two, so the
        // party is h2 then h0, and the first slot, hero 3, is the own character.
        var heroes = new List<THero> { new THero { Id = 1, MHeroId = 1, QuestDeckNo_1 = 2 }, new THero { Id = 2, MHeroId = 2, QuestDeckNo_2 = 1 }, new THero { Id = 3, MHeroId = 3, QuestDeckNo_1 = 1 } };
        Assets.API.User.ApiUser.Instance.UpdateTHeros(heroes);
        EngineHost.RegisterScene("MyroomScene", () => { });
        Realize.Start.QuestStart.Begin(5);
        var battle = QuestScene();

        Assert.Equal(new[] { "h2", "h0" }, QuestController.Instance.party.Select(p => p.Name));
        Assert.Equal(3, battle.ownCharacter.model.baseParameter.MasterId);
        Assert.Equal(new[] { false, true, false }, Enumerable.Range(0, 3).Select(QuestTerms.Instance.GetClearFlg));
        Assert.Equal(new[] { "Defeat the boss", "Take no damage" }, QuestTerms.Instance.conditions.Select(c => c.description));
    }

    [Fact]
    public void QuestScene_AKillByThePartyHealsTheLiving_PickupsCount()
    {
        QuestMaster();
        // Slime 50 pays 10 percent of max hp per kill. The level map places the boss and two
        // slimes.
        Db().InsertAll(new List<MBattleCharacters> { new MBattleCharacters { Id = 50, Name = "slime", CharacterType = 1, KillingHp = 10 } });
        Resource("Battle/LevelMap/quest_5", "{characters:[{masterId:7, team:1}, {masterId:50}, {masterId:50}]}");
        var battle = QuestScene(new Parameter { MasterId = 1, Name = "hero" }, new Parameter { MasterId = 2, Name = "ally" }, new Parameter { MasterId = 3, Name = "down" });
        var party = battle.GetAllyTeamMember();
        var slimes = battle.model.characters.Where(c => c.baseParameter.MasterId == 50).ToList();
        var boss = battle.model.characters.Single(c => c.baseParameter.MasterId == 7);
        party[0].health.hp = party[1].health.hp = 50f;
        Kill(battle, party[2], boss);
        // A slime killed by the boss heals no one. A slime killed by a party member heals each
        // living member by 10, from 50 to 60, while the downed member stays at 0.
        Kill(battle, slimes[0], boss);
        EngineHost.Run(10);
        Assert.Equal(50f, party[0].health.hp);
        Kill(battle, slimes[1], party[1]);
        EngineHost.Run(10);
        Assert.Equal(new[] { 60f, 60f, 0f }, party.Select(c => c.health.hp));

        var terms = QuestTerms.Instance;
        terms.InsertCondition(new[] { Tpl(QuestConditionType.GetCertainCountItem, 2) });
        // Each OnGetItem call by a party member counts as a pickup toward the target of 2.
        battle.OnGetItem(null, party[0], 0);
        Assert.False(terms.conditions[0].IsAchieve());
        battle.OnGetItem(null, party[0], 0);
        Assert.True(terms.conditions[0].IsAchieve());
    }

    [Fact]
    public void QuestScene_PauseButtonFreezesAndShowsConditions_CloseResumes_OptionOpens_RetireFails()
    {
        QuestMaster();
        var battle = QuestScene(new Parameter { MasterId = 1, Name = "hero" });
        var pause = BattleUI.Instance.pauseButton.GetComponent<Button>();
        var hud = UnityEngine.Object.FindObjectOfType<QuestPauseControlHUD>();
        var conditions = Get<QuestConditionHUD>(hud, "questConditionHUD");
        EngineHost.Run(30);
        pause.onClick.Invoke();
        Assert.True(battle.model.time.paused);
        Assert.True(conditions.panel.activeSelf);
        // The condition list shows required conditions with a dash and bonus ones with a circle
        // and a [Bonus] tag, one per line.
        Assert.Equal("- Defeat the boss\n○ [Bonus] Take no damage\n", conditions.conditionText.text);
        Assert.True(conditions.gameObject.activeSelf);
        var elapsed = battle.model.time.elapsed;
        EngineHost.Run(10);
        Assert.Equal(elapsed, battle.model.time.elapsed);

        // Option opens a popup from the prefab while the pause menu stays up. Close resumes the
        // battle and hides the panel.
        Get<Button>(hud, "buttonOption").onClick.Invoke();
        Assert.Contains(UnityEngine.Object.FindObjectsOfType<Assets.Game.Common.Option.OptionPopup>(), p => p.gameObject.activeSelf);
        hud.transform.Find("ButtonClose").GetComponent<Button>().onClick.Invoke();
        Assert.False(battle.model.time.paused);
        Assert.False(conditions.panel.activeSelf);

        // A map that hides the mission (the tutorial's): no retry or retire, no condition list.
        BattleSetup.instance.currLevelMap.functions = LevelMapFunctions.HideMissionPauseRetireRestartButtons;
        pause.onClick.Invoke();
        Assert.False(Get<Button>(hud, "buttonRetry").interactable || Get<Button>(hud, "buttonRetire").interactable);
        Assert.False(conditions.gameObject.activeSelf);
        hud.transform.Find("ButtonClose").GetComponent<Button>().onClick.Invoke();
        // Clearing the flag restores the condition list and the retire button. Retire with yes
        // then fails the quest and ends the battle.
        BattleSetup.instance.currLevelMap.functions = 0;
        pause.onClick.Invoke();
        Assert.True(conditions.gameObject.activeSelf && Get<Button>(hud, "buttonRetire").interactable);
        Get<Button>(hud, "buttonRetire").onClick.Invoke();
        QuestController.Instance.continueRetireControl.yesButton.onClick.Invoke();
        Assert.Equal(EndReason.QuestFail, QuestController.Instance.result);
        Assert.True(battle.model.IsEnd);
    }
}
