/*
 * Maps one name/value row of the Setting table. It implements both the SQLite library's ISettingDO
 * and the device library's ISettingDO, so it can be passed wherever either is expected.
 */
using DorriBex.Common.SQLiteLib.DAL.Base;
using DorriBex.Common.SQLiteLib.DAL.Interfaces;
using DorriBex.Common.SQLiteLib.DAL.SQLite;

namespace DorriBex.Device.Zdu.DAL.DO
{
    [TableName(TableName)]
    public class SettingDO : SQLiteDOBase, ISettingDO, DorriBex.Common.DeviceLib.DAL.Interfaces.ISettingDO
    {
        public const string TableName = "Setting";

        #region Lifecycle

        public SettingDO() : base() { }

        #endregion Lifecycle

        [Ignore]
        public override long Identity { get => SettingId; set { SettingId = value; } }

        [PrimaryKey, AutoIncrement, ColumnName("SettingId")]
        public long SettingId { get; set; }

        [ColumnName("S_Name")]
        public string Name { get; set; } = default!;

        /// <summary>
        /// Value is text only, so any conversion to other types happens outside this class.
        /// </summary>
        [ColumnName("S_Value")]
        public string Value { get; set; } = default!;
    }
}
