/*
 * Obsolete sync response typed to the equally obsolete LocalisedStringDetails. Its named
 * replacement is LocalisationSyncResponse in the transport library.
 */
using System;
using DorriBex.Common.Mobile.TransportLib.Messages;
using DorriBex.Common.Mobile.TransportLib.Messages.Base;

namespace DorriBex.Common.Mobile.Application.UserLib.Messages.LocalResources
{
    [Obsolete("Use DorriBex.Common.Mobile.TransportLib.Messages.LocalResources.LocalisationSyncResponse")]
    public class LocalisedStringsSyncResponse : SyncResponseBase<LocalisedStringDetails>
    {
    }
}
