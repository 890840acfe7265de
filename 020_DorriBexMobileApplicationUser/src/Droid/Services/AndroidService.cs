/*
 * Android registration of the platform service: the class body adds nothing to PlatformServiceBase
 * and only forwards its three dependencies, and the type is registered as the singleton
 * IPlatformService.
 */
using Microsoft.Extensions.DependencyInjection;
using DorriBex.CommonLib.DependencyInjection;
using DorriBex.Mobile.Application.User.BusinessLib.Interfaces;
using DorriBex.Mobile.Application.User.Common.Services.Base;
using DorriBex.Mobile.Application.User.Droid.Interfaces;
using DorriBex.Mobile.CommonLib.Interfaces;

namespace DorriBex.Mobile.Application.User.Droid.Services;

[RegisterSingleton<IPlatformService>]
public class AndroidService : PlatformServiceBase, IPlatformService
{
    public AndroidService(
        IServiceScopeFactory factory,
        IUserNotificationService userNotificationService,
        IAlertViewFactory alertViewFactory)
        : base(factory, userNotificationService, alertViewFactory)
    {
    }
}
