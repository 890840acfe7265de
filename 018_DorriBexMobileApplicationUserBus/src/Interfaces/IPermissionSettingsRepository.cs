namespace DorriBex.Mobile.Application.User.BusinessLib.Interfaces;

/// <summary>
/// Provides operations to load and save permission settings
/// </summary>
public interface IPermissionSettingsRepository
{
    /// <summary>
    /// Have we asked for this permission previously?
    /// </summary>
    bool PermissionRequestedBefore_Get(string permission);

    /// <summary>
    /// Records that a permission was asked for, keyed by its name text.
    /// </summary>
    void PermissionRequestedBefore_Set(string permission, bool value);
}
