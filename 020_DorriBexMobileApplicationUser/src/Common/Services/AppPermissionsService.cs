/*
 * Answers whether location permission is usable for the map and for manual entry by asking the
 * injected permission provider about the matching business permission. Each property queries the
 * provider again on every get and keeps no state of its own.
 */
using DorriBex.CommonLib.DependencyInjection;
using DorriBex.Mobile.Application.User.BusinessLib.Interfaces;
using DorriBex.Mobile.Application.User.CommonLib.Abstractions.Enumerations;

namespace DorriBex.Mobile.Application.User.Common.Services;

[RegisterSingletonAttribute]
public class AppPermissionsService : IAppPermissions
{
    private readonly IPermissionProvider _permissionProvider;
    
    public AppPermissionsService(IPermissionProvider permissionProvider)
    {
        _permissionProvider = permissionProvider;
    }

    public bool IsLocation_Satisfactory_ForMap
    {
        get
        {
            // An undetermined permission is ruled out before the grant check, so both a permission
            // not yet asked and a denied one give false. Only a permission that is determined and
            // granted gives true.
            if (_permissionProvider.IsNotDetermined(BusinessPermissionEnum.LocationMap))
            {
                return false;
            }

            if (!_permissionProvider.IsGranted(BusinessPermissionEnum.LocationMap))
            {
                return false;
            }

            return true;
        }
    }

    public bool IsLocation_Satisfactory_ForManual
    {
        get
        {
            if (_permissionProvider.IsNotDetermined(BusinessPermissionEnum.LocationManual))
            {
                return false;
            }

            if (!_permissionProvider.IsGranted(BusinessPermissionEnum.LocationManual))
            {
                return false;
            }

            return true;
        }
    }
}
