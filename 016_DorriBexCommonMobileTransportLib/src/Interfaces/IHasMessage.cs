/*
 * Exposes one message text that callers can read; only a getter is required.
 */
namespace DorriBex.Common.Mobile.TransportLib.Interfaces;

public interface IHasMessage
{
    string Message { get;}
}
