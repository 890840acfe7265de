/*
 * The callbacks that AdapterBase forwards to view holders on window attach and detach.
 */
namespace DorriBex.Mobile.CommonLib.Droid.Interfaces;

internal interface IViewWindow
{
    void OnViewDetachedFromWindow();
    void OnViewAttachedToWindow();
}
