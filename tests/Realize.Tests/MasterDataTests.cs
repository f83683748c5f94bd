/*
 * Tests the master-data layer against real SQLite files: text generation for skill and hero
 * records, the EasySQLiteManager calls for tables, rows and raw queries, and MasterData with
 * MasterDataCache reading the file named by an environment setting. Each test gets its own temp
 * folder. The constructor creates that folder and resets the engine. Dispose resets the engine
 * again, clears the setting and deletes the folder. Tables are built with TestDb.Table, which
 * makes one column for each writable property and then inserts the given rows.
 */
using System.Globalization;
using Realize.Api.Models.Enums;
using Realize.Battle.Model.Passive;
using Realize.Net.Master;
using Realize.Net.Model;
using static Realize.Tests.TestDb;

/// <summary>
/// xUnit runs tests in the same collection one at a time, so tests that share engine state and the
/// process-wide environment setting cannot overlap.
/// </summary>
[Collection("Engine")]
public class MasterDataTests : IDisposable {
    /// <summary>
    /// Id carries the primary-key attribute, so UpdateRecord, Put and Delete find rows by it; the
    /// other columns cover string, bool, long, float and double round trips.
    /// </summary>
    public class SqlRow {
        [EasySQLiteManager.PrimaryKey]
        public int Id { get; set; }
        public string Name { get; set; }
        public bool Flag { get; set; }
        public long Big { get; set; }
        public float F { get; set; }
        public double D { get; set; }
    }

    /// <summary>
    /// A string key, used to check that apostrophes in key values are quoted correctly in generated
    /// SQL.
    /// </summary>
    public class SqlCode {
        [EasySQLiteManager.PrimaryKey]
        public string Code { get; set; }
        public int Num { get; set; }
    }

    /// <summary>
    /// Has no primary-key attribute; the tests show that Delete and UpdateRecord then match no row.
    /// </summary>
    public class SqlNoKey {
        public int Id { get; set; }
    }

    /// <summary>
    /// xUnit builds a new instance for each test, so every test gets its own fresh folder.
    /// </summary>
    readonly string dir = Path.Combine(Path.GetTempPath(), "masterdata-" + Guid.NewGuid().ToString("N"));

    public MasterDataTests() {
        Directory.CreateDirectory(dir);
        EngineHost.Reset();
    }

    public void Dispose() {
        EngineHost.Reset();
        // Clears the setting so a later test cannot read a master.db that is about to be deleted.
        Environment.SetEnvironmentVariable(MasterData.DbSetting, null);
        Directory.Delete(dir, true);
    }

    EasySQLiteManager Open(string file) { return Realize.Tests.TestDb.Open(Path.Combine(dir, file)); }

    /// <summary>
    /// Sets a condition value of 30, a duration of 5 (effect value 3, fixed at 5..5), effect value
    /// 1 rising from 10 to 100, and MaxLevel 10.
    /// </summary>
    static MPassiveSkills Passive(int condition, int effect, string text) {
        return new MPassiveSkills { Name = "p", Description = text, MaxLevel = 10, ConditionType = condition, ConditionValue_1 = 30, ConditionValue_2 = 5,
            EffectType = effect, EffectMinValue_1 = 10, EffectMaxValue_1 = 100, EffectMinValue_3 = 5, EffectMaxValue_3 = 5 };
    }

