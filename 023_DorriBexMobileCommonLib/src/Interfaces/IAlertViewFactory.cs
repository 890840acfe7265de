/*
 * Builds alert views: a yes/no alert, an alert with caller-chosen button labels, and OK-only
 * alerts with or without a callback. Each negative-button callback is optional.
 */
using DorriBex.Mobile.CommonLib.Abstractions.Interfaces;

namespace DorriBex.Mobile.CommonLib.Interfaces;

public interface IAlertViewFactory
{
    IAlertView CreateYesNo(string title, string message, Action onPositiveButtonClicked, Action? onNegativeButtonClicked = null);

    IAlertView Create(string title, string message, string positiveButton, Action onPositiveButtonClicked, string negativeButton, Action? onNegativeButtonClicked = null);

    IAlertView CreateOk(string title, string message, Action onPositiveButtonClicked);

    IAlertView CreateOk(string title, string message);
}
