/*
 * Handles text commands received over the named pipe. Each method is tagged with a Command name,
 * takes one string argument and returns reply lines. Every reply begins with a "Current UTC" line
 * from the injected clock. Services are resolved from the service provider on each call rather
 * than held as fields. The commands dump service state, trigger cron jobs, reset sync levels, test
 * the database, publish status and process topics, and force hash resyncs.
 */
using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using Microsoft.Extensions.DependencyInjection;
using Microsoft.Extensions.Logging;
using NodaTime;
using DorriBex.Common.DeviceLib.Attributes;
using DorriBex.Common.DeviceLib.Interfaces;
using DorriBex.Common.DeviceLib.Services.Base;
using DorriBex.Common.DeviceLib.Topics;
using DorriBex.Common.TopicLib.Interfaces;
using DorriBex.Device.ZIU.Entervo.Interfaces;
using DorriBex.Device.ZIU.Entervo.Topics;

namespace DorriBex.Device.ZIU.Entervo.Services
{
    public class NamedPipeCommandService : NamedPipeCommandServiceBase<INamedPipeCommandService, NamedPipeCommandService, NamedPipeService>, INamedPipeCommandService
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

        public NamedPipeCommandService(string[] args)
            : base(args)
        {
        }

        /// <summary>
        /// The dump commands ignore data: each returns the timestamp line followed by the Dump
        /// lines of the resolved service.
        /// </summary>
        [Command("dump.IotProvider")]
        public List<string> Dump_IotProvider(string data)
        {
            var result = new List<string>
            {
                $"Current UTC = {_clock.GetCurrentInstant()}"
            };
            result.AddRange(_serviceProvider.GetRequiredService<IIotProvider>().Dump());
            return result;
        }

        [Command("dump.Database")]
        public List<string> Dump_Database(string data)
        {
            var result = new List<string>
            {
                $"Current UTC = {_clock.GetCurrentInstant()}"
            };
            result.AddRange(_serviceProvider.GetRequiredService<IDBRepository>().Dump());
            return result;
        }

        [Command("dump.ApiService")]
        public List<string> Dump_ApiService(string data)
        {
            var result = new List<string>
            {
                $"Current UTC = {_clock.GetCurrentInstant()}"
            };
            result.AddRange(_serviceProvider.GetRequiredService<IAPIService>().Dump());
            return result;
        }

        [Command("dump.CronService")]
        public List<string> Dump_Cron(string data)
        {
            var result = new List<string>
            {
                $"Current UTC = {_clock.GetCurrentInstant()}"
            };
            result.AddRange(_serviceProvider.GetRequiredService<ICronService>().Dump());
            return result;
        }

        /// <summary>
        /// Empty or null data lists the registered cron keys instead of scheduling anything. For
        /// example, "MaintenanceCron" returns the timestamp, "CronKey = MaintenanceCron", then
        /// "Success" or "Fail" depending on the bool that ScheduleNow returns.
        /// </summary>
        [Command("cron.Trigger")]
        public List<string> CronTrigger(string data)
        {
            var result = new List<string>();
            result.Add($"Current UTC = {_clock.GetCurrentInstant()}");
            if (string.IsNullOrEmpty(data))
            {
                result.AddRange(_serviceProvider.GetRequiredService<ICronService>().CronList());
                return result;
            }


            result.Add("CronKey = " + data);
            if (_serviceProvider.GetRequiredService<ICronService>().ScheduleNow(data))
            {
                result.Add("Success");
            }
            else
            {
                result.Add("Fail");
            }
            return result;
        }

        /// <summary>
        /// data names the sync level to reset. The level is looked up in a scoped repository, its
        /// Level is set to "0" and it is saved. An empty name or an unknown level ends the reply
        /// early with an explanatory line.
        /// </summary>
        [Command("syncLevel.Reset")]
        public List<string> SyncLevelReset(string data)
        {
            var result = new List<string>();
            result.Add($"Current UTC = {_clock.GetCurrentInstant()}");
            if (string.IsNullOrEmpty(data))
            {
                result.Add("Empty SyncLevel");
                return result;
            }

            result.Add("SyncLevel " + data);
            using var scope = _serviceProvider.CreateScope();
            var repository = scope.ServiceProvider.GetRequiredService<IDBRepository>();
            var syncLevel = repository.SyncLevel_GetFor(data);
            if (syncLevel is null)
            {
                result.Add("** Not Found");
                return result;
            }

            // The old value is read from LevelLong before Level is overwritten, so the reply shows
            // what the reset replaced.
            result.Add($"Old Value = {syncLevel.LevelLong}");
            syncLevel.Level = "0";
            repository.Save(syncLevel);
            result.Add("Value Reset");

            return result;
        }

        [Command("monitor.Now")]
        public List<string> MonitorNow(string data)
        {
            var result = new List<string>
            {
                $"Current UTC = {_clock.GetCurrentInstant()}"
            };
            // "Success" is added once MonitorNow returns; an exception from it is not caught here.
            _serviceProvider.GetRequiredService<IMonitoringService>().MonitorNow();
            result.Add("Success");
            return result;
        }

        [Command("sync.Force")]
        public List<string> ForceSync(string data)
        {
            var result = new List<string>
            {
                $"Current UTC = {_clock.GetCurrentInstant()}"
            };
            // The reply says "Success" whatever HasNewData returns.
            _serviceProvider.GetRequiredService<IIotProvider>().HasNewData();
            result.Add("Success");
            return result;
        }

