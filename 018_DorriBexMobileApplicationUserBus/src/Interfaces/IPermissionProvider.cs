using DorriBex.Mobile.Application.User.CommonLib.Abstractions.Enumerations;

namespace DorriBex.Mobile.Application.User.BusinessLib.Interfaces;

/// <summary>
/// Provides operations to enable uniform checks of permission state
/// </summary>
public interface IPermissionProvider
{
    /// <summary>
    /// Both checks take the same enum, so permission names stay uniform.
    /// </summary>
    bool IsGranted(BusinessPermissionEnum permission);
    bool IsNotDetermined(BusinessPermissionEnum permission);
}
