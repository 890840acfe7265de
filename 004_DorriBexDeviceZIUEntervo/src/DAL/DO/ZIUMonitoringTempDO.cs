/*
 * Maps one ZIUMonitoringTemp row, a timestamped CPU and GPU temperature sample with an
 * auto-increment key, exposed through IMonitoringTempDO.
 */
using NodaTime;
using DorriBex.Common.DeviceLib.DAL.Base;
using DorriBex.Common.DeviceLib.DAL.Interfaces;
using DorriBex.Common.DeviceLib.DAL.SQLite;

namespace DorriBex.Device.ZIU.Entervo.DAL.DO
{
    [TableName(TableName)]
    public class ZIUMonitoringTempDO: DBBase, IMonitoringTempDO
    {
        public const string TableName = "ZIUMonitoringTemp";

        public ZIUMonitoringTempDO()
        {
            (this as IHasExData)?.AfterLoad();
        }
        
        
        [Ignore]
        public override long Identity
        {
            get => this.ZIUMonitoringTempId;
            set => this.ZIUMonitoringTempId = value;
        }
        
        #region Primary fields

        [PrimaryKey, AutoIncrement, ColumnName("ZIUMonitoringTempId")]
        public long ZIUMonitoringTempId { get; set; }
        /// <summary>
        /// Shares the ZM_ column prefix with ZIUMonitoringSysDO; the names do not clash because
        /// each class maps its own table.
        /// </summary>
        [ColumnName("ZM_Instant")]
        public Instant Instant { get; set; }
        /// <summary>
        /// Temperatures are decimals, so fractional readings keep their digits.
        /// </summary>
        [ColumnName("ZM_CpuTemperature")]
        public decimal CpuTemperature { get; set; }
        [ColumnName("ZM_GpuTemperature")]
        public decimal GpuTemperature { get; set; }

        #endregion
    }
}
