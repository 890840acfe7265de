/*
 * Maps a row of the ZIUMonitoringTemp table that holds one timed sample of CPU and GPU
 * temperature, both decimals. The key is an auto-numbered ZIUMonitoringTempId, exposed as
 * Identity.
 */
using NodaTime;
using DorriBex.Common.DeviceLib.DAL.SQLite;
using DorriBex.Common.DeviceLib.DAL.Base;

namespace DorriBex.Device.ZIU.Weather.AU.DAL.DO
{
    [TableName("ZIUMonitoringTemp")]
    public class ZIUMonitoringTempDO : DBBase
    {
        public ZIUMonitoringTempDO()
        {
        }

        [Ignore]
        public override long Identity
        {
            get => ZIUMonitoringTempId;
            set => ZIUMonitoringTempId = value;
        }

        [PrimaryKey]
        [AutoIncrement]
        [ColumnName("ZIUMonitoringTempId")]
        public long ZIUMonitoringTempId { get; set; }

        [ColumnName("ZM_Instant")]
        public Instant Instant { get; set; }

        /// <summary>
        /// Decimal rather than double, so the stored value keeps exactly the figures assigned.
        /// </summary>
        [ColumnName("ZM_CpuTemperature")]
        public decimal CpuTemperature { get; set; }

        [ColumnName("ZM_GpuTemperature")]
        public decimal GpuTemperature { get; set; }
    }
}
