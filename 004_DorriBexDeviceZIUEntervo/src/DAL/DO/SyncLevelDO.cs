/*
 * Maps one SyncLevel row, linking an object name to a sync level stored as text, and exposes a
 * parsed unsigned view of that level.
 */
using DorriBex.Common.DeviceLib.DAL.Base;
using DorriBex.Common.DeviceLib.DAL.Interfaces;
using DorriBex.Common.DeviceLib.DAL.SQLite;

namespace DorriBex.Device.ZIU.Entervo.DAL.DO
{
    [TableName(TableName)]
    public class SyncLevelDO : DBBase
    {
        public const string TableName = "SyncLevel";

        public SyncLevelDO()
        {
            (this as IHasExData)?.AfterLoad();
        }
        
        
        [Ignore]
        public override long Identity
        {
            get => this.SyncLevelCode;
            set => this.SyncLevelCode = value;
        }
        
        #region Primary fields

        /// <summary>
        /// The key column is named by nameof, without the SL_ prefix.
        /// </summary>
        [PrimaryKey, AutoIncrement, ColumnName(nameof(SyncLevelCode))]
        public long SyncLevelCode { get; set; }
        [ColumnName("SL_Object")]
        public string ObjectName { get; set; }
        [ColumnName("SL_Level")]
        public string Level { get; set; }

        #endregion

        #region Calculated fields

        /// <summary>
        /// Computed, not stored: "42" gives 42, while null, empty, "-1" or any text that does not
        /// parse as a ulong gives 0.
        /// </summary>
        [Ignore]
        public ulong LevelLong => ulong.TryParse(this.Level, out ulong x) ? x : 0;

        #endregion
    }
}
