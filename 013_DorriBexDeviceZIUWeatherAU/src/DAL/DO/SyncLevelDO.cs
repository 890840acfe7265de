/*
 * Maps a row of the SyncLevel table, which pairs an object name with a level stored as text. The
 * key is an auto-numbered SyncLevelCode, which also serves as Identity.
 */
using DorriBex.Common.DeviceLib.DAL.SQLite;
using DorriBex.Common.DeviceLib.DAL.Base;

namespace DorriBex.Device.ZIU.Weather.AU.DAL.DO
{
    [TableName("SyncLevel")]
    public class SyncLevelDO : DBBase
    {
        public SyncLevelDO()
        {
        }

        [Ignore]
        public override long Identity
        {
            get => SyncLevelCode;
            set => SyncLevelCode = value;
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
        /// Not a column. It parses Level as a long and gives 0 when Level is null, not numeric or
        /// out of range, so "42" gives 42 and "abc" gives 0.
        /// </summary>
        [Ignore]
        public long LevelLong
        {
            get
            {
                if (long.TryParse(Level, out var result))
                    return result;
                return 0;
            }
        }
    }
}
