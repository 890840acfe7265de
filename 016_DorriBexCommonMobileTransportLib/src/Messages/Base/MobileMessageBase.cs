namespace DorriBex.Common.Mobile.TransportLib.Messages.Base;

/// <summary>
/// The base for all SyncMessages.
/// </summary>
public class MobileMessageBase
{
    /// <summary>
    /// Protected, so only derived message types can be constructed.
    /// </summary>
    protected MobileMessageBase()
    {
    }
}
