/*
 * Maps one EntervoFacility row: an auto-increment key, the instant it was imported, a string code,
 * details text and a numeric type.
 */
using NodaTime;
using DorriBex.Common.DeviceLib.DAL.Base;
using DorriBex.Common.DeviceLib.DAL.Interfaces;
using DorriBex.Common.DeviceLib.DAL.SQLite;

namespace DorriBex.Device.ZIU.Entervo.DAL.DO
{
    [TableName(TableName)]
    public class EntervoFacilityDO : DBBase
    {
        public const string TableName = "EntervoFacility";

        public EntervoFacilityDO()
        {
            (this as IHasExData)?.AfterLoad();
        }
        
        
        /// <summary>
        /// Not a column of its own; it forwards to EntervoFacilityId so shared base code can get or
        /// set the row key.
        /// </summary>
        [Ignore]
        public override long Identity
        {
            get => this.EntervoFacilityId;
            set => this.EntervoFacilityId = value;
        }
        
        #region Primary fields

        [PrimaryKey, AutoIncrement, ColumnName("EntervoFacilityId")]
        public long EntervoFacilityId { get; set; }
        /// <summary>
        /// Columns use the EF_ prefix except the key, which keeps its plain name.
        /// </summary>
        [ColumnName("EF_ImportInstant")]
        public Instant ImportInstant { get; set; }
        [ColumnName("EF_Code")]
        public string Code { get; set; }
        [ColumnName("EF_Details")]
        public string Details { get; set; }
        [ColumnName("EF_Type")]
        public long Type { get; set; }

        #endregion
    }
}
