/*
 * Maps one DBVersion table row holding a nullable number, an application version string and a
 * nullable timestamp. Unlike the other row classes here, it does not implement ISoftDelete and has
 * no Deleted column.
 */
using DorriBex.Common.SQLiteLib.DAL.Base;
using DorriBex.Common.SQLiteLib.DAL.Interfaces;
using DorriBex.Common.SQLiteLib.DAL.SQLite;

namespace DorriBex.Mobile.Application.User.Common.DAL.DO
{
    [TableName(TableName)]
    public class DBVersionDO : SQLiteDOBase
    {
        public const string TableName = "DBVersion";

        #region Persisted Properties
        [PrimaryKey, AutoIncrement]
        [ColumnName("DBVersionId")]
        public long DBVersionId { get; set; }
        [ColumnName("DBV_Number")]
        public long? Number { get; set; }
        [ColumnName("DBV_AppVersion")]
        public string AppVersion { get; set; }
        /// <summary>
        /// Uses System.DateTime rather than a NodaTime type, so the type fixes no zone or offset.
        /// </summary>
        [ColumnName("DBV_Timestamp")]
        public DateTime? Timestamp { get; set; }
        #endregion

        #region UnPersisted Properties
        [Ignore]
        public override long Identity { get { return DBVersionId; } set { DBVersionId = value; } }
        #endregion
        public DBVersionDO() : base()
        {
            if (this is IHasExData hasExData)
                hasExData.AfterLoad();
        }

    }
}
