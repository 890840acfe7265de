using DorriBex.Common.SQLiteLib.DAL.Base;
using DorriBex.Common.SQLiteLib.DAL.SQLite;

namespace DorriBex.Device.Zdu.DAL.DO
{
    /// <summary>
    /// Maps to the UserAccessAllow table; each row lists one DorriBexId on the allow list.
    /// </summary>
    [TableName(TableName)]
    public class UserAccessAllowDO : SQLiteDOBase
    {
        public const string TableName = "UserAccessAllow";

        #region Lifecycle

        public UserAccessAllowDO() : base() { }

        #endregion Lifecycle

        [Ignore]
        public override long Identity { get => UserAccessAllowId; set { UserAccessAllowId = value; } }

        [PrimaryKey, AutoIncrement, ColumnName("UserAccessAllowId")]
        public long UserAccessAllowId { get; set; }

        [ColumnName("UAA_DorriBexId")]
        public long DorriBexId { get; set; }

    }
}
