using NodaTime;

namespace DorriBex.Common.DeviceLib.Cron
{
    /// <summary>
    /// A scheduled job as the cron repositories hand it to CronService.
    /// </summary>
    public class CronJobModel
    {
        public string Key { get; set; }
        public string Schedule { get; set; }
        public Instant NextRunTimeUTC { get; set; }
        public Instant? PreviousRunTimeUTC { get; set; }
        public string CronTopicName { get; set; }
        public string CronTopicData { get; set; }
    }
}
