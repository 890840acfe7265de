/*
 * Sync response typed to DoorConfigDetails, adding no members of its own.
 */
using DorriBex.Common.Mobile.TransportLib.Messages.Base;

namespace DorriBex.Common.Mobile.Application.UserLib.Messages.Door
{
    public class DoorConfigSyncResponse : SyncResponseBase<DoorConfigDetails>
    {
    }
}
