/*
 * Maps one CronJob row: a job key, its schedule text, the previous and next run instants, and the
 * topic name and data attached to the job. Identity reads and writes CronJobId.
 */
using DorriBex.Common.SQLiteLib.DAL.Base;
using DorriBex.Common.SQLiteLib.DAL.SQLite;

namespace DorriBex.Device.Zdu.DAL.DO
{
	[TableName(TableName)]
	public class CronJobDO : SQLiteDOBase
	{
		public const string TableName = "CronJob";

		#region Lifecycle

		public CronJobDO() : base() { }

		#endregion Lifecycle

		[Ignore]
		public override long Identity { get => CronJobId; set { CronJobId = value; } }

		[PrimaryKey, AutoIncrement, ColumnName("CronJobId")]
		public long CronJobId { get; set; }

		[ColumnName("CJ_Key")]
		public string Key { get; set; } = default!;

		/// <summary>
		/// Nullable, unlike NextRunTimeUTC, so a row can exist with no previous run.
		/// </summary>
		[ColumnName("CJ_PreviousRunTimeUTC")]
		public NodaTime.Instant? PreviousRunTimeUTC { get; set; }

		[ColumnName("CJ_NextRunTimeUTC")]
		public NodaTime.Instant NextRunTimeUTC { get; set; } = default!;

		[ColumnName("CJ_Schedule")]
		public string Schedule { get; set; } = default!;

		[ColumnName("CJ_CronTopicName")]
		public string CronTopicName { get; set; } = default!;

		[ColumnName("CJ_CronTopicData")]
		public string CronTopicData { get; set; } = default!;

	}
}
