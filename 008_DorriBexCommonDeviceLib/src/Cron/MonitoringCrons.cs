namespace DorriBex.Common.DeviceLib.Cron
{
    /// <summary>
    /// Published when the system monitoring job is due.
    /// </summary>
    public class SystemMonitoringCron : CronTopicBase
    {
    }

    /// <summary>
    /// Published when the temperature monitoring job is due.
    /// </summary>
    public class TemperatureMonitoringCron : CronTopicBase
    {
    }
}
