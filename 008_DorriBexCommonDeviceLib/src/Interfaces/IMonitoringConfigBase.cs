namespace DorriBex.Common.DeviceLib.Interfaces
{
  /// <summary>
  /// Both values are cron schedule strings.
  /// </summary>
  public interface IMonitoringConfigBase // Configuration that is used (via dependency injection for main programmes and monitoring tools)
  {
    string MonitoringTemperatureCron { get; set; }
    string MonitoringSystemCron { get; set; }
  }
}
