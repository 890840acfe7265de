/*
 * Maps one ZduEvent row: an Instant, a ZduEventEnum type, an optional DorriBexId and optional data
 * text. It implements IEventDO<ZduEventEnum>, so it can be used wherever that interface is
 * expected.
 */
using NodaTime;
using DorriBex.Common.DeviceLib.DAL.Interfaces;
using DorriBex.Common.SQLiteLib.DAL.Base;
using DorriBex.Common.SQLiteLib.DAL.SQLite;
using DorriBex.Common.ZduLib.Enumerations;

namespace DorriBex.Device.Zdu.DAL.DO
{
    [TableName(TableName)]
    public class ZduEventDO : SQLiteDOBase, IEventDO<ZduEventEnum>
    {
        public const string TableName = "ZduEvent";

        #region Lifecycle

        public ZduEventDO() : base() { }

        #endregion Lifecycle

        [Ignore]
        public override long Identity { get => ZduEventId; set { ZduEventId = value; } }

        [PrimaryKey, AutoIncrement, ColumnName("ZduEventId")]
        public long ZduEventId { get; set; }

        [ColumnName("ZE_Instant")]
        public Instant Instant { get; set; } = default!;

        [ColumnName("ZE_EventType")]
        public ZduEventEnum EventType { get; set; }

        /// <summary>
        /// Nullable, so a row can be stored with no DorriBexId.
        /// </summary>
        [ColumnName("ZE_DorriBexId")]
        public long? DorriBexId { get; set; }

        [ColumnName("ZE_Data")]
        public string? Data { get; set; }
    }
}
