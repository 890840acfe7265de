/*
 * Receives exceptions from FireAndForgetSafeAsync tasks when supplied as their handler.
 */
namespace DorriBex.Mobile.Application.User.BusinessLib.Interfaces;

public interface ITaskErrorHandler
{
    void HandleTaskError(Exception ex);
}
