/*
 * Maps one ZduMonitoringTemp row: an Instant and two decimal temperature readings for CPU and GPU.
 * It implements IMonitoringTempDO, and Identity reads and writes the auto-increment
 * ZduMonitoringTempId.
 */
using NodaTime;
using DorriBex.Common.DeviceLib.DAL.Interfaces;
using DorriBex.Common.SQLiteLib.DAL.Base;
using DorriBex.Common.SQLiteLib.DAL.SQLite;

namespace DorriBex.Device.Zdu.DAL.DO
{
    [TableName(TableName)]
    public class ZduMonitoringTempDO : SQLiteDOBase, IMonitoringTempDO
    {
        public const string TableName = "ZduMonitoringTemp";

        #region Lifecycle

        public ZduMonitoringTempDO() : base() { }

        #endregion Lifecycle

        [Ignore]
        public override long Identity { get => ZduMonitoringTempId; set { ZduMonitoringTempId = value; } }

        [PrimaryKey, AutoIncrement, ColumnName("ZduMonitoringTempId")]
        public long ZduMonitoringTempId { get; set; }

        [ColumnName("ZM_Instant")]
        public Instant Instant { get; set; } = default!;

        /// <summary>
        /// This class fixes no unit. The decimal type keeps each reading exactly as it was given.
        /// </summary>
        [ColumnName("ZM_CpuTemperature")]
        public decimal CpuTemperature { get; set; }

        [ColumnName("ZM_GpuTemperature")]
        public decimal GpuTemperature { get; set; }
    }
}
