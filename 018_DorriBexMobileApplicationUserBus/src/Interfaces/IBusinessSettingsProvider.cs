/*
 * Tunable settings. Every *_MS value is a duration in milliseconds, so 1500 means 1.5 seconds. The
 * Gate and Door groups are configured separately.
 */
namespace DorriBex.Mobile.Application.User.BusinessLib.Interfaces;

public interface IBusinessSettingsProvider
{
    int PeriodicSessionsSyncDelay_MS { get; }
    int PeriodicSyncAllDelay_MS { get; }
    int RetryOpenGateDelayAfterO_MS { get; }
    int RetryOpenGateDelayAfterN_MS { get; }
    /// <summary>
    /// A long, the same width as IBusinessUserConfig.DorriBexId.
    /// </summary>
    long User_DorriBexId { get; }
    int GateNotRespondingAlertDelay_MS { get; }
    int DorriBexStatusMonitoringPeriod_MS { get; }
    List<string> DriverDeviceTokens { get; }
    int DoorOpenRetry_MS { get; }
    int RetryOpenDoorDelayAfterO_MS { get; }
    int DoorNotRespondingAlertDelay_MS { get; }
    string DetectionDataLogDirectory { get; }
    /// <summary>
    /// Per-user flag read alongside the user id.
    /// </summary>
    bool User_AutoDetection { get; }
}
