/*
 * Row type for the ZIUMonitoringTemp table, holding one sample time with CPU and GPU temperatures
 * as decimals.
 */
using DorriBex.Common.DeviceLib.DAL.Base;
using DorriBex.Common.DeviceLib.DAL.Interfaces;
using DorriBex.Common.DeviceLib.DAL.SQLite;
using NodaTime;

namespace DorriBex.Device.ZIU.Commend.DAL.DO
{
    [TableName(TableName)]
    public class ZIUMonitoringTempDO : DBBase, IMonitoringTempDO
    {
        public const string TableName = "ZIUMonitoringTemp";

        /// <summary>
        /// Excluded from the columns; Identity only forwards to the auto-incremented primary key,
        /// so the base class can read and set the id generically.
        /// </summary>
        [Ignore]
        public override long Identity { get => ZIUMonitoringTempId; set => ZIUMonitoringTempId = value; }

        public ZIUMonitoringTempDO()
		{
        }

        [PrimaryKey]
        [AutoIncrement]
        [ColumnName(nameof(ZIUMonitoringTempId))]
        public long ZIUMonitoringTempId { get; set; }

        [ColumnName("ZM_Instant")]
        public Instant Instant { get; set; }

        [ColumnName("ZM_CpuTemperature")]
        public decimal CpuTemperature { get; set; }

        [ColumnName("ZM_GpuTemperature")]
        public decimal GpuTemperature { get; set; }
    }
}
