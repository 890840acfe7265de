/*
 * Maps one EntervoEventType row, pairing an auto-increment key with a numeric event-type code and
 * its details text.
 */
using NodaTime;
using DorriBex.Common.DeviceLib.DAL.Base;
using DorriBex.Common.DeviceLib.DAL.Interfaces;
using DorriBex.Common.DeviceLib.DAL.SQLite;

namespace DorriBex.Device.ZIU.Entervo.DAL.DO
{
    [TableName(TableName)]
    public class EntervoEventTypeDO : DBBase
    {
        public const string TableName = "EntervoEventType";

        public EntervoEventTypeDO()
        {
            (this as IHasExData)?.AfterLoad();
        }
        
        
        /// <summary>
        /// Aliases the primary key.
        /// </summary>
        [Ignore]
        public override long Identity
        {
            get => this.EntervoEventTypeId;
            set => this.EntervoEventTypeId = value;
        }
        
        #region Primary fields

        [PrimaryKey, AutoIncrement, ColumnName("EntervoEventTypeId")]
        public long EntervoEventTypeId { get; set; }
        /// <summary>
        /// Unlike the device and facility tables, the code here is a long, not a string, and the
        /// row has no import instant.
        /// </summary>
        [ColumnName("EET_Code")]
        public long Code { get; set; }
        [ColumnName("EET_Details")]
        public string Details { get; set; }

        #endregion
    }
}
