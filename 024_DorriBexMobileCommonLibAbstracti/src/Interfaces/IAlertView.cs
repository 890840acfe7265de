/*
 * Declares an alert view that can be shown and set to close automatically.
 */
namespace DorriBex.Mobile.CommonLib.Abstractions.Interfaces
{
    public interface IAlertView
    {
        void Show();
        void AutoCloseTimer_Set(int closeTimeMS);
    }
}