    [Fact]
    public void DescriptionGenerator_GivesEachKindsText() {
        var passive = Passive((int)PassiveConditionType.HealthUnder, (int)PassiveEffectType.AttackUp, "HP{下限値(%)}%未満で攻撃{倍率(%)}%UP({効果時間}秒)");
        // Level 4: 10 + (100 - 10) * (4 - 1) / (10 - 1) = 40; the condition fills 30 and the
        // duration fills 5.
        Assert.Equal("HP30%未満で攻撃40%UP(5秒)", new DescriptionGenerator(passive).Description(4));
        Assert.Equal("w", new DescriptionGenerator(new MWeaponActiveSkills { Description = "w" }).Description(1));
        Assert.Equal("h", new DescriptionGenerator(new MHeroActiveSkills { Description = "h" }).Description(1));
        Assert.Equal("hs", new DescriptionGenerator(new MHeroes { HeroSkillDescription = "hs", Name = "n" }).Description(1));
        Assert.Equal("t", new DescriptionGenerator(new MTreasureHuntSkills { Description = "t" }).Description(1));
        // A null record gives null text, but a passive with no level throws.
        Assert.Null(new DescriptionGenerator((MHeroes)null).Description(1));
        Assert.Throws<InvalidOperationException>(() => new DescriptionGenerator(passive).Description(null));
    }

    [Theory]
    [InlineData(1, "10")]    // level 1 is the minimum
    [InlineData(10, "100")]  // MaxLevel is the maximum
    [InlineData(5, "50")]    // linear in between
    public void PassiveDescription_ScalesEffectWithLevel(int level, string expected) {
        // Same formula as above, e.g. level 5 gives 10 + 90 * 4 / 9 = 50.
        Assert.Equal(expected, Passive(0, (int)PassiveEffectType.HpUp, "{倍率(%)}").GenerateDescription(level));
    }

    [Theory]
    [InlineData(PassiveConditionType.TimeRestOver, PassiveEffectType.EnableTowerSight, "{時間(s)}", "5")] // a shared name shows the effect's value
    [InlineData(PassiveConditionType.OnSkillExclusive, PassiveEffectType.None, "{発動スキル番号(0,1,2)} {} {効果制限時間(s)}", "30 {} 0")]
    [InlineData(PassiveConditionType.OnSelfBuff, PassiveEffectType.Stealth, "{下限値(%)} {倍率(%)}", "{下限値(%)} {倍率(%)}")] // no names
    public void PassiveDescription_FillsTheTypesParameterNames(PassiveConditionType condition, PassiveEffectType effect, string text, string expected) {
        // At level 1, effect value 3 is 5 and condition value 1 is 30; "{}" is left as it is, and
        // types with no parameter names leave every placeholder untouched.
        Assert.Equal(expected, Passive((int)condition, (int)effect, text).GenerateDescription(1));
    }

    [Fact]
    public void EasySQLiteManager_RunsItsCallsOnAFile() {
        var db = Open("t.db");
        Assert.False(db.ExistTable<SqlRow>());
        // 5000000000 is larger than int.MaxValue, so this checks that long values are stored
        // without truncation.
        Table(db, new SqlRow { Id = 1, Name = "a", Big = 5000000000, F = 1.5f, D = 2.25 }, new SqlRow { Id = 2, Name = "b", Flag = true });
        Assert.True(db.ExistTable<SqlRow>());
        Assert.True(db.HasColumn<SqlRow>("Big"));
        Assert.False(db.HasColumn<SqlRow>("Nope"));
        db.Insert(new SqlRow { Id = 3, Name = "c" });
        Assert.Equal(3, db.Count<SqlRow>());
        // 1 + 2 + 3 = 6.
        Assert.Equal(6, db.SumField<SqlRow>("Id"));
        var first = db.Select<SqlRow>("SELECT * FROM SqlRow WHERE Id = 1").Single();
        Assert.Equal(("a", 5000000000L, 1.5f, 2.25), (first.Name, first.Big, first.F, first.D));
        // UpdateRecord rewrites every column of row 1; Put inserts row 4 and replaces row 2;
        // Delete removes row 3 by key, leaving rows 1, 2 and 4.
        db.UpdateRecord(new SqlRow { Id = 1, Name = "z" });
        db.Put(new SqlRow { Id = 4, Name = "d" });
        db.Put(new SqlRow { Id = 2, Name = "y" });
        db.Delete(new SqlRow { Id = 3 });
        Assert.Equal(new[] { 1, 2, 4 }, db.ExecuteSelectInt("SELECT Id FROM SqlRow ORDER BY Id"));
        Assert.Equal(new[] { "z", "y", "d" }, db.ExecuteSelectString("SELECT Name FROM SqlRow ORDER BY Id"));
        // The first string is the header of column names; each data row has one value per column,
        // each followed by a space.
        Assert.Equal(new[] { "Id Name", "1 z ", "2 y ", "4 d " }, db.ExecuteQueryString("SELECT Id, Name FROM SqlRow ORDER BY Id"));
        db.DeleteAll<SqlRow>();
        Assert.Equal(0, db.Count<SqlRow>());
    }

