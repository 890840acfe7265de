/*
 * Maps one QueuedMessage row: a URL, a message body and the instant it was queued. The class also
 * implements IQueuedMessageDO, so it can be passed wherever that interface is expected. Identity
 * reads and writes QueuedMessageId.
 */
using NodaTime;
using DorriBex.Common.SQLiteLib.DAL.Base;
using DorriBex.Common.SQLiteLib.DAL.Interfaces;
using DorriBex.Common.SQLiteLib.DAL.SQLite;
using DorriBex.Mobile.CommonLib.Droid.DAL.Interfaces;

namespace DorriBex.Mobile.Application.User.Common.DAL.DO
{
    [TableName(TableName)]
    public class QueuedMessageDO : SQLiteDOBase
                                     , ISoftDelete
                                     , IQueuedMessageDO
    {
        public const string TableName = "QueuedMessage";
        #region Persisted Properties
        [PrimaryKey, AutoIncrement]
        [ColumnName("QueuedMessageId")]
        public long QueuedMessageId { get; set; }

        [ColumnName("QM_Url")]
        public string Url { get; set; }
        [ColumnName("QM_Message")]
        public string Message { get; set; }
        /// <summary>
        /// An Instant is a point on the global timeline, so queue order does not depend on the
        /// device's time zone.
        /// </summary>
        [ColumnName("QM_QueuedDate")]
        public Instant QueuedDate { get; set; }
        [ColumnName("Deleted")]
        public bool Deleted { get; set; }
        #endregion

        #region UnPersisted Properties
        [Ignore]
        public override long Identity { get { return QueuedMessageId; } set { QueuedMessageId = value; } }
        #endregion
        /// <summary>
        /// AfterLoad is called only when the runtime type implements IHasExData.
        /// </summary>
        public QueuedMessageDO() : base()
        {
            if (this is IHasExData hasExData)
                hasExData.AfterLoad();
        }

    }
}
