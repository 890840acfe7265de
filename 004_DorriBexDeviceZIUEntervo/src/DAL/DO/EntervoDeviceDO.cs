/*
 * Maps one EntervoDevice table row: an auto-increment key, its import instant, and code, details,
 * facility, numeric type and native type values.
 */
using NodaTime;
using DorriBex.Common.DeviceLib.DAL.Base;
using DorriBex.Common.DeviceLib.DAL.Interfaces;
using DorriBex.Common.DeviceLib.DAL.SQLite;

namespace DorriBex.Device.ZIU.Entervo.DAL.DO
{
    [TableName(TableName)]
    public class EntervoDeviceDO : DBBase
    {
        public const string TableName = "EntervoDevice";

        /// <summary>
        /// Runs AfterLoad only when the instance implements IHasExData; otherwise the cast gives
        /// null and nothing is called.
        /// </summary>
        public EntervoDeviceDO()
        {
            (this as IHasExData)?.AfterLoad();
        }
        
        
        /// <summary>
        /// Ignored by the mapper; it aliases the primary key so base code can read and set the row
        /// id.
        /// </summary>
        [Ignore]
        public override long Identity
        {
            get => this.EntervoDeviceId;
            set => this.EntervoDeviceId = value;
        }
        
        #region Primary fields

        [PrimaryKey, AutoIncrement, ColumnName("EntervoDeviceId")]
        public long EntervoDeviceId { get; set; }
        [ColumnName("ED_ImportInstant")]
        public Instant ImportInstant { get; set; }
        [ColumnName("ED_Code")]
        public string Code { get; set; }
        [ColumnName("ED_Details")]
        public string Details { get; set; }
        [ColumnName("ED_Facility")]
        public string Facility { get; set; }
        [ColumnName("ED_Type")]
        public long Type { get; set; }
        [ColumnName("ED_NativeType")]
        public string NativeType { get; set; }

        #endregion
    }
}
