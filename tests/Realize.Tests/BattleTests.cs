using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using Assets.Battle.Controller.UI;
using Realize.Battle;
using Realize.Battle.Controller;
using Realize.Battle.Controller.AI;
using Realize.Battle.Effect;
using Realize.Battle.Model;
using Realize.Net.Master;
using UnityEngine;
using UnityEngine.UI;
using Xunit;
using Chr = Realize.Battle.Model.Character;
using ViewChr = Realize.Battle.View.Character;

[Collection("Engine")]
public class BattleTests : IDisposable
{
    readonly string dir = Path.Combine(Path.GetTempPath(), "battle-" + Guid.NewGuid().ToString("N"));
    readonly string oldDataPath = EngineHost.DataPath;

    public BattleTests()
    {
        Directory.CreateDirectory(dir);
        EngineHost.Reset();
        EngineHost.DataPath = dir;
    }

    public void Dispose()
    {
        EngineHost.Reset();
        EngineHost.DataPath = oldDataPath;
        Environment.SetEnvironmentVariable(MasterData.DbSetting, null);
        Directory.Delete(dir, true);
    }

    #region helpers
    EasySQLiteManager Db()
    {
        var go = new GameObject("db");
        go.SetActive(false);
        var db = go.AddComponent<EasySQLiteManager>();
        db.dataBaseFileName = Path.Combine(dir, "master.db");
        go.SetActive(true);
        Environment.SetEnvironmentVariable(MasterData.DbSetting, db.dataBaseFileName);
        return db;
    }

    static void Table<T>(EasySQLiteManager db, params T[] rows)
    {
        var cols = typeof(T).GetProperties().Where(p => p.CanWrite).Select(p => p.Name);
        Assert.True(db.ExecuteNonQuery("CREATE TABLE " + typeof(T).Name + " (" + string.Join(",", cols) + ")"));
        db.InsertAll(rows.ToList());
    }

    void Heroes(params int[] roles)
    {
        Table(Db(), roles.Select((r, i) => new MHeroes { Id = i + 1, Name = "h" + i, MRoleId = r, MStyleId = r }).ToArray());
    }

    void Resource(string path, string json)
    {
        var file = Path.Combine(dir, "Resources", path + ".json");
        Directory.CreateDirectory(Path.GetDirectoryName(file));
        File.WriteAllText(file, json);
    }

    static LocalBattle Battle(GameConfig config = null)
    {
        var b = new GameObject("battle").AddComponent<LocalBattle>();
        b.GameInit(config ?? new GameConfig(), new BattleOptionSetup(false));
        return b;
    }

    static Chr Add(LocalBattle b, Team team, int masterId = 1, bool monster = false, float hp = 100f, float mp = 100f)
    {
        var v = new GameObject("c" + masterId).AddComponent<ViewChr>();
        v.localParam = new Parameter { MasterId = masterId, Name = "c" + masterId, CharacterType = monster ? CharacterType.Monster : CharacterType.Hero, MaxHp = hp, MaxMp = mp };
        var c = b.EntryCharacter(v, team, null, 0);
        v.Init();
        return c;
    }

    static Chr Own(LocalBattle b, int masterId = 1, float hp = 100f, float mp = 100f)
    {
        var c = Add(b, Team.A, masterId, false, hp, mp);
        b.ownCharacter = c.view;
        return c;
    }

    static void Kill(LocalBattle b, Chr target, Chr by, bool skill = false)
    {
        b.model.Hit(by, target, new HitData { damage = 1e6f, isSkill = skill });
    }

    static QuestCondition Cond(QuestConditionType type, int id = 0, int count = 0)
    {
        var c = new QuestCondition();
        c.Init(new QuestConditionDetealTemplate { MQuestConditionTypes = type, CertainId = id, CertainCount = count });
        return c;
    }

    static QuestConditionDetealTemplates Tpl(QuestConditionType type, int count = 0, bool bonus = false)
    {
        return new QuestConditionDetealTemplates { isBonus = bonus, templateDeteal = new[] { new QuestConditionDetealTemplate { MQuestConditionTypes = type, CertainCount = count } } };
    }

    static void Run(IEnumerator e)
    {
        while (e.MoveNext()) if (e.Current is IEnumerator inner) Run(inner);
    }

    static void SetField(object o, string name, object value)
    {
        o.GetType().GetField(name, BindingFlags.NonPublic | BindingFlags.Instance).SetValue(o, value);
    }

    static SkillAttackData GiveSkill(Chr c, int index = 0, float mp = 10f)
    {
        var s = new SkillAttackData { skillName = "s", mp = mp, coolTime = 5f, damage = 30f };
        c.activeSkill.skills[index] = s;
        c.activeSkill.levels[index] = 1;
        return s;
    }
    #endregion

