/*
 * Maps one DriverDevice row holding a token string and a guid, with Identity reading and writing
 * DriverDeviceId.
 */
using DorriBex.Common.Mobile.Application.UserLib.Guids;
using DorriBex.Common.SQLiteLib.DAL.Base;
using DorriBex.Common.SQLiteLib.DAL.Interfaces;
using DorriBex.Common.SQLiteLib.DAL.SQLite;

namespace DorriBex.Mobile.Application.User.Common.DAL.DO
{
    [TableName(TableName)]
    public class DriverDeviceDO : SQLiteDOBase
                                     , ISoftDelete
    {
        public const string TableName = "DriverDevice";
        #region Persisted Properties
        [PrimaryKey, AutoIncrement]
        [ColumnName("DriverDeviceId")]
        public long DriverDeviceId { get; set; }

        [ColumnName("DD_Token")]
        public string Token { get; set; }
        /// <summary>
        /// A plain System.Guid, unlike the typed guid wrappers the other row classes use.
        /// </summary>
        [ColumnName("DD_Guid")]
        public Guid Guid { get; set; }
        [ColumnName("Deleted")]
        public bool Deleted { get; set; }
        #endregion

        #region UnPersisted Properties
        /// <summary>
        /// Ignored so the mapper adds no Identity column; it reads and writes DriverDeviceId.
        /// </summary>
        [Ignore]
        public override long Identity { get { return DriverDeviceId; } set { DriverDeviceId = value; } }
        #endregion
        /// <summary>
        /// AfterLoad runs only for runtime types that implement IHasExData.
        /// </summary>
        public DriverDeviceDO() : base()
        {
            if (this is IHasExData hasExData)
                hasExData.AfterLoad();
        }

    }
}
