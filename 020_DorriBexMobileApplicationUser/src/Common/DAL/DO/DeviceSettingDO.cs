/*
 * Maps one DeviceSetting row, pairing a MobileSettingEnum type with a string value and a guid.
 * Each setting is therefore stored as text whatever its kind. Identity reads and writes
 * DeviceSettingId.
 */
using NodaTime;
using DorriBex.Common.Mobile.Application.UserLib.Guids;
using DorriBex.Common.SQLiteLib.DAL.Base;
using DorriBex.Common.SQLiteLib.DAL.Interfaces;
using DorriBex.Common.SQLiteLib.DAL.SQLite;
using DorriBex.Common.Mobile.Application.UserLib.Enumerations;
using DorriBex.Mobile.Application.User.BusinessLib.Guids;

namespace DorriBex.Mobile.Application.User.Common.DAL.DO
{
    [TableName(TableName)]
    public class DeviceSettingDO : SQLiteDOBase
                                     , ISoftDelete
    {
        public const string TableName = "DeviceSetting";
        #region Persisted Properties
        [PrimaryKey, AutoIncrement]
        [ColumnName("DeviceSettingId")]
        public long DeviceSettingId { get; set; }

        [ColumnName("DS_Type")]
        public MobileSettingEnum Type { get; set; }
        /// <summary>
        /// Value is untyped text; any conversion to the setting's real type happens outside this
        /// class.
        /// </summary>
        [ColumnName("DS_Value")]
        public string Value { get; set; }
        /// <summary>
        /// DeviceSettingGuid comes from the BusinessLib.Guids namespace, not the UserLib one that
        /// the other guids use.
        /// </summary>
        [ColumnName("DS_Guid")]
        public DeviceSettingGuid Guid { get; set; }
        [ColumnName("Deleted")]
        public bool Deleted { get; set; }
        #endregion

        #region UnPersisted Properties
        [Ignore]
        public override long Identity { get { return DeviceSettingId; } set { DeviceSettingId = value; } }
        #endregion
        /// <summary>
        /// AfterLoad is called only when the runtime type implements IHasExData.
        /// </summary>
        public DeviceSettingDO() : base()
        {
            if (this is IHasExData hasExData)
                hasExData.AfterLoad();
        }

    }
}
