/*
 * Provides platform services with lookups of locally stored sites and session transfers, plus
 * guarded forwarding of user notifications. Each database method opens its own DI scope, resolves
 * IDBRepository, and disposes the scope on return, so no repository instance outlives a single
 * call. The notification methods drop a call only when all of its text is null or empty, then
 * delegate to the notification service; the alert path first builds an OK alert through the alert
 * factory.
 */
using System;
using Android.Bluetooth.LE;
using Microsoft.Extensions.DependencyInjection;
using DorriBex.Mobile.Application.User.CommonLib.Abstractions.Enumerations;
using DorriBex.Common.Mobile.Application.UserLib.Enumerations;
using DorriBex.Mobile.Application.User.Droid.Interfaces;
using DorriBex.Common.Mobile.Application.UserLib.Guids;
using DorriBex.Mobile.Application.User.Common.Interfaces;
using DorriBex.Mobile.Application.User.Common.DAL.DO;
using DorriBex.Mobile.CommonLib.Abstractions.Interfaces;
using DorriBex.Mobile.CommonLib.Interfaces;

namespace DorriBex.Mobile.Application.User.Common.Services.Base;

public abstract class PlatformServiceBase
{
    private readonly IServiceScopeFactory _factory;
    private readonly IUserNotificationService _userNotificationService;
    private readonly IAlertViewFactory _alertViewFactory;


    protected PlatformServiceBase(IServiceScopeFactory factory, IUserNotificationService userNotificationService, IAlertViewFactory alertViewFactory)
    {
        _factory = factory;
        _userNotificationService = userNotificationService;
        _alertViewFactory = alertViewFactory;
    }

    /// <summary>
    /// Returns null when the site has no session transfer in the given status.
    /// </summary>
    public SessionTransferDO? GetSessionTransferWithStatusForSite(SiteGuid siteGuid, SessionTransferStatusEnum sessionTransferStatus)
    {
        using var scope = _factory.CreateScope();
        var dbRepository = scope.ServiceProvider.GetRequiredService<IDBRepository>();
        return dbRepository.SessionTransfer_GetBy_SiteGuid(siteGuid, sessionTransferStatus);
    }

    /// <summary>
    /// Wraps the raw Guid in a SiteGuid; null when no matching transfer exists.
    /// </summary>
    public long? GetSessionTransferorDorriBexIdForSite(Guid siteGuid, SessionTransferStatusEnum sessionTransferStatus)
    {
        return GetSessionTransferWithStatusForSite(new SiteGuid(siteGuid), sessionTransferStatus)?.TransferorDorriBexId;
    }

    /// <summary>
    /// Returns null when no site has this code.
    /// </summary>
    public Guid? GetSiteGuid(uint siteCode)
    {
        using var scope = _factory.CreateScope();
        var dbRepository = scope.ServiceProvider.GetRequiredService<IDBRepository>();
        var siteDO = dbRepository.Site_GetBy_SiteCode(siteCode);
        return siteDO?.Guid.ToGuid();
    }

    /// <summary>
    /// The lookup runs in a separate scope created inside GetSessionTransferWithStatusForSite, and
    /// the loaded object is then saved through this method's repository. Only a transfer currently
    /// in currentStatus is changed; when there is none, nothing is written.
    /// </summary>
    public void SetSessionTransferStatusForSite(Guid siteGuid, SessionTransferStatusEnum currentStatus, SessionTransferStatusEnum newStatus)
    {
        using var scope = _factory.CreateScope();
        var dbRepository = scope.ServiceProvider.GetRequiredService<IDBRepository>();
        var sessionTransferDO = GetSessionTransferWithStatusForSite(new SiteGuid(siteGuid), currentStatus);
        if (sessionTransferDO != null)
        {
            sessionTransferDO.Status = newStatus;
            dbRepository.Save(sessionTransferDO);
        }
    }

    public void DebugNotification(string title, string message)
    {
        // A call is skipped only when both are empty; a blank title with a message, or the
        // reverse, is still sent.
        if (string.IsNullOrEmpty(title) && string.IsNullOrEmpty(message))
        {
            return;
        }

        _userNotificationService.DebugNotification(title, message);
    }

    public void SystemNotification(string title, string message)
    {
        if (string.IsNullOrEmpty(title) && string.IsNullOrEmpty(message))
        {
            return;
        }

        _userNotificationService.SystemNotification(title, message);
    }

    /// <summary>
    /// The optional buttonHandler is passed to the OK alert and may be null.
    /// </summary>
    public void AlertNotification(string title, string message, string buttonTitle, Action? buttonHandler = null)
    {
        if (string.IsNullOrEmpty(title) && string.IsNullOrEmpty(message))
        {
            return;
        }

        var alert = _alertViewFactory.CreateOk(title, message, buttonHandler);
        _userNotificationService.AlertNotification(title, message, alert);
    }

    public void ToastNotification(string title, string message)
    {
        if (string.IsNullOrEmpty(title) && string.IsNullOrEmpty(message))
        {
            return;
        }

        _userNotificationService.ToastNotification(title, message);
    }

    public void Toast(string message)
    {
        // Toast has no title, so only the message is checked.
        if (string.IsNullOrEmpty(message))
        {
            return;
        }

        _userNotificationService.Toast(message);
    }

    /// <summary>
    /// Returns an empty string for an unknown site code; for a known site the stored message is
    /// returned as is.
    /// </summary>
    public string GetSiteDoorOpenMessage(uint siteCode)
    {
        using var scope = _factory.CreateScope();
        var dbRepository = scope.ServiceProvider.GetRequiredService<IDBRepository>();
        var siteDo = dbRepository.Site_GetBy_SiteCode(siteCode);
        return siteDo != null ? siteDo.DoorOpenMessage : "";
    }

    public string GetSiteGateOpenMessage(uint siteCode)
    {
        using var scope = _factory.CreateScope();
        var dbRepository = scope.ServiceProvider.GetRequiredService<IDBRepository>();
        var siteDo = dbRepository.Site_GetBy_SiteCode(siteCode);
        return siteDo != null ? siteDo.GateOpenMessage : "";
    }
}
