/*
 * Takes an exception raised by a task and handles it.
 */
namespace DorriBex.Mobile.CommonLib.Interfaces;

public interface ITaskErrorHandler
{
    void HandleTaskError(Exception ex);
}
