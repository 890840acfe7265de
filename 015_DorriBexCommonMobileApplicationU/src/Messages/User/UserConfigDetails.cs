/*
 * Synced user configuration made of one integer Duration and ten double parameters. The code gives
 * no units or ranges for them, and every value defaults to zero.
 */
using DorriBex.Common.Mobile.TransportLib.Messages.Base;

namespace DorriBex.Common.Mobile.Application.UserLib.Messages.User
{
    public class UserConfigDetails : SyncMessageBase
    {
        public int Duration { get; set; }
        public double Init { get; set; }
        public double Alpha { get; set; }
        public double Beta { get; set; }
        public double Entry { get; set; }
        public double Sustain { get; set; }
        public double Adjustment { get; set; }
        public double ActiveDuration { get; set; }
        public double ActiveLimit { get; set; }
        public double Separation { get; set; }
        public double Exit { get; set; }
    }
}
