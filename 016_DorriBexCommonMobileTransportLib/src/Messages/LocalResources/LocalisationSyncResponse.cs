/*
 * Response holding LocalisationDetails items plus the base's MoreData flag.
 */
using DorriBex.Common.Mobile.TransportLib.Messages.Base;

namespace DorriBex.Common.Mobile.TransportLib.Messages.LocalResources;

public class LocalisationSyncResponse() : SyncResponseBase<LocalisationDetails>
{
   
}
