/*
 * Cron topic for Entervo payment processing, holding only the Fine flag supplied when it is
 * constructed.
 */
using DorriBex.Common.DeviceLib.Cron;

namespace DorriBex.Device.ZIU.Entervo.Cron
{
    public class EntervoPaymentProcessCron : CronTopicBase
    {
        public EntervoPaymentProcessCron(bool fine)
        {
            this.Fine = fine;
        }

        #region Properties

        public bool Fine { get; set; }

        #endregion
    }
}
