/*
 * Samples device temperatures and disk and memory usage by running shell commands, saves each
 * reading in the monitoring repository and announces the change on a topic. A derived service
 * calls Initialise or InitialiseBase to connect topics to handlers. A config change re-registers
 * the two cron entries, whose SystemMonitoringCron and TemperatureMonitoringCron payloads are the
 * same topic types subscribed to start a sampling pass. AppRunningTopic and the explicit "now"
 * topics run a pass at once. Each pass parses its command output, falls back to 0 for any reading
 * it could not get, and saves under a lock shared by both passes of the instance.
 */
using Microsoft.Extensions.DependencyInjection;
using Microsoft.Extensions.Logging;
using NodaTime;
using DorriBex.Common.DeviceLib.Attributes;
using DorriBex.Common.DeviceLib.Cron;
using DorriBex.Common.DeviceLib.Interfaces;
using DorriBex.Common.DeviceLib.Topics;
using DorriBex.Common.TopicLib.Interfaces;

namespace DorriBex.Common.DeviceLib.Services.Base;

/// <summary>
/// Service to monitor various System levels
/// </summary>
[ServiceLifeTimeMustBe(ServiceLifetime.Scoped)]
public abstract class MonitoringServiceBase
{
    protected readonly ILogger _logger;
    private readonly IServiceProvider _serviceProvider;
    protected readonly ICronService _cronService;
    private readonly IMonitoringConfigBase _config;
    private readonly IOSCommandServiceBase _commandService;
    private readonly IScopedTopicSubscriber _topicSubscriber;
    private readonly ITopicPublisher _topicPublisher;
    private const string _systemMonitorCronKey = "SystemMonitorCron";
    private const string _temperatureMonitorCronKey = "TemperatureMonitorCron";
    /// <summary>
    /// Per-instance lock that serialises the repository read-modify-save of the temperature and
    /// system passes of this instance, which can be triggered from different topics.
    /// </summary>
    private readonly object _dbLock = new();

    protected MonitoringServiceBase(IServiceProvider serviceProvider, ILogger logger)
    {
        _logger = logger;
        _serviceProvider = serviceProvider;
        // All collaborators are resolved eagerly with GetRequiredService, so construction throws
        // if any of them is unregistered.
        _config = _serviceProvider.GetRequiredService<IMonitoringConfigBase>();
        _commandService = _serviceProvider.GetRequiredService<IOSCommandServiceBase>();
        _topicSubscriber = _serviceProvider.GetRequiredService<IScopedTopicSubscriber>();
        _topicPublisher = _serviceProvider.GetRequiredService<ITopicPublisher>();
        _cronService = _serviceProvider.GetRequiredService<ICronService>();
    }

    protected void Initialise<I>()
    {
        // LoadConfig runs on each ConfigChangedTopic and is where the cron entries carrying the
        // two cron topic types are registered.
        _topicSubscriber.Subscribe<I, ConfigChangedTopic>(LoadConfig);
        _topicSubscriber.Subscribe<I, AppRunningTopic>(MonitorNow);

        _topicSubscriber.Subscribe<I, SystemMonitoringNowTopic>(SystemMonitorNow);
        _topicSubscriber.Subscribe<I, TemperatureMonitoringNowTopic>(TemperatureMonitorNow);

        // The cron topic types reuse the "now" handlers, so a scheduled pass and an on-demand pass
        // do the same work.
        _topicSubscriber.Subscribe<I, SystemMonitoringCron>(SystemMonitorNow);
        _topicSubscriber.Subscribe<I, TemperatureMonitoringCron>(TemperatureMonitorNow);
    }

    /// <summary>
    /// The same subscriptions for a service with a static Initialise, handled on the TImpl resolved for I.
    /// </summary>
    protected static void InitialiseBase<TImpl, I>(IScopedTopicSubscriber topicSubscriber) where TImpl : MonitoringServiceBase
    {
        // Subscribe returns the subscriber, so the six registrations chain; each names its handler
        // on TImpl through a selector instead of binding to one instance.
        topicSubscriber.Subscribe<TImpl, I, ConfigChangedTopic>(x => x.LoadConfig)
            .Subscribe<TImpl, I, AppRunningTopic>(x => x.MonitorNow)
            .Subscribe<TImpl, I, SystemMonitoringNowTopic>(x => x.SystemMonitorNow)
            .Subscribe<TImpl, I, TemperatureMonitoringNowTopic>(x => x.TemperatureMonitorNow)
            .Subscribe<TImpl, I, SystemMonitoringCron>(x => x.SystemMonitorNow)
            .Subscribe<TImpl, I, TemperatureMonitoringCron>(x => x.TemperatureMonitorNow);
    }

    /// <summary>
    /// Runs the temperature pass and then the system pass synchronously; both always return true,
    /// so this does too.
    /// </summary>
    public virtual bool MonitorNow()
    {
        TemperatureMonitorNow();
        SystemMonitorNow();

        return true;
    }

    protected virtual bool LoadConfig()
    {
        // Schedules come from config; the same keys are used on every config change, each time
        // with a fresh topic instance.
        _cronService.Register(_systemMonitorCronKey, _config.MonitoringSystemCron, new SystemMonitoringCron());
        _cronService.Register(_temperatureMonitorCronKey, _config.MonitoringTemperatureCron, new TemperatureMonitoringCron());

        return true;
    }

