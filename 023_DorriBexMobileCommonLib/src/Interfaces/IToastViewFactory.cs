/*
 * Creates a toast from message text and returns nothing to the caller.
 */
namespace DorriBex.Mobile.CommonLib.Interfaces;

public interface IToastViewFactory
{
    void Create(string message);
}
