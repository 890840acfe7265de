/*
 * Maps a row of the "Vehicle" SQLite table onto properties through column-name attributes, with
 * soft deletion through the Deleted flag required by ISoftDelete. The Identity property from the
 * base class forwards to the auto-increment Id, so base-class code and Id always see the same key.
 */
using NodaTime;
using System;
using DorriBex.Common.Mobile.Application.UserLib.Enumerations;
using DorriBex.Common.Mobile.Application.UserLib.Guids;
using DorriBex.Common.SQLiteLib.DAL.Base;
using DorriBex.Common.SQLiteLib.DAL.Interfaces;
using DorriBex.Common.SQLiteLib.DAL.SQLite;
using DorriBex.CommonLib.Enumerations;

namespace DorriBex.Mobile.Application.User.Common.DAL.DO
    {
    [TableName(TableName)]
    public class VehicleDO : SQLiteDOBase, ISoftDelete
        {
        public const string TableName = "Vehicle";

        /// <summary>
        /// Runs AfterLoad only when the instance implements IHasExData; otherwise the
        /// null-conditional makes the call a no-op.
        /// </summary>
        public VehicleDO()
            {
            (this as IHasExData)?.AfterLoad();
            }

        /// <summary>
        /// Ignored, so the key is not stored twice; it simply reads and writes Id.
        /// </summary>
        [Ignore]
        public override long Identity
            {
            get => Id;
            set => Id = value;
            }

        [PrimaryKey, AutoIncrement, ColumnName("Id")]
        public long Id { get; set; }

        [ColumnName("V_Guid")]
        public VehicleGuid Guid { get; set; }

        [ColumnName("V_DisplayName")]
        public string DisplayName { get; set; }

        [ColumnName("V_Plate")]
        public string Plate { get; set; }

        [ColumnName("V_State")]
        public string State { get; set; }

        [ColumnName("V_Type")]
        public VehicleTypeEnum Type { get; set; }

        /// <summary>
        /// Unlike the other columns this has no V_ prefix, matching the Deleted column name used by
        /// ZoneConfig.
        /// </summary>
        [ColumnName("Deleted")]
        public bool Deleted { get; set; }

        [ColumnName("V_Country")]
        public CountryEnum Country { get; set; }

        /// <summary>
        /// Nullable, so an unset value is kept apart from false.
        /// </summary>
        [ColumnName("V_Lpr")]
        public bool? Lpr { get; set; }

        /// <summary>
        /// A date without time zone; null when none is stored.
        /// </summary>
        [ColumnName("V_ExpiryDateLocal")]
        public LocalDate? ExpiryDateLocal { get; set; }
        }
    }
