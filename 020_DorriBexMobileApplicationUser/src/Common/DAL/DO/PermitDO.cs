/*
 * Maps one Permit table row. It holds a site id, guid, number, name, a stored copy of the site
 * name, notes, optional local start and end dates and a numeric status. Identity reads and writes
 * PermitId. Construction runs AfterLoad only for runtime types that implement IHasExData.
 */
using NodaTime;
using DorriBex.Common.Mobile.Application.UserLib.Guids;
using DorriBex.Common.SQLiteLib.DAL.Base;
using DorriBex.Common.SQLiteLib.DAL.Interfaces;
using DorriBex.Common.SQLiteLib.DAL.SQLite;
using DorriBex.Common.Mobile.Application.UserLib.Enumerations;

namespace DorriBex.Mobile.Application.User.Common.DAL.DO
{
    [TableName(TableName)]
    public class PermitDO : SQLiteDOBase
                                     , ISoftDelete
    {
        public const string TableName = "Permit";
        #region Persisted Properties
        [PrimaryKey, AutoIncrement]
        [ColumnName("PermitId")]
        public long PermitId { get; set; }
        
        [ColumnName("SiteId")]
        public long SiteId { get; set; }

        [ColumnName("Per_Guid")]
        public PermitGuid Guid { get; set; }
        [ColumnName("Per_Number")]
        public string Number { get; set; }
        [ColumnName("Per_Name")]
        public string Name { get; set; }
        /// <summary>
        /// SiteName is stored alongside SiteId, so this class does not update it when the site's
        /// own name changes.
        /// </summary>
        [ColumnName("Per_SiteName")]
        public string SiteName { get; set; }
        [ColumnName("Per_Notes")]
        public string Notes { get; set; }
        /// <summary>
        /// Both dates are nullable LocalDate values with no time or zone, so a permit may lack
        /// either bound. Nothing here checks their order.
        /// </summary>
        [ColumnName("Per_StartDateLocal")]
        public LocalDate? StartDateLocal { get; set; }
        [ColumnName("Per_EndDateLocal")]
        public LocalDate? EndDateLocal { get; set; }
        /// <summary>
        /// Status is a raw long, not an enumeration.
        /// </summary>
        [ColumnName("Per_Status")]
        public long Status { get; set; }
        [ColumnName("Deleted")]
        public bool Deleted { get; set; }
        #endregion

        #region UnPersisted Properties
        [Ignore]
        public override long Identity { get { return PermitId; } set { PermitId = value; } }
        #endregion
        public PermitDO() : base()
        {
            if (this is IHasExData hasExData)
                hasExData.AfterLoad();
        }

    }
}