    [Fact]
    public void EasySQLiteManager_QuotesEscapesKeysByThePrimaryKeyAndWritesBoolsAs1Or0() {
        var db = Open("t.db");
        Table(db, new SqlCode { Code = "it's", Num = 1 }, new SqlCode { Code = "b", Num = 2 });
        db.UpdateRecord(new SqlCode { Code = "it's", Num = 10 });
        db.Put(new SqlCode { Code = "b", Num = 20 });
        db.Put(new SqlCode { Code = "o'k", Num = 30 });
        // Skip(1) drops the header row.
        Assert.Equal(new[] { "b 20 ", "it's 10 ", "o'k 30 " }, db.ExecuteQueryString("SELECT Code, Num FROM SqlCode ORDER BY Code").Skip(1));
        db.Delete(new SqlCode { Code = "it's" });
        Assert.Equal(new[] { "b", "o'k" }, db.ExecuteSelectString("SELECT Code FROM SqlCode ORDER BY Code"));

        // Without a key, Delete and UpdateRecord touch no row.
        Table(db, new SqlNoKey { Id = 1 }, new SqlNoKey { Id = 2 });
        db.Delete(new SqlNoKey { Id = 1 });
        db.UpdateRecord(new SqlNoKey { Id = 5 });
        Assert.Equal(new[] { 1, 2 }, db.ExecuteSelectInt("SELECT Id FROM SqlNoKey ORDER BY Id"));

        Table(db, new SqlRow { Id = 1, Flag = true }, new SqlRow { Id = 2 });
        db.UpdateRecord(new SqlRow { Id = 2, Flag = true });
        db.Put(new SqlRow { Id = 1, Flag = false });
        // Bools are stored as 0 or 1 and read back as false or true.
        Assert.Equal(new[] { 0, 1 }, db.ExecuteSelectInt("SELECT Flag FROM SqlRow ORDER BY Id"));
        Assert.Equal(new[] { false, true }, db.Select<SqlRow>("SELECT * FROM SqlRow ORDER BY Id").Select(r => r.Flag));
    }

    [Fact]
    public void EasySQLiteManager_WritesNumbersInvariantly_ReadsNullBigAs0_AndAFailedBatchInsertsNothing() {
        var db = Open("t.db");
        var culture = CultureInfo.CurrentCulture;
        // de-DE writes decimals with a comma, so numbers formatted with the current culture would
        // be stored wrongly. The finally block restores the culture even if a write fails.
        CultureInfo.CurrentCulture = new CultureInfo("de-DE");
        try {
            Table(db, new SqlRow { Id = 1, F = 1.5f, D = 2.25 });
            db.Insert(new SqlRow { Id = 2, F = 0.5f });
            db.UpdateRecord(new SqlRow { Id = 1, F = 1.5f, D = 3.75 });
        } finally {
            CultureInfo.CurrentCulture = culture;
        }
        // Row 2 never set D, so it reads back as 0; row 1 shows the updated 3.75.
        Assert.Equal(new[] { (1.5f, 3.75), (0.5f, 0d) }, db.Select<SqlRow>("SELECT * FROM SqlRow ORDER BY Id").Select(r => (r.F, r.D)));

        // Only Id is given, so Big stays NULL in the table.
        Assert.True(db.ExecuteNonQuery("INSERT INTO SqlRow (Id) VALUES (3)"));
        Assert.Equal(0L, db.Select<SqlRow>("SELECT * FROM SqlRow WHERE Id = 3").Single().Big);

        // With Code as the primary key, the duplicate "a" makes the whole batch fail, so none of
        // its three rows are kept; a later valid batch still inserts.
        Assert.True(db.ExecuteNonQuery("CREATE TABLE SqlCode (Code PRIMARY KEY, Num)"));
        db.InsertAll(new List<SqlCode> { new SqlCode { Code = "a" }, new SqlCode { Code = "a" }, new SqlCode { Code = "c" } });
        Assert.Equal(0, db.Count<SqlCode>());
        db.InsertAll(new List<SqlCode> { new SqlCode { Code = "d" } });
        Assert.Equal(1, db.Count<SqlCode>());
    }

