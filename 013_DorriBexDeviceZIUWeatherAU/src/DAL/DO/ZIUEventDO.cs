/*
 * Maps a row of the ZIUEvent table: the moment of an event as a NodaTime Instant, its ZIUEventEnum
 * type, a DorriBexId and free text data. The key is an auto-numbered ZIUEventId, exposed as
 * Identity.
 */
using NodaTime;
using DorriBex.Common.DeviceLib.DAL.Base;
using DorriBex.Common.DeviceLib.DAL.SQLite;
using DorriBex.Common.ZIULib.Enumerations;

namespace DorriBex.Device.ZIU.Weather.AU.DAL.DO
{
    [TableName("ZIUEvent")]
    public class ZIUEventDO : DBBase
    {
        public ZIUEventDO()
        {
        }

        [Ignore]
        public override long Identity
        {
            get => ZIUEventId;
            set => ZIUEventId = value;
        }

        [PrimaryKey]
        [AutoIncrement]
        [ColumnName("ZIUEventId")]
        public long ZIUEventId { get; set; }

        [ColumnName("ZE_Instant")]
        public Instant Instant { get; set; }

        [ColumnName("ZE_EventType")]
        public ZIUEventEnum EventType { get; set; }

        /// <summary>
        /// The id parameter of IEventService is nullable, but this column holds a plain long.
        /// </summary>
        [ColumnName("ZE_DorriBexId")]
        public long DorriBexId { get; set; }

        [ColumnName("ZE_Data")]
        public string Data { get; set; }

    }
}
