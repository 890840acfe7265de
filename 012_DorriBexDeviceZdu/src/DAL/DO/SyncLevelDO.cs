/*
 * Maps one SyncLevel row that pairs an object name with a level kept as text. LevelLong reads that
 * level as a number.
 */
using DorriBex.Common.SQLiteLib.DAL.Base;
using DorriBex.Common.SQLiteLib.DAL.SQLite;

namespace DorriBex.Device.Zdu.DAL.DO
{
    [TableName(TableName)]
    public class SyncLevelDO : SQLiteDOBase
    {
        public const string TableName = "SyncLevel";

        #region Lifecycle

        public SyncLevelDO() : base() { }

        #endregion Lifecycle

        [Ignore]
        public override long Identity { get => SyncLevelCode; set { SyncLevelCode = value; } }

        [PrimaryKey, AutoIncrement, ColumnName("SyncLevelCode")]
        public long SyncLevelCode { get; set; }

        [ColumnName("SL_Object")]
        public string ObjectName { get; set; } = default!;

        [ColumnName("SL_Level")]
        public string Level { get; set; } = default!;

        [Ignore]
        public ulong LevelLong
        {
            get
            {
                // Text that is not an unsigned integer, including null, empty or negative text,
                // yields 0. For example, "42" gives 42 and "-1" gives 0.
                return ulong.TryParse(Level, out ulong retval) ? retval : 0;
            }
        }
    }
}
