/*
 * Maps one UserState row: a DorriBexId, a presence value and the Instant of that presence update.
 * It is keyed by an auto-increment UserStateId that Identity reads and writes.
 */
using NodaTime;
using DorriBex.Common.SQLiteLib.DAL.Base;
using DorriBex.Common.SQLiteLib.DAL.SQLite;
using DorriBex.Common.ZduLib.Enumerations;

namespace DorriBex.Device.Zdu.DAL.DO
{
    [TableName(TableName)]
    public class UserStateDO : SQLiteDOBase
    {
        public const string TableName = "UserState";

        #region Lifecycle

        public UserStateDO() : base() { }

        #endregion Lifecycle

        [Ignore]
        public override long Identity { get => UserStateId; set { UserStateId = value; } }

        [PrimaryKey, AutoIncrement, ColumnName("UserStateId")]
        public long UserStateId { get; set; }

        [ColumnName("US_DorriBexId")]
        public long DorriBexId { get; set; }

        /// <summary>
        /// Typed ZduUserPresenceEnum, not the ZduUserPresenceTypeEnum of UserPresenceSettingDO.
        /// </summary>
        [ColumnName("US_Presence")]
        public ZduUserPresenceEnum Presence { get; set; }

        [ColumnName("US_PresenceUpdateInstant")]
        public Instant PresenceUpdateInstant { get; set; }

    }
}
