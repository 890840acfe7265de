/*
 * Maps one Booking table row to an object the SQLite layer reads and writes through its column
 * attributes. The row holds the site, location, notes, local start and end times, status and form
 * details. Identity reads and writes BookingId. Like the other row classes, the constructor calls
 * AfterLoad only when the runtime type implements IHasExData.
 */
using NodaTime;
using DorriBex.Common.Mobile.Application.UserLib.Guids;
using DorriBex.Common.SQLiteLib.DAL.Base;
using DorriBex.Common.SQLiteLib.DAL.Interfaces;
using DorriBex.Common.SQLiteLib.DAL.SQLite;
using DorriBex.Common.Mobile.Application.UserLib.Enumerations;

namespace DorriBex.Mobile.Application.User.Common.DAL.DO
{
    [TableName(TableName)]
    public class BookingDO : SQLiteDOBase
                                     , ISoftDelete
    {
        public const string TableName = "Booking";
        #region Persisted Properties
        [PrimaryKey, AutoIncrement]
        [ColumnName("BookingId")]
        public long BookingId { get; set; }

        [ColumnName("SiteId")]
        public long SiteId { get; set; }

        [ColumnName("Book_Guid")]
        public BookingGuid Guid { get; set; }
        [ColumnName("Book_Location")]
        public string Location { get; set; }
        [ColumnName("Book_Notes")]
        public string Notes { get; set; }
        /// <summary>
        /// LocalDateTime carries no offset or zone, so the stored times are wall-clock values.
        /// Nothing in this class checks that EndTimeLocal falls after StartTimeLocal.
        /// </summary>
        [ColumnName("Book_StartTimeLocal")]
        public LocalDateTime StartTimeLocal { get; set; }
        [ColumnName("Book_EndTimeLocal")]
        public LocalDateTime EndTimeLocal { get; set; }
        /// <summary>
        /// Status is a raw long rather than an enumeration, so any number can be stored.
        /// </summary>
        [ColumnName("Book_Status")]
        public long Status { get; set; }
        [ColumnName("Deleted")]
        public bool Deleted { get; set; }
        [ColumnName("Book_FormName")]
        public string FormName { get; set; }
        [ColumnName("Book_BookingNumber")]
        public string BookingNumber { get; set; }
        #endregion

        #region UnPersisted Properties
        /// <summary>
        /// Ignored by the mapper, so Identity does not become a column of its own.
        /// </summary>
        [Ignore]
        public override long Identity { get { return BookingId; } set { BookingId = value; } }
        #endregion
        public BookingDO() : base()
        {
            if (this is IHasExData hasExData)
                hasExData.AfterLoad();
        }

    }
}
