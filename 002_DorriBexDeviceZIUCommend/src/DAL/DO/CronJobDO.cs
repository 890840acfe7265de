/*
 * Maps one stored cron job to the CronJob table; DBRepository copies rows of this type to and from
 * CronJobModel and looks them up by Key.
 */
using NodaTime;
using DorriBex.Common.DeviceLib.DAL.Base;
using DorriBex.Common.DeviceLib.DAL.SQLite;



namespace DorriBex.Device.ZIU.Commend.DAL.DO
{
    [TableName(TableName)]
    public class CronJobDO : DBBase
    {
        public const string TableName = "CronJob";

        #region fields

        #endregion
        #region properties
        /// <summary>
        /// Not mapped; forwards the DBBase identity to the auto-increment key so base-class code
        /// can address any row type the same way.
        /// </summary>
        [Ignore]
        public override long Identity
        {
            get { return CronJobId; }
            set { CronJobId = value; }
        }

        [PrimaryKey]
        [AutoIncrement]
        [ColumnName("CronJobId")]
        public long CronJobId { get; set; }
        [ColumnName("CJ_Key")]
        public string Key { get; set; }
        /// <summary>
        /// Nullable, unlike NextRunTimeUTC, which CronJob_Get_ToRun compares against the current
        /// instant.
        /// </summary>
        [ColumnName("CJ_PreviousRunTimeUTC")]
        public Instant? PreviousRunTimeUTC { get; set; }
        [ColumnName("CJ_NextRunTimeUTC")]
        public Instant NextRunTimeUTC { get; set; }
        [ColumnName("CJ_Schedule")]
        public string Schedule { get; set; }
        [ColumnName("CJ_CronTopicName")]
        public string CronTopicName { get; set; }
        [ColumnName("CJ_CronTopicData")]
        public string CronTopicData { get; set; }
        #endregion

        #region ctor
        #endregion

        #region public methods

        #region private methods
        #endregion
        #endregion
    }
}
