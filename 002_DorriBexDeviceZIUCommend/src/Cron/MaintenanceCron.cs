/*
 * Maintenance cron topic that adds nothing to CronTopicBase.
 */
using DorriBex.Common.DeviceLib.Cron;

namespace DorriBex.Device.ZIU.Commend.Cron
{
    public class MaintenanceCron : CronTopicBase
    {
        public MaintenanceCron()
        {
        }
    }
}
