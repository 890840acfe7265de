/*
 * Cron topic for maintenance runs; it adds no data to CronTopicBase.
 */
using DorriBex.Common.DeviceLib.Cron;

namespace DorriBex.Device.ZIU.Entervo.Cron
{
    public class MaintenanceCron: CronTopicBase
    {
        public MaintenanceCron()
        {
            
        }
    }
}
