/*
 * Answers diagnostic and control commands that arrive over the device's named pipe, with each
 * public handler tagged by a Command attribute that carries its command text. Every handler starts
 * its reply with the current UTC instant from the injected clock. It then resolves the service it
 * needs from the service provider at call time, not at construction, and returns the reply as a
 * list of text lines. Handlers dump a provider's state, tell a service to act now, or publish a
 * topic for subscribers such as OutputService to handle.
 */
using Microsoft.Extensions.DependencyInjection;
using Microsoft.Extensions.Logging;
using NodaTime;
using DorriBex.CommonLib.DependencyInjection;
using DorriBex.Common.DeviceLib.Attributes;
using DorriBex.Common.DeviceLib.Interfaces;
using DorriBex.Common.DeviceLib.Services.Base;
using DorriBex.Common.DeviceLib.Topics;
using DorriBex.Common.TopicLib.Interfaces;
using DorriBex.Device.Zdu.Interfaces;
using DorriBex.Device.Zdu.Topics;

namespace DorriBex.Device.Zdu.Services;

[RegisterSingleton]
public class NamedPipeCommandService : NamedPipeCommandServiceBase<INamedPipeCommandService, NamedPipeCommandService, NamedPipeService>, INamedPipeCommandService, IAutoInitialise
{
    private readonly ILogger _logger;
    private readonly IClock _clock;
    private readonly IServiceProvider _serviceProvider;

    public NamedPipeCommandService(ILogger logger, IClock clock, IServiceProvider serviceProvider)
    {
        _logger = logger;
        _clock = clock;
        _serviceProvider = serviceProvider;
    }

    /// <summary>
    /// Forwards the command-line arguments to the base class.
    /// </summary>
    public NamedPipeCommandService(string[] args) : base(args) { }

    private void Initialise()
    {
    }

    [Command("IotProvider.DetailLogs")]
    public List<string> IotProvider_DetailLogs(string data)
    {
        var msgs = new List<string>
        {
            $"Current UTC = {_clock.GetCurrentInstant()}"
        };

        // Nothing is returned from DetailedLogging, so the reply holds only the timestamp line.
        _serviceProvider.GetRequiredService<IIotProvider>().DetailedLogging();

        return msgs;
    }

    [Command("IotProvider.dump")]
    public List<string> Dump_IotProvider(string data)
    {
        var msgs = new List<string>
        {
            $"Current UTC = {_clock.GetCurrentInstant()}"
        };

        msgs.AddRange(_serviceProvider.GetRequiredService<IIotProvider>().Dump());

        return msgs;
    }

    [Command("dump.Database")]
    public List<string> Dump_Database(string data)
    {
        var msgs = new List<string>
        {
            $"Current UTC = {_clock.GetCurrentInstant()}"
        };

        msgs.AddRange(_serviceProvider.GetRequiredService<IDBRepository>().Dump());

        return msgs;
    }

    [Command("dump.ApiService")]
    public List<string> Dump_ApiService(string data)
    {
        var msgs = new List<string>
        {
            $"Current UTC = {_clock.GetCurrentInstant()}"
        };

        msgs.AddRange(_serviceProvider.GetRequiredService<IApiServiceBase>().Dump());

        return msgs;
    }

    [Command("dump.CronService")]
    public List<string> Dump_Cron(string data)
    {
        var msgs = new List<string>
        {
            $"Current UTC = {_clock.GetCurrentInstant()}"
        };

        msgs.AddRange(_serviceProvider.GetRequiredService<ICronProvider>().Dump());

        return msgs;
    }

    [Command("cron.Trigger")]
    public List<string> CronTrigger(string data)
    {
        var msgs = new List<string>
        {
            $"Current UTC = {_clock.GetCurrentInstant()}"
        };

        // list
        if (string.IsNullOrEmpty(data))
        {
            // Null or empty data returns the cron list and schedules nothing.
            msgs.AddRange(_serviceProvider.GetRequiredService<ICronProvider>().CronList());
            return msgs;
        }

        msgs.Add($"CronKey = {data}");
        // Non-empty data is taken as a cron key, and ScheduleNow's boolean becomes the last line,
        // giving three lines: the timestamp, "CronKey = key", then Success or Fail.
        if (_serviceProvider.GetRequiredService<ICronProvider>().ScheduleNow(data))
            msgs.Add("Success");
        else
            msgs.Add("Fail");

        return msgs;
    }

