using DorriBex.Common.SQLiteLib.DAL.Base;
using DorriBex.Common.SQLiteLib.DAL.SQLite;

namespace DorriBex.Device.Zdu.DAL.DO
{
    /// <summary>
    /// Maps to the UserAccessDeny table; each row lists one DorriBexId on the deny list.
    /// </summary>
    [TableName(TableName)]
    public class UserAccessDenyDO : SQLiteDOBase
    {
        public const string TableName = "UserAccessDeny";

        #region Lifecycle

        public UserAccessDenyDO() : base() { }

        #endregion Lifecycle

        [Ignore]
        public override long Identity { get => UserAccessDenyId; set { UserAccessDenyId = value; } }

        [PrimaryKey, AutoIncrement, ColumnName("UserAccessDenyId")]
        public long UserAccessDenyId { get; set; }

        [ColumnName("UAD_DorriBexId")]
        public long DorriBexId { get; set; }

    }
}
