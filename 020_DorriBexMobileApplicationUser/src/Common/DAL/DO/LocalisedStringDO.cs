/*
 * Maps one LocalisedString row, a value keyed by a string key and a language code, with Identity
 * reading and writing Id.
 */
using DorriBex.Common.SQLiteLib.DAL.Base;
using DorriBex.Common.SQLiteLib.DAL.Interfaces;
using DorriBex.Common.SQLiteLib.DAL.SQLite;

namespace DorriBex.Mobile.Application.User.Common.DAL.DO
{
    [TableName(TableName)]
    public class LocalisedStringDO : SQLiteDOBase
                                     , ISoftDelete
    {
        public const string TableName = "LocalisedString";
        #region Persisted Properties
        [PrimaryKey, AutoIncrement]
        [ColumnName("Id")]
        public long Id { get; set; }
        /// <summary>
        /// No unique constraint is declared here, so several rows may share the same key and
        /// language.
        /// </summary>
        [ColumnName("Loc_Key")]
        public string Key { get; set; }
        [ColumnName("Loc_Lang")]
        public string Lang { get; set; }
        [ColumnName("Loc_Value")]
        public string Value { get; set; }
        [ColumnName("Deleted")]
        public bool Deleted { get; set; }
        #endregion

        #region UnPersisted Properties
        /// <summary>
        /// Ignored by the mapper; it stands in for Id.
        /// </summary>
        [Ignore]
        public override long Identity { get { return Id; } set { Id = value; } }
        #endregion
        /// <summary>
        /// Calls AfterLoad only if the runtime type implements IHasExData.
        /// </summary>
        public LocalisedStringDO() : base()
        {
            if (this is IHasExData hasExData)
                hasExData.AfterLoad();
        }

    }
}