    [Command("syncLevel.Reset")]
    public List<string> SyncLevelReset(string data)
    {
        var msgs = new List<string>
        {
            $"Current UTC = {_clock.GetCurrentInstant()}"
        };

        if (string.IsNullOrEmpty(data))
        {
            // With no key there is nothing to reset, so the reply ends after this line.
            msgs.Add("Empty SyncLevel");
            return msgs;
        }

        msgs.Add($"SyncLevel {data}");

        // The repository comes from a fresh scope, which the using declaration disposes when the
        // method returns, after both the read and the update.
        using var scope = _serviceProvider.CreateScope();
        var dbSyncRepository = scope.ServiceProvider.GetRequiredService<IDBSyncRepository>();
        var oldValue = dbSyncRepository.SyncLevel_GetLongFor(data);
        msgs.Add($"Old Value = {oldValue}");
        // Stores the text "0" under the key; SettingsProcessService keeps its level under
        // "Setting", so resetting that key makes its next Process apply every item above level 0
        // (e.g. stored 12 reset to 0 lets items at levels 3 and 12 be applied again).
        dbSyncRepository.SyncLevel_Update(data, "0");
        msgs.Add($"Value Reset");

        return msgs;
    }

    [Command("monitor.Now")]
    public List<string> MonitorNow(string data)
    {
        var msgs = new List<string>
        {
            $"Current UTC = {_clock.GetCurrentInstant()}"
        };

        _serviceProvider.GetRequiredService<IMonitoringService>().MonitorNow();
        // Success is added whenever MonitorNow returns without throwing; no result is checked.
        msgs.Add("Success");

        return msgs;
    }

    [Command("sync.Force")]
    public List<string> ForceSync(string data)
    {
        var msgs = new List<string>
        {
            $"Current UTC = {_clock.GetCurrentInstant()}"
        };

        // The result of HasNewData is not read; the reply reports Success once the call returns.
        _serviceProvider.GetRequiredService<IIotProvider>().HasNewData();

        msgs.Add("Success");

        return msgs;
    }

    [Command("IotProvider.Reconnect")]
    public List<string> IotReconnect(string data)
    {
        var msgs = new List<string>
        {
            $"Current UTC = {_clock.GetCurrentInstant()}"
        };

        _serviceProvider.GetRequiredService<IIotProvider>().Reconnect();
        msgs.Add("Success");

        return msgs;
    }

    [Command("Status.Send")]
    public List<string> StatusSend(string data)
    {
        var msgs = new List<string>
        {
            $"Current UTC = {_clock.GetCurrentInstant()}"
        };

        // Publishes a new StatusRequestTopic; the reply reports Success without checking any
        // subscriber's result.
        _serviceProvider.GetRequiredService<ITopicPublisher>().Publish(new StatusRequestTopic());
        msgs.Add("Success");

        return msgs;
    }

    [Command("Door.Open")]
    public List<string> Door_Open(string data)
    {
        var msgs = new List<string>
        {
            $"Current UTC = {_clock.GetCurrentInstant()}"
        };

        // The null movement event marks a manual open: OutputService subscribes to OpenTopic,
        // triggers each configured output and, for a null event, records a ManualOpen event.
        _serviceProvider.GetRequiredService<ITopicPublisher>().Publish(new OpenTopic(null));
        msgs.Add("Opened");

        return msgs;
    }

    [Command("DorriBexId")]
    public List<string> DorriBexId(string data)
    {
        var msgs = new List<string>
        {
            $"Current UTC = {_clock.GetCurrentInstant()}"
        };

        // long.Parse throws FormatException for empty or non-numeric data and
        // ArgumentNullException for null, so such input ends the command with an exception instead
        // of a reply.
        _serviceProvider.GetRequiredService<IBusinessService>().DorriBexId_Received(long.Parse(data), 0, "", "");
        msgs.Add("Movement Added");

        return msgs;
    }
}
