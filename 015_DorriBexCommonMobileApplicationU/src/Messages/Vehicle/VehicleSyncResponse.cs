/*
 * Sync response whose items, typed through SyncResponseBase, are VehicleDetails records.
 */
using DorriBex.Common.Mobile.TransportLib.Messages.Base;

namespace DorriBex.Common.Mobile.Application.UserLib.Messages.Vehicle
{
    public class VehicleSyncResponse : SyncResponseBase<VehicleDetails>
    { }
}
