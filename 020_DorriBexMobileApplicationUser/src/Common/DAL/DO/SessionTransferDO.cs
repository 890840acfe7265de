/*
 * Maps one row of the SessionTransfer table. Each row holds an auto-increment key, a plain Guid,
 * the typed SiteGuid of its site, a transferor id and a SessionTransferStatusEnum status, plus the
 * Deleted flag.
 */
using System;
using DorriBex.Mobile.Application.User.CommonLib.Abstractions.Enumerations;
using DorriBex.Common.Mobile.Application.UserLib.Enumerations;
using DorriBex.Common.SQLiteLib.DAL.Base;
using DorriBex.Common.SQLiteLib.DAL.Interfaces;
using DorriBex.Common.SQLiteLib.DAL.SQLite;

namespace DorriBex.Mobile.Application.User.Common.DAL.DO
{
    [TableName(TableName)]
    public class SessionTransferDO : SQLiteDOBase, ISoftDelete
    {
        public const string TableName = "SessionTransfer";

        /// <summary>
        /// The null-conditional call runs AfterLoad only when the instance implements IHasExData,
        /// which this class does not declare.
        /// </summary>
        public SessionTransferDO()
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
        /// This is a plain System.Guid, unlike the typed SiteGuid wrapper used for SiteGuid below.
        /// </summary>
        [ColumnName("SesT_Guid")]
        public Guid Guid { get; set; }

        [ColumnName("SesT_SiteGuid")]
        public DorriBex.Common.Mobile.Application.UserLib.Guids.SiteGuid SiteGuid { get; set; }

        [ColumnName("SesT_TransferorDorriBexId")]
        public long TransferorDorriBexId { get; set; }

        [ColumnName("SesT_Status")]
        public SessionTransferStatusEnum Status { get; set; }

        [ColumnName("Deleted")]
        public bool Deleted { get; set; }
    }
}
