/*
 * Maps one ZduMonitoringCol row: an Instant, a decimal Col7 reading, beacon data as text and a
 * beacon count. It is keyed by an auto-increment ZduMonitoringColId that Identity reads and
 * writes.
 */
using NodaTime;
using DorriBex.Common.SQLiteLib.DAL.Base;
using DorriBex.Common.SQLiteLib.DAL.SQLite;

namespace DorriBex.Device.Zdu.DAL.DO
{
    [TableName(TableName)]
    public class ZduMonitoringColDO : SQLiteDOBase
    {
        public const string TableName = "ZduMonitoringCol";

        #region Lifecycle

        public ZduMonitoringColDO() : base() { }

        #endregion Lifecycle

        [Ignore]
        public override long Identity { get => ZduMonitoringColId; set { ZduMonitoringColId = value; } }

        [PrimaryKey, AutoIncrement, ColumnName("ZduMonitoringColId")]
        public long ZduMonitoringColId { get; set; }

        [ColumnName("ZM_Instant")]
        public Instant Instant { get; set; } = default!;

        [ColumnName("ZM_Col7")]
        public decimal Col7 { get; set; }

        [ColumnName("ZM_Beacons")]
        public string Beacons { get; set; } = default!;

        /// <summary>
        /// A separate column: nothing in this class keeps it in step with the Beacons text.
        /// </summary>
        [ColumnName("ZM_BeaconCount")]
        public long BeaconCount { get; set; }
    }
}