        /// <summary>
        /// Unlike the startup check, this waits for the async ConnectionTest with
        /// GetAwaiter().GetResult() so the reply can report its result. There are three outcomes:
        /// an empty connection string, a true or false test result, and any exception, which
        /// becomes a "Fail - Exception" line carrying its message.
        /// </summary>
        [Command("entervo.DBTest")]
        public List<string> ConnectionStringTest(string data)
        {
            var result = new List<string>();
            result.Add($"Current UTC = {_clock.GetCurrentInstant()}");
            using var scope = _serviceProvider.CreateScope();
            var unitOfWork = scope.ServiceProvider.GetRequiredService<DorriBex.Device.EntervoLib.DAL.IUnitOfWork>();
            try
            {
                if (!string.IsNullOrEmpty(_serviceProvider.GetRequiredService<ISettingsRepository>().EntervoConnectionString))
                {
                    if (unitOfWork.ConnectionTest().GetAwaiter().GetResult())
                    {
                        result.Add("Success");
                    }
                    else
                    {
                        result.Add("Fail");
                    }
                }
                else
                {
                    result.Add("Fail - Connection String Empty");
                }
            }
            catch (Exception ex)
            {
                result.Add("Fail - Exception $" + ex.Message);
            }

            return result;
        }

        [Command("IotProvider.Reconnect")]
        public List<string> IotReconnect(string data)
        {
            var result = new List<string>
            {
                $"Current UTC = {_clock.GetCurrentInstant()}"
            };
            _serviceProvider.GetRequiredService<IIotProvider>().Reconnect();
            result.Add("Success");
            return result;
        }

        [Command("Status.Send")]
        public List<string> StatusSend(string data)
        {
            var result = new List<string>
            {
                $"Current UTC = {_clock.GetCurrentInstant()}"
            };
            _serviceProvider.GetRequiredService<ITopicPublisher>().Publish(new StatusRequestTopic());
            result.Add("Success");
            return result;
        }

        /// <summary>
        /// Empty data lists the accepted names, each prefixed with "*". Matching ignores case, and
        /// the topic always carries the canonical spelling: "payments" publishes
        /// ProcessNowTopic("Payments"). Any other text adds "** Not Found" after the echo line.
        /// </summary>
        [Command("Process")]
        public List<string> Process(string data)
        {
            var result = new List<string>();
            result.Add($"Current UTC = {_clock.GetCurrentInstant()}");
            if (string.IsNullOrEmpty(data))
            {
                result.Add("*Events");
                result.Add("*Movements");
                result.Add("*Payments");
                result.Add("*SiteInfo");
                return result;
            }

            result.Add("SyncLevel " + data);

            if (string.Compare(data, "Events", StringComparison.OrdinalIgnoreCase) == 0)
            {
                _serviceProvider.GetRequiredService<ITopicPublisher>().Publish(new ProcessNowTopic("Events"));
            }
            else if (string.Compare(data, "Movements", StringComparison.OrdinalIgnoreCase) == 0)
            {
                _serviceProvider.GetRequiredService<ITopicPublisher>().Publish(new ProcessNowTopic("Movements"));
            }
            else if (string.Compare(data, "Payments", StringComparison.OrdinalIgnoreCase) == 0)
            {
                _serviceProvider.GetRequiredService<ITopicPublisher>().Publish(new ProcessNowTopic("Payments"));
            }
            else if (string.Compare(data, "SiteInfo", StringComparison.OrdinalIgnoreCase) == 0)
            {
                _serviceProvider.GetRequiredService<ITopicPublisher>().Publish(new ProcessNowTopic("SiteInfo"));
            }
            else
            {
                result.Add("** Not Found");
            }

            return result;
        }

        /// <summary>
        /// Follows the same pattern as Process but accepts only Events, Movements and Payments.
        /// Each name calls SyncNow_Force on its own hash sync service; SiteInfo is reported as not
        /// found.
        /// </summary>
        [Command("hash.Invalidate")]
        public List<string> HashInvalidate(string data)
        {
            var result = new List<string>();
            result.Add($"Current UTC = {_clock.GetCurrentInstant()}");
            if (string.IsNullOrEmpty(data))
            {
                result.Add("*Events");
                result.Add("*Movements");
                result.Add("*Payments");
                return result;
            }

            result.Add("SyncLevel " + data);

            if (string.Compare(data, "Events", StringComparison.OrdinalIgnoreCase) == 0)
            {
                _serviceProvider.GetRequiredService<IEntervoEventHashSyncService>().SyncNow_Force();
            }
            else if (string.Compare(data, "Movements", StringComparison.OrdinalIgnoreCase) == 0)
            {
                _serviceProvider.GetRequiredService<IEntervoMovementHashSyncService>().SyncNow_Force();
            }
            else if (string.Compare(data, "Payments", StringComparison.OrdinalIgnoreCase) == 0)
            {
                _serviceProvider.GetRequiredService<IEntervoPaymentHashSyncService>().SyncNow_Force();
            }
            else
            {
                result.Add("** Not Found");
            }

            return result;
        }

        /// <summary>
        /// The explicit interface implementation only forwards to the base class Initialise task.
        /// </summary>
        Task INamedPipeCommandService.Initialise()
        {
            return base.Initialise();
        }
    }
}
