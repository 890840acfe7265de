/*
 * Maps a row of the ZIUMonitoringSys table that holds one timed system sample: a memory figure and
 * a disk figure, both longs. The key is an auto-numbered ZIUMonitoringSysId, exposed as Identity.
 */
using NodaTime;
using DorriBex.Common.DeviceLib.DAL.SQLite;
using DorriBex.Common.DeviceLib.DAL.Base;

namespace DorriBex.Device.ZIU.Weather.AU.DAL.DO
{
    [TableName("ZIUMonitoringSys")]
    public class ZIUMonitoringSysDO : DBBase
    {
        public ZIUMonitoringSysDO()
        {
        }

        [Ignore]
        public override long Identity
        {
            get => ZIUMonitoringSysId;
            set => ZIUMonitoringSysId = value;
        }

        [PrimaryKey]
        [AutoIncrement]
        [ColumnName("ZIUMonitoringSysId")]
        public long ZIUMonitoringSysId { get; set; }

        /// <summary>
        /// Uses the same ZM_ column prefix as ZIUMonitoringTemp, though the two are separate
        /// tables.
        /// </summary>
        [ColumnName("ZM_Instant")]
        public Instant Instant { get; set; }

        [ColumnName("ZM_Mem")]
        public long Mem { get; set; }

        [ColumnName("ZM_Disk")]
        public long Disk { get; set; }
    }
}
