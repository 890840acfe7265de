/*
 * Maps one ProximityConfig row, a set of numeric settings stored per site code and device id, with
 * Identity reading and writing Id. The class only carries the values and does no calculation with
 * them.
 */
using DorriBex.Common.SQLiteLib.DAL.Base;
using DorriBex.Common.SQLiteLib.DAL.Interfaces;
using DorriBex.Common.SQLiteLib.DAL.SQLite;

namespace DorriBex.Mobile.Application.User.Common.DAL.DO
{
    [TableName(TableName)]
    public class ProximityConfigDO : SQLiteDOBase
                                     , ISoftDelete
    {
        public const string TableName = "ProximityConfig";
        #region Persisted Properties
        [PrimaryKey, AutoIncrement]
        [ColumnName("Id")]
        public long Id { get; set; }
        /// <summary>
        /// SiteCode and DeviceId are the only non-nullable settings. Every value after them is
        /// nullable, so a row can leave any of them unset.
        /// </summary>
        [ColumnName("PC_SiteCode")]
        public long SiteCode { get; set; }
        [ColumnName("PC_DeviceId")]
        public long DeviceId { get; set; }
        [ColumnName("PC_Alpha")]
        public double? Alpha { get; set; }
        [ColumnName("PC_Beta")]
        public double? Beta { get; set; }
        [ColumnName("PC_Entry")]
        public double? Entry { get; set; }
        /// <summary>
        /// Duration and DurationUnder are nullable longs, while the other tuning values are
        /// nullable doubles.
        /// </summary>
        [ColumnName("PC_Duration")]
        public long? Duration { get; set; }
        [ColumnName("PC_DurationUnder")]
        public long? DurationUnder { get; set; }
        [ColumnName("PC_Sustain")]
        public double? Sustain { get; set; }
        [ColumnName("PC_Exit")]
        public double? Exit { get; set; }
        [ColumnName("PC_Factor")]
        public double? Factor { get; set; }
        [ColumnName("PC_ActiveDuration")]
        public double? ActiveDuration { get; set; }
        [ColumnName("PC_ActiveLimit")]
        public double? ActiveLimit { get; set; }
        [ColumnName("Deleted")]
        public bool Deleted { get; set; }
        #endregion

        #region UnPersisted Properties
        /// <summary>
        /// Ignored by the mapper so Identity does not become a column; it stands in for Id.
        /// </summary>
        [Ignore]
        public override long Identity { get { return Id; } set { Id = value; } }
        #endregion
        /// <summary>
        /// AfterLoad runs only when the runtime type implements IHasExData, before any property
        /// assigned after construction is set.
        /// </summary>
        public ProximityConfigDO() : base()
        {
            if (this is IHasExData hasExData)
                hasExData.AfterLoad();
        }

    }
}
