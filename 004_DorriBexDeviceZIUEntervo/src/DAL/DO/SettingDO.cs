/*
 * Maps one row of the Setting table, a name and string value pair with an auto-increment key,
 * exposed through ISettingDO.
 */
using DorriBex.Common.DeviceLib.DAL.Base;
using DorriBex.Common.DeviceLib.DAL.Interfaces;
using DorriBex.Common.DeviceLib.DAL.SQLite;

namespace DorriBex.Device.ZIU.Entervo.DAL.DO
{
    [TableName(TableName)]
    public class SettingDO : DBBase, ISettingDO
    {
        public const string TableName = "Setting";

        public SettingDO()
        {
            (this as IHasExData)?.AfterLoad();
        }
        
        
        [Ignore]
        public override long Identity
        {
            get => this.SettingId;
            set => this.SettingId = value;
        }
        
        #region Primary fields

        [PrimaryKey, AutoIncrement, ColumnName("SettingId")]
        public long SettingId { get; set; }
        [ColumnName("S_Name")]
        public string Name { get; set; }
        /// <summary>
        /// Value is a plain string column; any typed meaning is given by whoever reads it.
        /// </summary>
        [ColumnName("S_Value")]
        public string Value { get; set; }

        #endregion
    }
}
