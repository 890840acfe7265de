/*
 * Maps a row of the DBVersion table recording a schema version number, the application version and
 * an optional timestamp.
 */
using System;
using DorriBex.Common.DeviceLib.DAL.Base;
using DorriBex.Common.DeviceLib.DAL.Interfaces;
using DorriBex.Common.DeviceLib.DAL.SQLite;

namespace DorriBex.Device.ZIU.Entervo.DAL.DO
{
    [TableNameAttribute(TableName)]
    public class DBVersionDO : DBBase
    {
        public const string TableName = "DBVersion";

        public DBVersionDO()
        {
            if (this is IHasExData ix)
            {
                ix.AfterLoad();
            }
        }
        /// <summary>
        /// Not a column; forwards to DBVersionId.
        /// </summary>
        [Ignore]
        public override Int64 Identity
        {
            get => DBVersionId;
            set => DBVersionId = value;
        }

        [PrimaryKey, AutoIncrement]
        [ColumnName(nameof(DBVersionId))]
        public Int64 DBVersionId { get; set; }

        /// <summary>
        /// Stored as DBV_Number, the column whose maximum DBRepository.DBVersion_Get reads as the
        /// current schema version.
        /// </summary>
        [ColumnName("DBV_" + nameof(Number))]
        public Int64 Number { get; set; }

        [ColumnName("DBV_" + nameof(AppVersion))]
        public string AppVersion { get; set; }

        [ColumnName("DBV_" + nameof(Timestamp))]
        public DateTime? Timestamp { get; set; }
    }
}
