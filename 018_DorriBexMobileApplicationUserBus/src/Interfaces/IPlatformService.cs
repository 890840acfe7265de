/*
 * Platform-specific operations that the shared layer calls. These are toast, system, debug and
 * alert notifications, plus site lookups by code or Guid for door and gate messages and session
 * transfer status.
 */
using DorriBex.Mobile.Application.User.CommonLib.Abstractions.Enumerations;
using DorriBex.Common.Mobile.Application.UserLib.Enumerations;

namespace DorriBex.Mobile.Application.User.BusinessLib.Interfaces;

/// <summary>
/// Provides operations that require platform specific code than cannot exist in the common layer
/// </summary>
public interface IPlatformService
{
    void Toast(string message);

    void SystemNotification(string title, string message);

    void DebugNotification(string title, string message);

    void ToastNotification(string title, string message);

    /// <summary>
    /// buttonHandler is optional; null is passed when nothing should run on press.
    /// </summary>
    void AlertNotification(string title, string message, string buttonTitle, Action? buttonHandler = null);

    Guid? GetSiteGuid(uint siteCode);
    /// <summary>
    /// Returns null when the implementation has no matching transferor.
    /// </summary>
    long? GetSessionTransferorDorriBexIdForSite(Guid siteGuid, SessionTransferStatusEnum sessionTransferStatus);
    void SetSessionTransferStatusForSite(Guid siteGuid, SessionTransferStatusEnum currentStatus, SessionTransferStatusEnum newStatus);
    string GetSiteDoorOpenMessage(uint siteCode);
    string GetSiteGateOpenMessage(uint siteCode);
}
