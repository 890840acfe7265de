/*
 * Maps one row of the CronJob table holding a scheduled job: its lookup key, cron schedule, last
 * and next run instants, and the topic name and data it carries. DBRepository upserts these rows
 * by Key and selects the due ones by comparing NextRunTimeUTC with the current instant.
 */
using System;
using NodaTime;
using DorriBex.Common.DeviceLib.DAL.Base;
using DorriBex.Common.DeviceLib.DAL.Interfaces;
using DorriBex.Common.DeviceLib.DAL.SQLite;

namespace DorriBex.Device.ZIU.Entervo.DAL.DO
{
    [TableNameAttribute(TableName)]
    public class CronJobDO : DBBase
    {
        public const string TableName = "CronJob";

        public CronJobDO()
        {
            if (this is IHasExData ix)
            {
                ix.AfterLoad();
            }
        }
        /// <summary>
        /// Not a column; exposes CronJobId through the DBBase identity property.
        /// </summary>
        [Ignore]
        public override Int64 Identity
        {
            get => CronJobId;
            set => CronJobId = value;
        }

        [PrimaryKey, AutoIncrement]
        [ColumnName(nameof(CronJobId))]
        public Int64 CronJobId { get; set; }

        [ColumnName("CJ_" + nameof(Key))]
        public string Key { get; set; }

        [ColumnName("CJ_" + nameof(PreviousRunTimeUTC))]
        public Instant? PreviousRunTimeUTC { get; set; }

        [ColumnName("CJ_" + nameof(NextRunTimeUTC))]
        public Instant NextRunTimeUTC { get; set; }

        [ColumnName("CJ_" + nameof(Schedule))]
        public string Schedule { get; set; }

        [ColumnName("CJ_" + nameof(CronTopicName))]
        public string CronTopicName { get; set; }

        [ColumnName("CJ_" + nameof(CronTopicData))]
        public string CronTopicData { get; set; }
    }
}
