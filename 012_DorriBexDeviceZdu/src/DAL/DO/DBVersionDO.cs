/*
 * Maps one DBVersion row: a version number, the application version text and a timestamp. It is
 * keyed by an auto-increment DBVersionId that Identity reads and writes.
 */
using System;
using DorriBex.Common.SQLiteLib.DAL.Base;
using DorriBex.Common.SQLiteLib.DAL.SQLite;

namespace DorriBex.Device.Zdu.DAL.DO
{
    [TableName(TableName)]
    public class DBVersionDO : SQLiteDOBase
    {
        public const string TableName = "DBVersion";

        #region Lifecycle

        public DBVersionDO() : base() { }

        #endregion Lifecycle

        [Ignore]
        public override long Identity { get => DBVersionId; set { DBVersionId = value; } }

        [PrimaryKey, AutoIncrement, ColumnName("DBVersionId")]
        public long DBVersionId { get; set; }

        [ColumnName("DBV_Number")]
        public long Number { get; set; }

        [ColumnName("DBV_AppVersion")]
        public string AppVersion { get; set; } = default!;

        /// <summary>
        /// Typed as System.DateTime, unlike the NodaTime Instant columns of the other tables.
        /// </summary>
        [ColumnName("DBV_Timestamp")]
        public DateTime Timestamp { get; set; }

    }
}
