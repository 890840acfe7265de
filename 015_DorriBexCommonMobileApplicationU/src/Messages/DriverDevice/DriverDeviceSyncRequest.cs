/*
 * Sync request for driver device records, adding nothing to SyncRequestBase.
 */
using DorriBex.Common.Mobile.TransportLib.Messages.Base;

namespace DorriBex.Common.Mobile.Application.UserLib.Messages.DriverDevice
{
    public class DriverDeviceSyncRequest : SyncRequestBase
    {

    }
}
