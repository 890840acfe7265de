/*
 * Tests that set SQLiteLib up the way a program would: native init, then DI registration with a
 * configuration pointing at a database file in a temporary directory, then a built provider. The
 * tests then exercise the schema updater, the settings repository and the attribute-mapped table
 * and LINQ layer. xUnit builds a new instance for each test, so every test gets its own directory
 * and an empty database, and Dispose removes it afterwards. Direct connections from Open check
 * what the services wrote.
 */
using DorriBex.Common.SQLiteLib.DAL.Base;
using DorriBex.Common.SQLiteLib.DAL.Interfaces;
using DorriBex.Common.SQLiteLib.DAL.SQLite;
using DorriBex.Common.SQLiteLib.Extensions;
using DorriBex.Common.SQLiteLib.Interfaces;
using Microsoft.Extensions.DependencyInjection;
using Microsoft.Extensions.Logging;
using Microsoft.Extensions.Logging.Abstractions;
using NodaTime;
using Xunit;

namespace DorriBex.SQLite.Tests;

// SQLiteLib as 012/020 join it: SQLite3.Init, AddSQLite, the updater, then settings and DOs.
public class SQLiteLibTests : IDisposable
{
    /// <summary>
    /// Resource-name prefix handed to the updater with the test assembly; Update appends a set name
    /// such as "Good." to it.
    /// </summary>
    const string Scripts = "DorriBex.SQLite.Tests.Scripts.";
    /// <summary>
    /// Created once per instance, so no two tests share a database file.
    /// </summary>
    readonly string _dir = Directory.CreateTempSubdirectory().FullName;
    readonly IServiceProvider _services;

    class Config : ISQLiteConfiguration { public string DBFileName { get; set; } }

    public SQLiteLibTests()
    {
        SQLite3.Init();
        var services = new ServiceCollection();
        // The open-generic mapping lets any service asking for ILogger<T> resolve to NullLogger<T>
        // without a logging setup.
        services.AddSingleton(typeof(ILogger<>), typeof(NullLogger<>));
        // Must name the same file as Open, or the direct checks would read a different database.
        services.AddSingleton<ISQLiteConfiguration>(new Config { DBFileName = Path.Combine(_dir, "app.db") });
        services.AddSQLite();
        _services = services.BuildServiceProvider();
    }

    public void Dispose() => Directory.Delete(_dir, true);

    SQLiteConnection Open() => new(NullLogger.Instance, Path.Combine(_dir, "app.db"));

    void Update(string scripts) => _services.GetRequiredService<ISQLiteUpdater>().Update(GetType().Assembly, Scripts + scripts);

    static long Scalar(SQLiteConnection db, string sql) => new SQLiteCommand(db) { CommandText = sql }.ExecuteScalar<long>();

    [Fact]
    public void Updater_AppliesEachScriptOnceInNameOrder()
    {
        Update("Good.");
        // After two runs there are still two version rows with a maximum of 2, so each script is
        // recorded once and is not run again.
        Update("Good."); // a second run of V1 would fail: its table exists
        using var db = Open();
        Assert.Equal(2, Scalar(db, "SELECT MAX(DBV_Number) FROM DBVersion"));
        Assert.Equal(2, Scalar(db, "SELECT COUNT(*) FROM DBVersion"));
        Assert.Equal("a;b", new SQLiteCommand(db) { CommandText = "SELECT S_Value FROM Setting WHERE S_Name = 'Seed'" }.ExecuteScalar<string>());
    }

    [Fact]
    public void Updater_RollsBackAndDoesNotRecordAFailingScript()
    {
        // The failing set left neither its Partial table nor a version row. The DBVersion table
        // itself exists, since the count query succeeds.
        Assert.Throws<SQLiteException>(() => Update("Broken."));
        using var db = Open();
        Assert.Equal(0, Scalar(db, "SELECT COUNT(*) FROM sqlite_master WHERE name = 'Partial'"));
        Assert.Equal(0, Scalar(db, "SELECT COUNT(*) FROM DBVersion"));
    }

