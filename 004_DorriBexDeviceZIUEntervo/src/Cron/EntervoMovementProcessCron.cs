/*
 * Cron topic for Entervo movement processing; its only data is the Fine flag passed to the
 * constructor.
 */
using DorriBex.Common.DeviceLib.Cron;

namespace DorriBex.Device.ZIU.Entervo.Cron
{
    public class EntervoMovementProcessCron : CronTopicBase
    {
        public EntervoMovementProcessCron(bool fine)
        {
            this.Fine = fine;
        }

        #region Properties

        public bool Fine { get; set; }

        #endregion
    }
}
