/*
 * Maps one row of the SessionSearch table: an auto-increment key, a group guid, optional session
 * and group guids, an open flag and a local sort time, plus a Deleted flag. It holds no serialized
 * data, so the constructor's null-conditional AfterLoad call has effect only if the instance
 * implements IHasExData.
 */
using System;
using DorriBex.Common.SQLiteLib.DAL.Base;
using DorriBex.Common.SQLiteLib.DAL.Interfaces;
using DorriBex.Common.SQLiteLib.DAL.SQLite;
using NodaTime;

namespace DorriBex.Mobile.Application.User.Common.DAL.DO
{
    [TableName(TableName)]
    public class SessionSearchDO : SQLiteDOBase, ISoftDelete
    {
        public const string TableName = "SessionSearch";

        public SessionSearchDO()
        {
            (this as IHasExData)?.AfterLoad();
        }

        [Ignore]
        public override long Identity
        {
            get
            {
                return this.Id;
            }
            set
            {
                this.Id = value;
            }
        }

        [PrimaryKey, AutoIncrement, ColumnName("Id")]
        public long Id { get; set; }

        /// <summary>
        /// Guid is typed as a SessionGroupGuid and, unlike SessionGuid and GroupGuid below, cannot
        /// be null.
        /// </summary>
        [ColumnName("SS_Guid")]
        public Mobile.Application.User.BusinessLib.Guids.SessionGroupGuid Guid { get; set; }

        [ColumnName("SS_SessionGuid")]
        public DorriBex.Common.Mobile.Application.UserLib.Guids.SessionGuid? SessionGuid { get; set; }

        [ColumnName("SS_GroupGuid")]
        public Mobile.Application.User.BusinessLib.Guids.SessionGroupGuid? GroupGuid { get; set; }

        [ColumnName("SS_IsOpen")]
        public bool IsOpen { get; set; }

        /// <summary>
        /// LocalDateTime carries no time zone, so ordering by this value compares wall-clock times
        /// exactly as written.
        /// </summary>
        [ColumnName("SS_SortDateTimeLocal")]
        public LocalDateTime SortDateTimeLocal { get; set; }

        [ColumnName("Deleted")]
        public bool Deleted { get; set; }
    }
}
