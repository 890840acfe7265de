/*
 * Maps one row of the SyncLevel table, pairing an object name with a level stored as text, and
 * exposes that level as a number through LevelLong.
 */
using DorriBex.Common.SQLiteLib.DAL.Base;
using DorriBex.Common.SQLiteLib.DAL.Interfaces;
using DorriBex.Common.SQLiteLib.DAL.SQLite;

namespace DorriBex.Mobile.Application.User.Common.DAL.DO
{
    [TableName(TableName)]
    public class SyncLevelDO : SQLiteDOBase, ISoftDelete
    {
        public const string TableName = "SyncLevel";

        public SyncLevelDO()
        {
            (this as IHasExData)?.AfterLoad();
        }

        [Ignore]
        public override long Identity
        {
            get
            {
                return this.SyncLevelCode;
            }
            set
            {
                this.SyncLevelCode = value;
            }
        }

        [PrimaryKey, AutoIncrement, ColumnName("SyncLevelCode")]
        public long SyncLevelCode { get; set; }

        [ColumnName("SL_Object")]
        public string ObjectName { get; set; }

        [ColumnName("SL_Level")]
        public string Level { get; set; }

        [ColumnName("Deleted")]
        public bool Deleted { get; set; }

        /// <summary>
        /// Parses Level with ulong.TryParse and returns 0 whenever that fails. For example, "42"
        /// gives 42, while null, "", "abc", "-1" and anything above ulong.MaxValue all give 0. A
        /// result of 0 therefore cannot be told apart from an unreadable level.
        /// </summary>
        [Ignore]
        public ulong LevelLong
        {
            get
            {
                if (ulong.TryParse(this.Level, out var longLevel) == true)
                    return longLevel;
                return 0;
            }
        }
    }
}
