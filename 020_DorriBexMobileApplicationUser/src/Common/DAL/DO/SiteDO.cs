/*
 * Maps one row of the Site table. Each row holds a numeric key, country id and code, a typed site
 * guid, a map position with a geofence radius, and a time zone name. It also has image references,
 * booking and extra-info flags, and display texts for gate, door, vehicle and discount prompts.
 */
using System;
using DorriBex.Common.SQLiteLib.DAL.Base;
using DorriBex.Common.SQLiteLib.DAL.Interfaces;
using DorriBex.Common.SQLiteLib.DAL.SQLite;

namespace DorriBex.Mobile.Application.User.Common.DAL.DO
{
    [TableName(TableName)]
    public class SiteDO : SQLiteDOBase, ISoftDelete
    {
        public const string TableName = "Site";

        public SiteDO()
        {
            (this as IHasExData)?.AfterLoad();
        }

        [Ignore]
        public override long Identity
        {
            get
            {
                return this.SiteId;
            }
            set
            {
                this.SiteId = value;
            }
        }

        [PrimaryKey, AutoIncrement, ColumnName("SiteId")]
        public long SiteId { get; set; }

        [ColumnName("CountryId")]
        public long CountryId { get; set; }

        [ColumnName("Site_Name")]
        public string Name { get; set; }

        [ColumnName("Site_Code")]
        public long Code { get; set; }

        /// <summary>
        /// SessionDO.SiteGuid and SessionTransferDO.SiteGuid use this same SiteGuid type, so those
        /// rows can be matched to a site by this value. ValidationDO instead keeps a plain Guid and
        /// a numeric SiteId.
        /// </summary>
        [ColumnName("Site_Guid")]
        public DorriBex.Common.Mobile.Application.UserLib.Guids.SiteGuid Guid { get; set; }

        /// <summary>
        /// Coordinates are stored as doubles. GeoFenceRadius is a whole number whose unit is not
        /// fixed here.
        /// </summary>
        [ColumnName("Site_Latitude")]
        public double Latitude { get; set; }

        [ColumnName("Site_Longitude")]
        public double Longitude { get; set; }

        [ColumnName("Site_Address")]
        public string Address { get; set; }

        /// <summary>
        /// The time zone is plain text, and nothing here checks that it names a valid zone.
        /// </summary>
        [ColumnName("Site_TimeZone")]
        public string TimeZone { get; set; }

        [ColumnName("Site_GeoFenceRadius")]
        public long GeoFenceRadius { get; set; }

        /// <summary>
        /// The full image and its thumbnail are two separate, non-nullable ImageGuid references.
        /// </summary>
        [ColumnName("Site_ImageGuid")]
        public DorriBex.Common.Mobile.Application.UserLib.Guids.ImageGuid ImageGuid { get; set; }

        [ColumnName("Site_ImageThumbnailGuid")]
        public DorriBex.Common.Mobile.Application.UserLib.Guids.ImageGuid ImageThumbnailGuid { get; set; }

        [ColumnName("Site_HasExtraInfo")]
        public bool HasExtraInfo { get; set; }

        [ColumnName("Site_HasBookings")]
        public bool HasBookings { get; set; }

        [ColumnName("Deleted")]
        public bool Deleted { get; set; }

        [ColumnName("Site_GateOpenMessage")]
        public string GateOpenMessage { get; set; }

        [ColumnName("Site_DoorOpenMessage")]
        public string DoorOpenMessage { get; set; }

        [ColumnName("Site_SessionVehicleRequiredMessage")]
        public string SessionVehicleRequiredMessage { get; set; }

        [ColumnName("Site_SessionVehicleRequiredInstructions")]
        public string SessionVehicleRequiredInstructions { get; set; }

        [ColumnName("Site_DiscountName")]
        public string DiscountName { get; set; }
    }
}
