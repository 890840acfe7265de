/*
 * Maps one ZIUMonitoringSys row, a timestamped memory and disk sample with an auto-increment key,
 * exposed through IMonitoringSystemDO.
 */
using NodaTime;
using DorriBex.Common.DeviceLib.DAL.Base;
using DorriBex.Common.DeviceLib.DAL.Interfaces;
using DorriBex.Common.DeviceLib.DAL.SQLite;

namespace DorriBex.Device.ZIU.Entervo.DAL.DO
{
    [TableName(TableName)]
    public class ZIUMonitoringSysDO : DBBase, IMonitoringSystemDO
    {
        public const string TableName = "ZIUMonitoringSys";

        public ZIUMonitoringSysDO()
        {
            (this as IHasExData)?.AfterLoad();
        }
        
        
        /// <summary>
        /// Forwards to the row key and is ignored by the mapper.
        /// </summary>
        [Ignore]
        public override long Identity
        {
            get => this.ZIUMonitoringSysId;
            set => this.ZIUMonitoringSysId = value;
        }
        
        #region Primary fields

        [PrimaryKey, AutoIncrement, ColumnName("ZIUMonitoringSysId")]
        public long ZIUMonitoringSysId { get; set; }
        [ColumnName("ZM_Instant")]
        public Instant Instant { get; set; }
        /// <summary>
        /// Mem and Disk are stored as plain longs; their units are set by whatever fills the row,
        /// not by this class.
        /// </summary>
        [ColumnName("ZM_Mem")]
        public long Mem { get; set; }
        [ColumnName("ZM_Disk")]
        public long Disk { get; set; }

        #endregion
    }
}