    [Fact]
    public void Settings_TypedValueIsReadBackAndDefaultsWhenAbsent()
    {
        Update("Good.");
        var settings = _services.GetRequiredService<ISQLiteSettingsRepository>();
        var when = Instant.FromUtc(2024, 5, 1, 12, 30);
        // A name with no row returns the caller's default.
        Assert.Equal(-1, settings.Value_Get("SiteCode", -1));
        settings.Value_Set("When", when - Duration.FromDays(1));
        // Writing the same name twice replaces the value; the single-row count below shows it is
        // not a second insert.
        settings.Value_Set("When", when);
        Assert.Equal(when, settings.Value_Get("When", Instant.MinValue));
        using var db = Open();
        Assert.Equal(1, Scalar(db, "SELECT COUNT(*) FROM Setting WHERE S_Name = 'When'"));
    }

    public enum Kind { A, B }

    [TableName("Item")]
    public class ItemDO : SQLiteDOBase, IHasExData
    {
        /// <summary>
        /// Hidden from the column mapping and redirected to ItemId, yet queries on Identity still
        /// work, as the last query test shows.
        /// </summary>
        [Ignore]
        public override long Identity { get => ItemId; set => ItemId = value; }
        [PrimaryKey, AutoIncrement, ColumnName("ItemId")]
        public long ItemId { get; set; }
        [ColumnName("I_Name")]
        public string Name { get; set; }
        [ColumnName("I_Kind")]
        public Kind Kind { get; set; }
        [ColumnName("I_When")]
        public LocalDateTime? When { get; set; }
        /// <summary>
        /// Private, but still mapped; it is the stored form of Tags.
        /// </summary>
        [ColumnName("I_TagsEx")]
        private string TagsEx { get; set; }
        [Ignore]
        public List<string> Tags { get; set; } = new();

        /// <summary>
        /// Tags {"x","y"} are saved as "x,y" and split back into ["x","y"] on load; a null column
        /// gives null Tags.
        /// </summary>
        public void BeforeSave() => TagsEx = string.Join(",", Tags);
        public void AfterLoad() => Tags = TagsEx?.Split(',').ToList();
    }

    [Fact]
    public void TableQuery_TranslatesNullEnumOrOrderingAndIdentity()
    {
        using var db = Open();
        db.Execute("CREATE TABLE Item (ItemId INTEGER PRIMARY KEY AUTOINCREMENT, I_Name TEXT, I_Kind INTEGER, I_When INTEGER, I_TagsEx TEXT)");
        var t = new LocalDateTime(2024, 5, 1, 8, 0);
        var a = new ItemDO { Name = "a", Kind = Kind.A, Tags = { "x", "y" } };
        db.Insert(a);
        db.Insert(new ItemDO { Name = "b", Kind = Kind.B, When = t });
        db.Insert(new ItemDO { Name = "c", Kind = Kind.B, When = t.PlusHours(1) });

        // Only "a" has no When, so this returns "a" with its tags restored by AfterLoad.
        Assert.Equal(new[] { "x", "y" }, db.Table<ItemDO>().FirstOrDefault(x => x.When == null).Tags);
        // Both B rows have a time: "c" at 09:00 sorts before "b" at 08:00.
        Assert.Equal(new[] { "c", "b" }, db.Table<ItemDO>().Where(x => x.Kind == Kind.B && x.When != null)
            .OrderByDescending(x => x.When).Take(2).Select(x => x.Name));
        // && binds tighter than ||. "a" matches by name, "c" by Kind B with 09:00 > 08:00, and "b"
        // fails because its When equals t, so the count is 2.
        Assert.Equal(2, db.Table<ItemDO>().Count(x => x.Name == "a" || (long)x.Kind == 1L && x.When > t));
        Assert.Equal("a", db.Table<ItemDO>().FirstOrDefault(x => x.Identity == a.Identity).Name);
        // t minus one hour is 07:00, and no stored time is earlier; "a" has a null When and does
        // not satisfy the comparison either.
        Assert.Null(db.Table<ItemDO>().FirstOrDefault(x => x.When < t.PlusHours(-1)));
    }
}
