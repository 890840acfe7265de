/*
 * Maps one name-value row of the Setting table, exposed through ISettingDO, with an auto-increment
 * key and a Deleted flag.
 */
using DorriBex.Common.SQLiteLib.DAL.Base;
using DorriBex.Common.SQLiteLib.DAL.Interfaces;
using DorriBex.Common.SQLiteLib.DAL.SQLite;

namespace DorriBex.Mobile.Application.User.Common.DAL.DO
{
    [TableName(TableName)]
    public class SettingDO : SQLiteDOBase, ISoftDelete, ISettingDO
    {
        public const string TableName = "Setting";

        public SettingDO()
        {
            (this as IHasExData)?.AfterLoad();
        }

        [Ignore]
        public override long Identity
        {
            get
            {
                return this.SettingId;
            }
            set
            {
                this.SettingId = value;
            }
        }

        [PrimaryKey, AutoIncrement, ColumnName("SettingId")]
        public long SettingId { get; set; }

        /// <summary>
        /// Nothing in this class makes Name unique, so two rows may share a name. Value is plain
        /// text that callers must convert themselves.
        /// </summary>
        [ColumnName("S_Name")]
        public string Name { get; set; }

        [ColumnName("S_Value")]
        public string Value { get; set; }

        [ColumnName("Deleted")]
        public bool Deleted { get; set; }
    }
}
