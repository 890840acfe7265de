/*
 * Empty sync request marked Obsolete in favour of the transport library's LocalisationSyncRequest.
 * It adds nothing to SyncRequestBase.
 */
using System;
using DorriBex.Common.Mobile.TransportLib.Messages;
using DorriBex.Common.Mobile.TransportLib.Messages.Base;

namespace DorriBex.Common.Mobile.Application.UserLib.Messages.LocalResources
{
    [Obsolete("Use DorriBex.Common.Mobile.TransportLib.Messages.LocalResources.LocalisationSyncRequest")]
    public class LocalisedStringsSyncRequest : SyncRequestBase
    {

    }
}
