/*
 * Maps one EntervoTariff row: an auto-increment key, the import instant, a numeric tariff code and
 * details text.
 */
using NodaTime;
using DorriBex.Common.DeviceLib.DAL.Base;
using DorriBex.Common.DeviceLib.DAL.Interfaces;
using DorriBex.Common.DeviceLib.DAL.SQLite;

namespace DorriBex.Device.ZIU.Entervo.DAL.DO
{
    [TableName(TableName)]
    public class EntervoTariffDO : DBBase
    {
        public const string TableName = "EntervoTariff";

        public EntervoTariffDO()
        {
            (this as IHasExData)?.AfterLoad();
        }
        
        
        [Ignore]
        public override long Identity
        {
            get => this.SkiDataDeviceId;
            set => this.SkiDataDeviceId = value;
        }
        
        #region Primary fields

        /// <summary>
        /// The key property and its column are named SkiDataDeviceId while the other columns use
        /// the ET_ prefix, so code that queries this table by key column must use that name.
        /// </summary>
        [PrimaryKey, AutoIncrement, ColumnName("SkiDataDeviceId")]
        public long SkiDataDeviceId { get; set; }
        [ColumnName("ET_ImportInstant")]
        public Instant ImportInstant { get; set; }
        [ColumnName("ET_Code")]
        public long Code { get; set; }
        [ColumnName("ET_Details")]
        public string Details { get; set; }

        #endregion
    }
}
