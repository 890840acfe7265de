/*
 * Identity reads and writes the auto-increment UserPresenceSettingId. Presence is typed
 * ZduUserPresenceTypeEnum, a different enum from the ZduUserPresenceEnum used by UserStateDO, so
 * values of the two cannot be assigned to each other without a cast.
 */
using DorriBex.Common.SQLiteLib.DAL.Base;
using DorriBex.Common.SQLiteLib.DAL.SQLite;
using DorriBex.Common.ZduLib.Enumerations;

namespace DorriBex.Device.Zdu.DAL.DO
{
    /// <summary>
    /// Maps to the UserPresenceSetting table; each row holds the presence type configured for one
    /// DorriBexId.
    /// </summary>
    [TableName(TableName)]
    public class UserPresenceSettingDO : SQLiteDOBase
    {
        public const string TableName = "UserPresenceSetting";

        #region Lifecycle

        public UserPresenceSettingDO() : base() { }

        #endregion Lifecycle

        [Ignore]
        public override long Identity { get => UserPresenceSettingId; set { UserPresenceSettingId = value; } }

        [PrimaryKey, AutoIncrement, ColumnName("UserPresenceSettingId")]
        public long UserPresenceSettingId { get; set; }

        [ColumnName("UPS_DorriBexId")]
        public long DorriBexId { get; set; }

        [ColumnName("UPS_Presence")]
        public ZduUserPresenceTypeEnum Presence { get; set; }
    }
}
