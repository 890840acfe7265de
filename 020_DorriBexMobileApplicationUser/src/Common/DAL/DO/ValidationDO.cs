/*
 * Maps one row of the Validation table. It keeps a site reference both as a numeric SiteId and as
 * a plain Guid, a copy of the site name, a name and a date-time, plus the Deleted flag.
 */
using System;
using DorriBex.Common.SQLiteLib.DAL.Base;
using DorriBex.Common.SQLiteLib.DAL.Interfaces;
using DorriBex.Common.SQLiteLib.DAL.SQLite;

namespace DorriBex.Mobile.Application.User.Common.DAL.DO
{
    [TableName(TableName)]
    public class ValidationDO : SQLiteDOBase, ISoftDelete
    {
        public const string TableName = "Validation";

        public ValidationDO()
        {
            (this as IHasExData)?.AfterLoad();
        }

        [Ignore]
        public override long Identity
        {
            get
            {
                return this.ValidationId;
            }
            set
            {
                this.ValidationId = value;
            }
        }

        [PrimaryKey, AutoIncrement, ColumnName("ValidationId")]
        public long ValidationId { get; set; }

        [ColumnName("SiteId")]
        public long SiteId { get; set; }

        /// <summary>
        /// This is a System.Guid, not the typed SiteGuid used by SiteDO, so comparing it with a
        /// site's guid needs a conversion.
        /// </summary>
        [ColumnName("Val_SiteGuid")]
        public Guid SiteGuid { get; set; }

        [ColumnName("Val_SiteName")]
        public string SiteName { get; set; }

        [ColumnName("Val_Name")]
        public string Name { get; set; }

        /// <summary>
        /// This is a System.DateTime rather than a NodaTime type, unlike the time columns of the
        /// session tables.
        /// </summary>
        [ColumnName("Val_DateTime")]
        public DateTime DateTime { get; set; }

        [ColumnName("Deleted")]
        public bool Deleted { get; set; }
    }
}
