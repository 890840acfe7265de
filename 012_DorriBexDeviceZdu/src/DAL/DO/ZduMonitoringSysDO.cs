/*
 * Maps one ZduMonitoringSys row: an Instant and two long readings, Mem and Disk. It implements
 * IMonitoringSystemDO, so it can be used wherever that interface is expected.
 */
using NodaTime;
using DorriBex.Common.DeviceLib.DAL.Interfaces;
using DorriBex.Common.SQLiteLib.DAL.Base;
using DorriBex.Common.SQLiteLib.DAL.SQLite;

namespace DorriBex.Device.Zdu.DAL.DO
{
    [TableName(TableName)]
    public class ZduMonitoringSysDO : SQLiteDOBase, IMonitoringSystemDO
    {
        public const string TableName = "ZduMonitoringSys";

        #region Lifecycle

        public ZduMonitoringSysDO() : base() { }

        #endregion Lifecycle

        [Ignore]
        public override long Identity { get => ZduMonitoringSysId; set { ZduMonitoringSysId = value; } }

        [PrimaryKey, AutoIncrement, ColumnName("ZduMonitoringSysId")]
        public long ZduMonitoringSysId { get; set; }

        /// <summary>
        /// Shares the column name ZM_Instant with the other monitoring tables, since column names
        /// only need to be unique within one table.
        /// </summary>
        [ColumnName("ZM_Instant")]
        public Instant Instant { get; set; } = default!;

        [ColumnName("ZM_Mem")]
        public long Mem { get; set; }

        [ColumnName("ZM_Disk")]
        public long Disk { get; set; }
    }
}
