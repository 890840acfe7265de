/*
 * Maps the DBVersion table, whose largest Number is what DBRepository.DBVersion_Get returns.
 */
using System;
using DorriBex.Common.DeviceLib.DAL.Base;
using DorriBex.Common.DeviceLib.DAL.SQLite;



namespace DorriBex.Device.ZIU.Commend.DAL.DO
{
    [TableName(TableName)]
    public class DBVersionDO : DBBase
    {
        public const string TableName = "DBVersion";

        #region fields

        #endregion
        #region properties
        /// <summary>
        /// Not mapped; exposes DBVersionId as the DBBase identity.
        /// </summary>
        [Ignore]
        public override long Identity
        {
            get { return DBVersionId; }
            set { DBVersionId = value; }
        }

        [PrimaryKey]
        [AutoIncrement]
        [ColumnName("DBVersionId")]
        public long DBVersionId { get; set; }
        /// <summary>
        /// DBVersion_Get names this column in raw SQL, so renaming it must change that query too.
        /// </summary>
        [ColumnName("DBV_Number")]
        public long Number { get; set; }
        [ColumnName("DBV_AppVersion")]
        public string AppVersion { get; set; }
        [ColumnName("DBV_Timestamp")]
        public DateTime? Timestamp { get; set; }
        #endregion
        #region ctor
        #endregion
        #region public methods

        #region private methods
        #endregion
        #endregion
    }
}