    // I1: the condition set of a quest from the MQuest* masters, through QuestController's quest scene.
    void QuestMaster(int questId = 5)
    {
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
        QuestMaster();
        Resource("Battle/LevelMap/quest_5", "{questName:'Cave', gameTime:60, characters:[{masterId:7, level:3, team:1}]}");
        Assets.API.User.ApiUser.Instance.tQuestClearState = new Realize.Net.Model.TQuestClearState { IsClearBonus_1 = true, IsClearBonus_2 = false, IsClearBonus_3 = false };
        QuestController.Setup(5, new List<Parameter> { new Parameter { MasterId = 1, Name = "hero" } });
        new GameObject("battle").AddComponent<LocalBattle>();
        var quest = new GameObject("quest").AddComponent<QuestController>();
        new GameObject("setup").AddComponent<BattleSetup>();
        Assert.True(EngineHost.RunUntil(LocalBattle.IsGamePlaying, 100));

        var terms = QuestTerms.Instance;
        Assert.Equal(new[] { "Defeat the boss", "Take no damage" }, terms.conditions.Select(c => c.description));
        Assert.Equal(new[] { false, true }, terms.conditions.Select(c => c.isBonusCondition));
        Assert.Equal(new[] { 101, 102, 103, 0 }, Enumerable.Range(0, 4).Select(terms.GetRewardId));
        Assert.Equal(new[] { true, false, false, false }, Enumerable.Range(0, 4).Select(terms.GetClearFlg));
        Assert.Equal("Cave", quest.QuestTitle());

        var battle = LocalBattle.Instance;
        var boss = battle.model.characters.Single(c => c.IsMonster());
        battle.model.Hit(boss, battle.ownCharacter.model, new HitData { damage = 1 });
        Assert.False(terms.IsQuestFail());
        Kill(battle, boss, battle.ownCharacter.model);
        EngineHost.Run(2);
        Assert.Equal(EndReason.QuestComplete, quest.result);
        Assert.True(battle.model.IsEnd);
        Assert.True(terms.conditions[1].IsFail());
    }

    [Fact]
    public void QuestTerms_ClearAndFailRules()
    {
        var battle = Battle();
        Own(battle);
        var terms = QuestTerms.Instance;
        var bonus = Cond(QuestConditionType.NoDamage);
        bonus.isBonusCondition = true;
        terms.conditions = new[] { Cond(QuestConditionType.Period, 0, 100), bonus };
        Assert.False(terms.IsQuestClear());
        bonus.detealList[0].failFlag = true;
        Assert.False(terms.IsQuestFail());
        terms.conditions[0].detealList[0].clearFlag = true;
        Assert.True(terms.IsQuestClear());
        terms.conditions[0].detealList[0].failFlag = true;
        Assert.True(terms.IsQuestFail());
        terms.conditions = new[] { bonus };
        Assert.True(terms.IsQuestClear());
        terms.InsertCondition(new QuestConditionDetealTemplates[0]);
        Assert.False(terms.IsQuestClear());
        Assert.True(new QuestCondition().IsAchieve());
        Assert.True(Cond((QuestConditionType)99).IsAchieve());
    }

    // I2: kill conditions.
    [Theory]
    [InlineData(QuestConditionType.KillBoss)]
    [InlineData(QuestConditionType.KillCertainId)]
    [InlineData(QuestConditionType.MassacreBossGroup)]
    public void Kill_AnyTargetDeathClears(QuestConditionType type)
    {
        var battle = Battle();
        var own = Own(battle);
        var ally = Add(battle, Team.A, 7);
        var t1 = Add(battle, Team.B, 7, true);
        Add(battle, Team.B, 7, true);
        battle.GameStart();
        var c = Cond(type, 7);
        var late = Add(battle, Team.B, 7, true);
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
        var battle = Battle();
        var own = Own(battle);
        var monster = Add(battle, Team.Neutral, 7, true);
        battle.GameStart();
        var c = Cond(QuestConditionType.KillCertainCountEnemy, 0, 0);
        Kill(battle, monster, own);
        Assert.False(c.IsAchieve());
    }

    // I3: survival and restriction conditions.
    [Theory]
    [InlineData(QuestConditionType.NoDamage, 0)]
    [InlineData(QuestConditionType.UnderCertainCountDamaged, 2)]
    public void Damage_FailsOnHitCountPlusOne(QuestConditionType type, int count)
    {
        var battle = Battle();
        var own = Own(battle);
        var ally = Add(battle, Team.A, 2);
        var enemy = Add(battle, Team.B, 7, true);
        battle.GameStart();
        var c = Cond(type, 0, count);
        Assert.True(c.IsAchieve());
        battle.model.Hit(enemy, ally, new HitData { damage = 1 });
        for (int i = 0; i < count; i++) battle.model.Hit(enemy, own, new HitData { damage = 1 });
        Assert.False(c.IsFail());
        battle.model.Hit(enemy, own, new HitData { damage = 1 });
        Assert.True(c.IsFail());
    }

    [Fact]
    public void NoDeath_FailsWhenAllAlliesAreDown()
    {
        var battle = Battle();
        var own = Own(battle);
        own.baseParameter.Recovery = 10;
        var ally = Add(battle, Team.A, 2);
        var enemy = Add(battle, Team.B, 7, true);
        battle.GameStart();
        var c = Cond(QuestConditionType.NoDeath);
        Assert.Equal(0, own.baseParameter.Recovery);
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
        Assert.Equal(60f, enemy.health.hp);
        Assert.Equal(90f, own.health.mp);
    }

