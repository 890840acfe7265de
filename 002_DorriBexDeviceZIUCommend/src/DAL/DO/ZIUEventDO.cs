/*
 * Maps stored ZIU events to the ZIUEvent table; DBRepository reads them oldest first, saves them
 * through the IEventDO overload and deletes them one at a time.
 */
using NodaTime;
using DorriBex.Common.DeviceLib.DAL.Base;
using DorriBex.Common.DeviceLib.DAL.SQLite;
using DorriBex.Common.ZIULib.Enumerations;
using DorriBex.Common.DeviceLib.DAL.Interfaces;



namespace DorriBex.Device.ZIU.Commend.DAL.DO
{
    [TableName(TableName)]
    public class ZIUEventDO : DBBase, IEventDO<ZiuEventEnum>
    {
        public const string TableName = "ZIUEvent";

        #region fields

        #endregion
        #region properties
        /// <summary>
        /// Not mapped; exposes ZIUEventId as the DBBase identity.
        /// </summary>
        [Ignore]
        public override long Identity
        {
            get { return ZIUEventId; }
            set { ZIUEventId = value; }
        }

        [PrimaryKey]
        [AutoIncrement]
        [ColumnName("ZIUEventId")]
        public long ZIUEventId { get; set; }

        /// <summary>
        /// Sort key for DBRepository.ZIUEvents_Get.
        /// </summary>
        [ColumnName("ZE_Instant")]
        public Instant Instant { get; set; }
        [ColumnName("ZE_EventType")]
        public ZiuEventEnum EventType { get; set; }
        /// <summary>
        /// Nullable, so an event can be stored without this id.
        /// </summary>
        [ColumnName("ZE_DorriBexId")]
        public long? DorriBexId { get; set; }
        [ColumnName("ZE_Data")]
        public string Data { get; set; }

        #endregion
        #region ctor
        #endregion
        #region public methods

        #region private methods
        #endregion
        #endregion
    }
}
