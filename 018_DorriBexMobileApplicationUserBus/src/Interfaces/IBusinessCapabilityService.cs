namespace DorriBex.Mobile.Application.User.BusinessLib.Interfaces;

/// <summary>
/// Provides logic to limit certain features if they are restricted due to app expiry etc
/// </summary>
public interface IBusinessCapabilityService
{
    /// <summary>
    /// Features are refused when restrictions such as expiry apply.
    /// </summary>
    bool BluetoothScan_CanStart();
    bool Device_CanOpen();
}
