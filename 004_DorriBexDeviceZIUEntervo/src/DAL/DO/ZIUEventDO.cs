/*
 * Maps one ZIUEvent row: an auto-increment key, the instant of the event, its ZiuEventEnum type,
 * an optional DorriBex id and a free-text data payload. The class fits the IEventDO contract for
 * that enum.
 */
using NodaTime;
using DorriBex.Common.DeviceLib.DAL.Base;
using DorriBex.Common.DeviceLib.DAL.Interfaces;
using DorriBex.Common.DeviceLib.DAL.SQLite;
using DorriBex.Common.ZIULib.Enumerations;

namespace DorriBex.Device.ZIU.Entervo.DAL.DO
{
    [TableName(TableName)]
    public class ZIUEventDO : DBBase, IEventDO<ZiuEventEnum>
    {
        public const string TableName = "ZIUEvent";

        public ZIUEventDO()
        {
            (this as IHasExData)?.AfterLoad();
        }
        
        
        [Ignore]
        public override long Identity
        {
            get => this.ZIUEventId;
            set => this.ZIUEventId = value;
        }
        
        #region Primary fields

        [PrimaryKey, AutoIncrement, ColumnName("ZIUEventId")]
        public long ZIUEventId { get; set; }
        [ColumnName("ZE_Instant")]
        public Instant Instant { get; set; }
        [ColumnName("ZE_EventType")]
        public ZiuEventEnum EventType { get; set; }
        /// <summary>
        /// Nullable, so an event can be stored without a DorriBex id; the column then holds null.
        /// </summary>
        [ColumnName("ZE_DorriBexId")]
        public long? DorriBexId { get; set; }
        [ColumnName("ZE_Data")]
        public string Data { get; set; }

        #endregion
    }
}
