/*
 * Exposes one error text that callers can read; only a getter is required.
 */
namespace DorriBex.Common.Mobile.TransportLib.Interfaces;

public interface IHasErrorMessage
{
    string ErrorMessage { get;}
}
