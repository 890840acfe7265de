/*
 * Maps a row of the "ZoneConfig" SQLite table: a site code and device id plus a set of optional
 * numeric parameters, with soft deletion through the Deleted flag. It follows the same pattern as
 * the vehicle record, with Identity forwarding to the auto-increment Id.
 */
using DorriBex.Common.SQLiteLib.DAL.Base;
using DorriBex.Common.SQLiteLib.DAL.Interfaces;
using DorriBex.Common.SQLiteLib.DAL.SQLite;

namespace DorriBex.Mobile.Application.User.Common.DAL.DO
    {
    [TableName(TableName)]
    public class ZoneConfigDO : SQLiteDOBase, ISoftDelete
        {
        public const string TableName = "ZoneConfig";

        /// <summary>
        /// Calls AfterLoad only if the instance implements IHasExData; otherwise nothing happens.
        /// </summary>
        public ZoneConfigDO()
            {
            (this as IHasExData)?.AfterLoad();
            }

        /// <summary>
        /// Not stored as a column; reading or setting it goes straight through to Id.
        /// </summary>
        [Ignore]
        public override long Identity
            {
            get => Id;
            set => Id = value;
            }

        [PrimaryKey, AutoIncrement, ColumnName("Id")]
        public long Id { get; set; }

        /// <summary>
        /// Non-nullable, so an unset site code or device id reads as 0.
        /// </summary>
        [ColumnName("ZC_SiteCode")]
        public long SiteCode { get; set; }

        [ColumnName("ZC_DeviceId")]
        public long DeviceId { get; set; }

        /// <summary>
        /// The only whole-number parameter; the rest are doubles.
        /// </summary>
        [ColumnName("ZC_Duration")]
        public long? Duration { get; set; }

        /// <summary>
        /// Each parameter from here on is nullable, so null means no stored value and stays
        /// distinct from 0.
        /// </summary>
        [ColumnName("ZC_Init")]
        public double? Init { get; set; }

        [ColumnName("ZC_Alpha")]
        public double? Alpha { get; set; }

        [ColumnName("ZC_Beta")]
        public double? Beta { get; set; }

        [ColumnName("ZC_Entry")]
        public double? Entry { get; set; }

        [ColumnName("ZC_Sustain")]
        public double? Sustain { get; set; }

        [ColumnName("ZC_Adjustment")]
        public double? Adjustment { get; set; }

        /// <summary>
        /// The underscore in these names follows the column suffix, as in ZC_Factor_A.
        /// </summary>
        [ColumnName("ZC_Factor_A")]
        public double? Factor_A { get; set; }

        [ColumnName("ZC_Factor_B")]
        public double? Factor_B { get; set; }

        [ColumnName("ZC_Factor_C")]
        public double? Factor_C { get; set; }

        [ColumnName("ZC_Factor_D")]
        public double? Factor_D { get; set; }

        [ColumnName("ZC_ActiveDuration")]
        public double? ActiveDuration { get; set; }

        [ColumnName("ZC_ActiveLimit")]
        public double? ActiveLimit { get; set; }

        [ColumnName("ZC_Separation")]
        public double? Separation { get; set; }

        [ColumnName("ZC_Exit")]
        public double? Exit { get; set; }

        /// <summary>
        /// Shares the unprefixed Deleted column name with the vehicle table.
        /// </summary>
        [ColumnName("Deleted")]
        public bool Deleted { get; set; }
        }
    }
