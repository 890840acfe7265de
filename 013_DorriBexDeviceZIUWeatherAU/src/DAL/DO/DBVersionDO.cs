/*
 * Maps one row of the DBVersion table, holding a version number, an application version string and
 * a timestamp, with the base class's Identity tied to the auto-incremented key.
 */
using System;
using DorriBex.Common.DeviceLib.DAL.SQLite;
using DorriBex.Common.DeviceLib.DAL.Base;

namespace DorriBex.Device.ZIU.Weather.AU.DAL.DO
{
    [TableName("DBVersion")]
    public class DBVersionDO : DBBase
    {
        public DBVersionDO() : base()
        {
        }
        #region base props
        /// <summary>
        /// Ignored for mapping; reading or setting Identity goes straight through DBVersionId, so
        /// both always hold the same value.
        /// </summary>
        [Ignore]
        public override long Identity
        {
            get { return DBVersionId; }
            set { DBVersionId = value; }
        }
        #endregion

        #region props

        /// <summary>
        /// Auto-incremented, so inserts get their id from the database.
        /// </summary>
        [PrimaryKey, AutoIncrement, ColumnName("DBVersionId")]
        public long DBVersionId
        {
            get;set;
        }

        [ColumnName("DBV_Number")]
        public long Number
        {
            get;set;
        }

        [ColumnName("DBV_AppVersion")]
        public string AppVersion
        {
            get;set;
        }

        [ColumnName("DBV_Timestamp")]
        public DateTime Timestamp
        {
            get;set;
        }

        #endregion

    }
}
