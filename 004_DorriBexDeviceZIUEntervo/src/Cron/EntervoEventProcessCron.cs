/*
 * Cron topic for Entervo event processing that carries a single Fine flag given at construction.
 */
using DorriBex.Common.DeviceLib.Cron;

namespace DorriBex.Device.ZIU.Entervo.Cron
{
    public class EntervoEventProcessCron : CronTopicBase
    {
        public EntervoEventProcessCron(bool fine)
        {
            this.Fine = fine;
        }

        #region Properties

        public bool Fine { get; set; }

        #endregion
    }
}
