/*
 * Maps one row of the Setting table: an auto-numbered SettingId with a name and a value, both
 * stored as text in S_Name and S_Value.
 */
using DorriBex.Common.DeviceLib.DAL.SQLite;
using DorriBex.Common.DeviceLib.DAL.Base;

namespace DorriBex.Device.ZIU.Weather.AU.DAL.DO
{
    [TableName("Setting")]
    public class SettingDO : DBBase
    {
        public SettingDO()
        {
        }

        /// <summary>
        /// Left out of the column mapping; it exposes SettingId as the base class identity.
        /// </summary>
        [Ignore]
        public override long Identity
        {
            get => SettingId;
            set => SettingId = value;
        }

        [PrimaryKey]
        [AutoIncrement]
        [ColumnName("SettingId")]
        public long SettingId { get; set; }

        [ColumnName("S_Name")]
        public string Name { get; set; }

        [ColumnName("S_Value")]
        public string Value { get; set; }
    }
}