    private bool TemperatureMonitorNow()
    {
        decimal? gpuTemp = null;

        // Example: output "temp=48.3'C" is cut at the last apostrophe to "temp=48.3", then the
        // text after the last '=' gives 48.3. Output with no apostrophe makes Remove throw inside
        // the try, which is logged and leaves gpuTemp null.
        if (_commandService.RunBashCommand("sudo vcgencmd measure_temp", out string gpuTempString))
        {
            try
            {
                gpuTempString = gpuTempString.Remove(gpuTempString.LastIndexOf("'", StringComparison.Ordinal));
                gpuTemp = Convert.ToDecimal(gpuTempString.Substring(gpuTempString.LastIndexOf('=') + 1));
            }
            catch (Exception e)
            {
                _logger.LogError(e, "{GpuTemp}, GpuTemperature not in expected format", gpuTempString);
            }
        }

        decimal? cpuTemp = null;
        if (_commandService.RunBashCommand("cat /sys/class/thermal/thermal_zone0/temp", out string cpuTempString))
        {
            try
            {
                // The thermal zone file holds millidegrees, so "48312" becomes 48.312.
                cpuTemp = Convert.ToDecimal(cpuTempString) / 1000;
            }
            catch (Exception e)
            {
                _logger.LogError(e, "{CpuTemp}, CpuTemperature not in expected format", cpuTempString);
            }
        }

        Instant instant = SystemClock.Instance.GetCurrentInstant();

        try
        {
            // A new scope per pass gives a fresh scoped repository, disposed before the change
            // topic is published.
            using (var scope = _serviceProvider.CreateScope())
            {
                lock (_dbLock)
                {
                    IDBMonitoringRepository db = scope.ServiceProvider.GetRequiredService<IDBMonitoringRepository>();
                    var data = db.MonitoringTemp_GetOrNew();

                    data.Instant = instant;
                    // A reading that failed is saved as 0 rather than keeping the previous stored
                    // value.
                    data.GpuTemperature = gpuTemp ?? 0;
                    data.CpuTemperature = cpuTemp ?? 0;

                    db.Save(data);
                }
            }
            // Published only after a successful save; a repository exception skips it and is
            // logged instead.
            _topicPublisher.Publish(new TemperatureMonitoringChangedTopic());
        }
        catch (Exception e)
        {
            _logger.LogError(e, "Error obtaining temperature details");
        }

        return true;
    }

    private bool SystemMonitorNow()
    {
        long? disk = null;

        if (_commandService.RunBashCommand("sudo df --output=source,pcent", out string diskString))
        {
            try
            {
                // Only the first filesystem row after the header is read. Example: row "/dev/root
                // 37%" splits into two fields, the second loses its '%' and parses to 37. Rows
                // with fewer fields or a non-numeric percentage leave disk null.
                var arr = diskString.Split('\n');
                if (arr.Count() > 1)
                {
                    var arr2 = arr[1].Trim();
                    var arr3 = arr2.Split(new char[] { ' ' }, StringSplitOptions.RemoveEmptyEntries);
                    if (arr3.Count() > 1)
                    {
                        var f = arr3[1].Replace("%", "");
                        if (long.TryParse(f, out long num))
                            disk = num;
                    }
                }
            }
            catch (Exception e)
            {
                _logger.LogError(e, "{DiskString}, disk not in expected format", diskString);
            }
        }

        long? memory = null;
        if (_commandService.RunBashCommand("sudo free -k -t", out string memoryString))
        {
            try
            {
                var arr = memoryString.Split('\n');
                // Example: "Mem: 3884000 1200000 ..." gives total 3884000 and used 1200000;
                // 1200000 / 3884000 * 100 is about 30.9, rounded up to 31 percent. At least four
                // fields are needed for a value.
                var arr2 = arr.FirstOrDefault(x => x.Trim().StartsWith("Mem:"));
                if (arr2 != null)
                {
                    var arr3 = arr2.Trim().Split(new char[] { ' ' }, StringSplitOptions.RemoveEmptyEntries);
                    if (arr3.Count() > 3)
                    {
                        var f1 = arr3[1];
                        var f2 = arr3[2];

                        long.TryParse(f1, out long num1);
                        long.TryParse(f2, out long num2);
                        // TryParse leaves 0 on failure, so this check rejects unparsable fields as
                        // well as a zero total that would make the division throw.
                        if ((num1 != 0) && (num2 != 0))
                            memory = (long)Math.Ceiling((decimal)num2 / (decimal)num1 * 100);
                    }
                }
            }
            catch (Exception e)
            {
                _logger.LogError(e, "{MemoryString}, memory not in expected format", memoryString);
            }
        }

        Instant instant = SystemClock.Instance.GetCurrentInstant();

        try
        {
            using (var scope = _serviceProvider.CreateScope())
            {
                lock (_dbLock)
                {
                    IDBMonitoringRepository db = scope.ServiceProvider.GetRequiredService<IDBMonitoringRepository>();
                    var data = db.MonitoringSystem_GetOrNew();

                    data.Instant = instant;
                    data.Disk = disk ?? 0;
                    data.Mem = memory ?? 0;

                    db.Save(data);
                }
            }
            // As with temperature, published only after the save succeeds.
            _topicPublisher.Publish(new SystemMonitoringChangedTopic());
        }
        catch (Exception e)
        {
            _logger.LogError(e, "Error obtaining temperature details");
        }

        return true;
    }
}
