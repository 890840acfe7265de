/*
 * Adds a SyncLevel number to the shared mobile request fields.
 */
namespace DorriBex.Common.Mobile.TransportLib.Messages.Base;

public class SyncRequestBase : MobileRequestMessageBase
{
    public ulong SyncLevel { get; set; }
}
