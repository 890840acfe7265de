/*
 * Maps one row of the Alert table to an object whose properties carry attributes naming their
 * SQLite columns. Identity overrides the base class member and reads and writes AlertId. The
 * constructor calls AfterLoad only for instances whose runtime type implements IHasExData.
 */
using NodaTime;
using DorriBex.Common.Mobile.Application.UserLib.Enumerations;
using DorriBex.Common.Mobile.Application.UserLib.Guids;
using DorriBex.Common.SQLiteLib.DAL.Base;
using DorriBex.Common.SQLiteLib.DAL.Interfaces;
using DorriBex.Common.SQLiteLib.DAL.SQLite;

namespace DorriBex.Mobile.Application.User.Common.DAL.DO
{
    [TableName(TableName)]
    public class AlertDO : SQLiteDOBase
                                     , ISoftDelete
    {
        public const string TableName = "Alert";
        #region Persisted Properties
        [PrimaryKey, AutoIncrement]
        [ColumnName("AlertId")]
        public long AlertId { get; set; }
        [ColumnName("Al_Guid")]
        public AlertGuid Guid { get; set; }
        [ColumnName("AL_DateTimeUTC")]
        public NodaTime.Instant DateTimeUTC { get; set; }

        [ColumnName("Al_Heading")]
        public string Heading { get; set; }
        [ColumnName("Al_Body")]
        public string Body { get; set; }
        [ColumnName("Al_Icon")]
        public AlertIconEnum Icon { get; set; }

        [ColumnName("Al_Color")]
        public AlertColorEnum Color { get; set; }

        /// <summary>
        /// ObjectType and ObjectGuid are both nullable, so an alert can point at no object. Nothing
        /// here requires the two to be set together.
        /// </summary>
        [ColumnName("Al_ObjectType")]
        public AlertObjectTypeEnum? ObjectType { get; set; }
        [ColumnName("Al_ObjectGuid")]
        public Guid? ObjectGuid { get; set; }
        [ColumnName("Al_Read")]
        public bool Read { get; set; }
        [ColumnName("Deleted")]
        public bool Deleted { get; set; }
        #endregion

        #region UnPersisted Properties
        /// <summary>
        /// Ignored so the key is not mapped a second time; setting Identity overwrites AlertId.
        /// </summary>
        [Ignore]
        public override long Identity { get { return AlertId; } set { AlertId = value; } }
        #endregion
        /// <summary>
        /// The type check runs in the constructor, before any property assigned after construction
        /// has its value, so AfterLoad sees only defaults.
        /// </summary>
        public AlertDO() : base()
        {
            if (this is IHasExData hasExData)
                hasExData.AfterLoad();
        }

    }
}
