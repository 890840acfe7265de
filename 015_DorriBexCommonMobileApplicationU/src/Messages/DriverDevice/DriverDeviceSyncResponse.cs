/*
 * Sync response typed to DriverDeviceDetails, with no members of its own.
 */
using DorriBex.Common.Mobile.TransportLib.Messages.Base;

namespace DorriBex.Common.Mobile.Application.UserLib.Messages.DriverDevice
{
    public class DriverDeviceSyncResponse : SyncResponseBase<DriverDeviceDetails>
    {
    }
}
