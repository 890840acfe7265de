/*
 * Row type for the ZIUMonitoringSys table, holding one sample time with memory and disk readings.
 */
using DorriBex.Common.DeviceLib.DAL.Base;
using DorriBex.Common.DeviceLib.DAL.Interfaces;
using DorriBex.Common.DeviceLib.DAL.SQLite;
using NodaTime;

namespace DorriBex.Device.ZIU.Commend.DAL.DO
{
    [TableName(TableName)]
    public class ZIUMonitoringSysDO : DBBase, IMonitoringSystemDO
    {
        public const string TableName = "ZIUMonitoringSys";

        /// <summary>
        /// Excluded from the columns; Identity only forwards to the auto-incremented primary key,
        /// so the base class can read and set the id generically.
        /// </summary>
        [Ignore]
        public override long Identity { get => ZIUMonitoringSysId; set => ZIUMonitoringSysId = value; }

        public ZIUMonitoringSysDO()
		{
        }

        [PrimaryKey]
        [AutoIncrement]
        [ColumnName(nameof(ZIUMonitoringSysId))]
        public long ZIUMonitoringSysId { get; set; }

        [ColumnName("ZM_Instant")]
        public Instant Instant { get; set; }

        [ColumnName("ZM_Mem")]
        public long Mem { get; set; }

        [ColumnName("ZM_Disk")]
        public long Disk { get; set; }
    }
}
