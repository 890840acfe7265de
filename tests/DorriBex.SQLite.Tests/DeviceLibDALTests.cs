/*
 * Runs the device DAL's SQLite layer against a database file in a temp folder that Dispose
 * deletes. A DBBase-derived object is inserted or updated according to IsNew, filtered with LINQ
 * on a NodaTime Instant, updated again and deleted. Save reproduces the repository's
 * insert-or-update choice, so each step checks both the stored rows and the object's state.
 */
using DorriBex.Common.DeviceLib.DAL.Base;
using DorriBex.Common.DeviceLib.DAL.SQLite;
using NodaTime;
using Xunit;

namespace DorriBex.SQLite.Tests;

// 008's DAL layer as 002/004/013 use it: a DBBase DO saved by IsNew, queried by LINQ on an Instant.
public class DeviceLibDALTests : IDisposable
{
    /// <summary>
    /// xUnit creates one instance per test, so each test gets its own folder and database.
    /// </summary>
    readonly string _dir = Directory.CreateTempSubdirectory().FullName;

    public void Dispose() => Directory.Delete(_dir, true);

    [TableName("Job")]
    public class JobDO : DBBase
    {
        /// <summary>
        /// Identity forwards to JobId and is ignored as a column, so the key is stored only once.
        /// </summary>
        [Ignore]
        public override long Identity { get => JobId; set => JobId = value; }
        [PrimaryKey, AutoIncrement, ColumnName("JobId")]
        public long JobId { get; set; }
        [ColumnName("J_Key")]
        public string Key { get; set; }
        [ColumnName("J_Next")]
        public Instant Next { get; set; }
        [ColumnName("J_Previous")]
        public Instant? Previous { get; set; }
    }

    // As the device DBRepository.Save: insert when new, else update.
    static void Save(SQLiteConnection db, DBBase item)
    {
        // Insert gives the new row its JobId, which is what turns IsNew false.
        if (item.IsNew) db.Insert(item); else db.Update(item);
    }

    [Fact]
    public void DO_IsInsertedQueriedByInstantUpdatedAndDeleted()
    {
        // Registers the Linux native imports before any connection is opened.
        SQLite3.Register(new SQLiteLinuxImports());
        using var db = new SQLiteConnection(Path.Combine(_dir, "device.db"));
        db.Execute("CREATE TABLE Job (JobId INTEGER PRIMARY KEY AUTOINCREMENT, J_Key TEXT, J_Next INTEGER, J_Previous INTEGER)");
        var now = Instant.FromUtc(2024, 5, 1, 12, 0);
        // One job is due a minute before now and one a minute after, so the Next <= now filter
        // matches only the first.
        var due = new JobDO { Key = "due", Next = now - Duration.FromMinutes(1) };
        Assert.True(due.IsNew);
        Save(db, due);
        Save(db, new JobDO { Key = "later", Next = now + Duration.FromMinutes(1) });
        Assert.False(due.IsNew);

        var found = Assert.Single(db.Table<JobDO>().Where(x => x.Next <= now).ToList());
        Assert.Equal(("due", due.Identity), (found.Key, found.Identity));

        found.Previous = now;
        Save(db, found);
        // Still two rows: found was no longer new, so Save updated it instead of inserting a copy.
        Assert.Equal(2L, new SQLiteCommand(db) { CommandText = "SELECT COUNT(*) FROM Job" }.ExecuteScalar<long>());
        // The nullable Previous column reads back as the same Instant.
        Assert.Equal(now, db.Table<JobDO>().FirstOrDefault(x => x.Key == "due").Previous);

        // Deletes the row by its primary key, leaving only the later job.
        db.Delete(found);
        Assert.Equal("later", Assert.Single(db.Table<JobDO>().ToList()).Key);
    }
}
