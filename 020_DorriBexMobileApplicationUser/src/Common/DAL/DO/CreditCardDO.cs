/*
 * Maps one CreditCard table row for the SQLite layer, holding an owner name, a masked card string,
 * an expiry and a state. Identity reads and writes the Id key.
 */
using NodaTime;
using DorriBex.Common.Mobile.Application.UserLib.Enumerations;
using DorriBex.Common.Mobile.Application.UserLib.Guids;
using DorriBex.Common.SQLiteLib.DAL.Base;
using DorriBex.Common.SQLiteLib.DAL.Interfaces;
using DorriBex.Common.SQLiteLib.DAL.SQLite;

namespace DorriBex.Mobile.Application.User.Common.DAL.DO
{
    [TableName(TableName)]
    public class CreditCardDO : SQLiteDOBase
                                     , ISoftDelete
    {
        public const string TableName = "CreditCard";
        #region Persisted Properties
        [PrimaryKey, AutoIncrement]
        [ColumnName("Id")]
        public long Id { get; set; }
        [ColumnName("CC_Guid")]
        public CardGuid Guid { get; set; }
        [ColumnName("CC_OwnerName")]
        public string OwnerName { get; set; }
        [ColumnName("CC_MaskedCC")]
        public string MaskedCC { get; set; }
        /// <summary>
        /// Expiry holds a full local date and time with no zone attached.
        /// </summary>
        [ColumnName("CC_Expiry")]
        public LocalDateTime Expiry { get; set; }
        [ColumnName("CC_State")]
        public CreditCardStateEnum State { get; set; }
        [ColumnName("Deleted")]
        public bool Deleted { get; set; }
        #endregion

        #region UnPersisted Properties
        /// <summary>
        /// Ignored so Identity is not mapped as a column of its own; reads and writes go straight
        /// to Id.
        /// </summary>
        [Ignore]
        public override long Identity { get { return Id; } set { Id = value; } }
        #endregion
        /// <summary>
        /// AfterLoad runs only when the runtime type implements IHasExData, and it runs before any
        /// property is assigned after construction.
        /// </summary>
        public CreditCardDO() : base()
        {
            if (this is IHasExData hasExData)
                hasExData.AfterLoad();
        }

    }
}
