/*
 * Maps the SiteMapping table, which DBRepository only clears in full or reads in full.
 */
using System;
using DorriBex.Common.DeviceLib.DAL.Base;
using DorriBex.Common.DeviceLib.DAL.SQLite;

namespace DorriBex.Device.ZIU.Commend.DAL.DO
{
    [TableName(TableName)]
    public class SiteMappingDO : DBBase
    {
        public const string TableName = "SiteMapping";

        #region fields

        #endregion
        #region properties
        /// <summary>
        /// Not mapped; exposes SiteMappingId as the DBBase identity.
        /// </summary>
        [Ignore]
        public override long Identity
        {
            get { return SiteMappingId; }
            set { SiteMappingId = value; }
        }

        [PrimaryKey]
        [AutoIncrement]
        [ColumnName("SiteMappingId")]
        public long SiteMappingId { get; set; }

        [ColumnName("SM_SiteGuid")]
        public System.Guid SiteGuid { get; set; }
        [ColumnName("SM_CallPrefix")]
        public string CallPrefix { get; set; }

        /// <summary>
        /// CallFrom and CallTo are stored as two separate long columns; nothing here checks their
        /// order.
        /// </summary>
        [ColumnName("SM_CallFrom")]
        public long CallFrom { get; set; }
        [ColumnName("SM_CallTo")]
        public long CallTo { get; set; }
        /// <summary>
        /// Stored as plain text; nothing here checks its content.
        /// </summary>
        [ColumnName("SM_TimeZone")]
        public string TimeZone { get; set; }

        #endregion
        #region ctor
        #endregion
        #region public methods

        #region private methods
        #endregion
        #endregion
    }
}
