/*
 * Maps one UserMovement row: the instant, the DorriBexId, the movement type and whether access was
 * granted. Identity reads and writes the auto-increment UserMovementId.
 */
using NodaTime;
using DorriBex.Common.SQLiteLib.DAL.Base;
using DorriBex.Common.SQLiteLib.DAL.SQLite;
using DorriBex.CommonLib.Enumerations;

namespace DorriBex.Device.Zdu.DAL.DO
{
    [TableName(TableName)]
    public class UserMovementDO : SQLiteDOBase
    {
        public const string TableName = "UserMovement";

        #region Lifecycle

        public UserMovementDO() : base() { }

        #endregion Lifecycle

        [Ignore]
        public override long Identity { get => UserMovementId; set { UserMovementId = value; } }

        [PrimaryKey, AutoIncrement, ColumnName("UserMovementId")]
        public long UserMovementId { get; set; }

        /// <summary>
        /// A NodaTime Instant is a point on the global timeline with no time zone or calendar
        /// attached.
        /// </summary>
        [ColumnName("UM_Instant")]
        public Instant Instant { get; set; }

        [ColumnName("UM_DorriBexId")]
        public long DorriBexId { get; set; }

        [ColumnName("UM_MovementType")]
        public UserMovementTypeEnum MovementType { get; set; }

        [ColumnName("UM_AccessGranted")]
        public bool AccessGranted { get; set; }

    }
}