    [Fact]
    public void EasySQLiteManager_LogsAndSkipsAnUnsupportedColumnType() {
        var db = Open("t.db");
        // GenerationTime holds text but maps to a TimeSpan property; reading it logs one error and
        // leaves TimeSpan.Zero.
        Assert.True(db.ExecuteNonQuery("CREATE TABLE MAccidentTimeTables (Id, Week, GenerationTime)"));
        Assert.True(db.ExecuteNonQuery("INSERT INTO MAccidentTimeTables VALUES (1, 3, '10:00:00')"));
        var logs = new List<string>();
        // Collects log lines as "type text". Unsubscribing in finally keeps the handler from
        // seeing later tests' logs.
        Application.LogCallback log = (text, stack, type) => logs.Add(type + " " + text);
        Application.logMessageReceived += log;
        try {
            var row = db.Select<MAccidentTimeTables>("SELECT * FROM MAccidentTimeTables").Single();
            Assert.Equal((1, 3, TimeSpan.Zero), (row.Id, row.Week, row.GenerationTime));
        } finally {
            Application.logMessageReceived -= log;
        }
        Assert.Equal(new[] { "Error this type code not supported:Object" }, logs);
    }

    [Fact]
    public void EasySQLiteManager_SetDatabaseFilenameSwitchesTheFile() {
        var db = Open("a.db");
        Table(db, new SqlRow { Id = 1 });
        // The table stays in a.db; the new file b.db is created empty.
        db.SetDatabaseFilename(Path.Combine(dir, "b.db"));
        Assert.False(db.ExistTable<SqlRow>());
        Assert.True(File.Exists(Path.Combine(dir, "b.db")));
    }

    [Fact]
    public void MasterData_AndItsCache_ReadTheDbTheSettingNames() {
        // Set before Open so MasterData reads the same file that the rows are written to.
        Environment.SetEnvironmentVariable(MasterData.DbSetting, Path.Combine(dir, "master.db"));
        var db = Open("master.db");
        Table(db, new MQuests { Id = 7, MQuestConditionGroupId = 3 }, new MQuests { Id = 8 });
        Table(db, new MItems { Id = 5, IconName = "icon_5" });
        Table(db, new MGameParameters { Id = 1, GameParameterType = (int)GameParameterType.GuildCreateArenaRank, Param = 2.5f });
        Assert.Equal(3, MasterData.Select<MQuests>(7).Single().MQuestConditionGroupId);
        Assert.Equal(2, MasterData.SelectAll<MQuests>().Count);
        // The icon is looked up by ItemId in MItems; item 6 has no row, so the result is null.
        Assert.Equal("icon_5", new TInbox { ItemId = 5 }.IconName());
        Assert.Null(new TInbox { ItemId = 6 }.IconName());
        // Repeated Get calls return the same cached object.
        Assert.Same(MasterDataCache.Instance.Get<MItems>(), MasterDataCache.Instance.Get<MItems>());
        Assert.Equal(2.5f, MasterDataCache.Instance.GetMGameParameterValue(GameParameterType.GuildCreateArenaRank));
        // No MGameParameters row has the type None.
        Assert.Throws<KeyNotFoundException>(() => MasterDataCache.Instance.GetMGameParameterValue(GameParameterType.None));
    }
}