    [Fact]
    public void Time_LimitFailsAndPeriodClears_RetryOnlyFailsNoRetry()
    {
        var battle = Battle();
        Own(battle);
        battle.GameStart();
        var terms = QuestTerms.Instance;
        terms.InsertCondition(new[] { Tpl(QuestConditionType.TimeLimit, 1), Tpl(QuestConditionType.Period, 1), Tpl(QuestConditionType.NoRetry) });
        EngineHost.Run(20);
        Assert.False(terms.conditions[0].IsFail());
        Assert.False(terms.conditions[1].IsAchieve());
        EngineHost.Run(15);
        Assert.True(terms.conditions[0].IsFail());
        Assert.True(terms.conditions[1].IsAchieve());
        terms.Retry();
        Assert.False(terms.conditions[0].IsFail());
        Assert.True(terms.conditions[2].IsFail());
    }

    // I4: party, item, reach, tower and duel conditions.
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
        var battle = Battle();
        Own(battle);
        Add(battle, Team.A, 2);
        Assert.True(Cond(QuestConditionType.UnderCertainCountParty, 0, 2).IsAchieve());
        Assert.False(Cond(QuestConditionType.UnderCertainCountParty, 0, 1).IsAchieve());

        var terms = QuestTerms.Instance;
        terms.InsertCondition(new[] { Tpl(QuestConditionType.GetCertainCountItem, 2), Tpl(QuestConditionType.ReachToPoint) });
        terms.OnItem();
        Assert.False(terms.conditions[0].IsAchieve());
        terms.OnItem();
        Assert.True(terms.conditions[0].IsAchieve());

        var point = new GameObject("point").AddComponent<ReachPoint>();
        EngineHost.Step();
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
        Assert.Equal(oneIsEnough ? 90f : 0f, battle.model.time.limit);
        battle.CaptureCastStart(own, t1);
        battle.CaptureCastStart(own, t2);
        EngineHost.Run(330);
        Assert.Equal(-100f, t2.captureProgress);
        Assert.Equal(100f, t1.captureProgress);
        Assert.Equal(Team.A, t2.team);
        Assert.Equal(oneIsEnough, c.IsAchieve());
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
        var battle = Battle(new GameConfig { gameTime = 1 });
        var own = Own(battle);
        var enemy = Add(battle, Team.B, 7);
        enemy.baseParameter.Recovery = 100;
        own.baseParameter.Recovery = 100;
        var quest = new GameObject("quest").AddComponent<QuestController>();
        QuestTerms.Instance.InsertCondition(new[] { Tpl(QuestConditionType.Duel) });
        battle.GameStart();
        if (allyWins) Kill(battle, enemy, own); else Kill(battle, own, enemy);
        EngineHost.Run(40);
        Assert.Equal(result, quest.result);
        Assert.Equal(allyWins, QuestTerms.Instance.conditions[0].IsAchieve());
    }

    // I5: kill-heal amounts.
    QuestKillingHeal KillingHeal(LocalBattle battle, float killingHp, float killingMp)
    {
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
        Kill(battle, dead, enemy);
        Kill(battle, other, enemy);
        Kill(battle, monster, own);
        EngineHost.Run(10);
        Assert.Equal(160f, own.health.hp);
        Assert.Equal(115f, ally.health.hp);
        Assert.Equal(new[] { "60", "15" }, FloatingTextHud.Instance.texts.Select(t => t.text));
    }

    [Fact]
    public void KillingHeal_ChildEventsPayShares_ReviveAndMapJumpPayTheRest()
    {
        var battle = Battle();
        var own = Own(battle, 1, 100f, 100f);
        var monster = Add(battle, Team.Neutral, 50, true);
        var monster2 = Add(battle, Team.Neutral, 50, true);
        battle.GameStart();
        var heal = KillingHeal(battle, 0f, 10f);
        own.health.mp = 0f;
        var eff = new GameObject("eff").AddComponent<BattleEffect>();
        heal.SetupEffectMp(monster, eff);
        eff.onChildEffectEvent.Invoke(eff, 4);
        eff.onChildEffectEvent.Invoke(eff, 4);
        Assert.Equal(6f, own.health.mp);
        battle.model.Revive(monster);
        Assert.Equal(11f, own.health.mp);
        eff.onChildEffectEvent.Invoke(eff, 4);
        Assert.Equal(11f, own.health.mp);

        var eff2 = new GameObject("eff2").AddComponent<BattleEffect>();
        var eff3 = new GameObject("eff3").AddComponent<BattleEffect>();
        heal.SetupEffectMp(monster2, eff2);
        heal.SetupEffectMp(monster2, eff3);
        eff2.onChildEffectEvent.Invoke(eff2, 2);
        Assert.Equal(16f, own.health.mp);
        BattleSetup.instance.onMapJumpEvent.Invoke(new int[0]);
        eff3.onChildEffectEvent.Invoke(eff3, 1);
        Assert.Equal(21f, own.health.mp);
    }
}
