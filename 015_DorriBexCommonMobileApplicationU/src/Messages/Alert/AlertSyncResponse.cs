/*
 * Sync response that specialises SyncResponseBase with AlertDetails as its type argument.
 */
using DorriBex.Common.Mobile.TransportLib.Messages.Base;

namespace DorriBex.Common.Mobile.Application.UserLib.Messages.Alert
{
    public class AlertSyncResponse : SyncResponseBase<AlertDetails>;
}
