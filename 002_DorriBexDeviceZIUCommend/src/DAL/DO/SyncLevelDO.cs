/*
 * Maps the SyncLevel table, which holds one progress level per object name as text and also offers
 * it as a number.
 */
using System;
using DorriBex.Common.DeviceLib.DAL.Base;
using DorriBex.Common.DeviceLib.DAL.SQLite;

namespace DorriBex.Device.ZIU.Commend.DAL.DO
{
    [TableName(TableName)]
    public class SyncLevelDO : DBBase
    {
        public const string TableName = "SyncLevel";
        #region fields
        #endregion
        #region properties
        /// <summary>
        /// Not mapped; exposes SyncLevelCode as the DBBase identity.
        /// </summary>
        [Ignore]
        public override long Identity
        {
            get { return SyncLevelCode; }
            set { SyncLevelCode = value; }
        }

        [PrimaryKey]
        [AutoIncrement]
        [ColumnName("SyncLevelCode")]
        public long SyncLevelCode { get; set; }
        [ColumnName("SL_Object")]
        public string ObjectName { get; set; }
        [ColumnName("SL_Level")]
        public string Level { get; set; }
        /// <summary>
        /// Computed and not stored; parses Level as a long, giving 0 on failure: "123" gives 123, "
        /// 123 " gives 123 because surrounding whitespace is allowed, and "1.5", null or an
        /// out-of-range value all give 0.
        /// </summary>
        [Ignore]
        public Int64 LevelLong
        {
            get
            {
                if (long.TryParse(Level, out long result))
                {
                    return result;
                }
                return 0;
            }
        }
        #endregion
        #region ctor
        #endregion
        #region public methods

        #region private methods
        #endregion
        #endregion
    }
}
