/*
 * Maps name/value settings to the Setting table; DBRepository upserts rows by Name and hands them
 * out as ISettingDO.
 */
using DorriBex.Common.DeviceLib.DAL.Base;
using DorriBex.Common.DeviceLib.DAL.Interfaces;
using DorriBex.Common.DeviceLib.DAL.SQLite;



namespace DorriBex.Device.ZIU.Commend.DAL.DO
{
    [TableName(TableName)]
    public class SettingDO : DBBase, ISettingDO
    {
        public const string TableName = "Setting";

        #region fields

        #endregion
        #region properties
        /// <summary>
        /// Not mapped; exposes SettingId as the DBBase identity.
        /// </summary>
        [Ignore]
        public override long Identity
        {
            get { return SettingId; }
            set { SettingId = value; }
        }

        [PrimaryKey]
        [AutoIncrement]
        [ColumnName("SettingId")]
        public long SettingId { get; set; }
        /// <summary>
        /// Lookup key for Setting_Set and Setting_Get; nothing here enforces that names are unique.
        /// </summary>
        [ColumnName("S_Name")]
        public string Name { get; set; }
        [ColumnName("S_Value")]
        public string Value { get; set; }
        #endregion
        #region ctor
        #endregion
        #region public methods

        #region private methods
        #endregion
        #endregion
    }
}
