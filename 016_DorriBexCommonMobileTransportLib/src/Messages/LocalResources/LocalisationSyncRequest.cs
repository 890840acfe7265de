/*
 * Localisation sync request carrying only shared request fields and SyncLevel.
 */
using DorriBex.Common.Mobile.TransportLib.Messages.Base;

namespace DorriBex.Common.Mobile.TransportLib.Messages.LocalResources;

public class LocalisationSyncRequest() : SyncRequestBase
    {
    }
