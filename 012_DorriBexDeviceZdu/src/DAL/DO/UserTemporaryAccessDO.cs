/*
 * Identity reads and writes the auto-increment UserTemporaryAccessId. The Guid column is a
 * separate value that this class never generates, so whoever creates the row must assign it.
 */
using NodaTime;
using System;
using DorriBex.Common.SQLiteLib.DAL.Base;
using DorriBex.Common.SQLiteLib.DAL.SQLite;

namespace DorriBex.Device.Zdu.DAL.DO
{
    /// <summary>
    /// Maps to the UserTemporaryAccess table; each row gives one DorriBexId access between
    /// InstantFrom and InstantTo, tagged with a Guid.
    /// </summary>
    [TableName(TableName)]
    public class UserTemporaryAccessDO : SQLiteDOBase
    {
        public const string TableName = "UserTemporaryAccess";

        #region Lifecycle

        public UserTemporaryAccessDO() : base() { }

        #endregion Lifecycle

        [Ignore]
        public override long Identity { get => UserTemporaryAccessId; set { UserTemporaryAccessId = value; } }

        [PrimaryKey, AutoIncrement, ColumnName("UserTemporaryAccessId")]
        public long UserTemporaryAccessId { get; set; }

        [ColumnName("UTA_DorriBexId")]
        public long DorriBexId { get; set; }

        [ColumnName("UTA_Guid")]
        public Guid Guid { get; set; } = default!;

        /// <summary>
        /// InstantFrom and InstantTo default to the NodaTime Unix epoch when never assigned. The
        /// default! initialiser changes nothing for these value types.
        /// </summary>
        [ColumnName("UTA_InstantFrom")]
        public Instant InstantFrom { get; set; } = default!;

        [ColumnName("UTA_InstantTo")]
        public Instant InstantTo { get; set; } = default!;


    }
}
