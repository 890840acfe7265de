/*
 * Cron topic for intercom statistic processing; all of its behaviour comes from CronTopicBase.
 */
using DorriBex.Common.DeviceLib.Cron;
using DorriBex.Common.DeviceLib.Interfaces;

namespace DorriBex.Device.ZIU.Commend.Cron
{
    public class CommendIntercomStatisticProcessCron : CronTopicBase
    {
        public CommendIntercomStatisticProcessCron()
        {
        }
    }
}
