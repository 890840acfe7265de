/*
 * Sync record holding a single Token string, initialised empty rather than null.
 */
using DorriBex.Common.Mobile.TransportLib.Messages.Base;

namespace DorriBex.Common.Mobile.Application.UserLib.Messages.DriverDevice
{
    public class DriverDeviceDetails:SyncMessageBase
    {
        public string Token { get; set; } = "";
    }
}
