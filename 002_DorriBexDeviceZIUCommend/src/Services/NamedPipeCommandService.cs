/*
 * Serves maintenance commands over the named pipe. Each [Command]-tagged method takes the text
 * argument sent with the command and returns output lines, starting with the current UTC instant
 * from the injected clock. Each handler resolves the service it acts on from the service provider
 * at call time. Depending on the command, it dumps that service's state, triggers an action such
 * as a cron run, reconnect, status publish or forced sync, or edits the database. Handlers rely on
 * the fields set by the DI constructor; the args constructor only passes arguments to the base
 * class and sets none of them.
 */
using System;
using DorriBex.Common.DeviceLib.Attributes;
using DorriBex.Common.DeviceLib.Cron;
using DorriBex.Common.DeviceLib.Interfaces;
using DorriBex.Common.DeviceLib.Services.Base;
using DorriBex.Common.DeviceLib.Topics;
using DorriBex.Device.ZIU.Commend.Commend.DAL;
using DorriBex.Device.ZIU.Commend.Interfaces;
using NodaTime;
using Microsoft.Extensions.Logging;
using System.Collections.Generic;
using Microsoft.Extensions.DependencyInjection;
using System.Threading.Tasks;
using DorriBex.Common.TransportLib.Interfaces;
using DorriBex.Device.ZIU.Commend.Topics;
using DorriBex.Common.TopicLib.Interfaces;
using DorriBex.Device.ZIU.Commend.DAL;

namespace DorriBex.Device.ZIU.Commend.Services
{
	public class NamedPipeCommandService : NamedPipeCommandServiceBase<INamedPipeCommandService, NamedPipeCommandService, NamedPipeService>, INamedPipeCommandService
	{
		readonly ILogger _logger;
		/// <summary>
		/// Supplies the timestamp that heads every reply.
		/// </summary>
		readonly IClock _clock;
		readonly IServiceProvider _serviceProvider;

		public NamedPipeCommandService(ILogger logger, IClock clock, IServiceProvider serviceProvider)
		{
			_logger = logger;
			_clock = clock;
			_serviceProvider = serviceProvider;
		}

		public NamedPipeCommandService(string[] args) : base(args)
		{
		}

		/// <summary>
		/// Ignores data; returns the timestamp line followed by the IoT provider's own dump lines.
		/// </summary>
		[Command("dump.IotProvider")]
		public List<string> Dump_IotProvider(string data)
		{
			var result = new List<string> { $"Current UTC = {_clock.GetCurrentInstant()}" };
			result.AddRange(_serviceProvider.GetRequiredService<IIotProvider>().Dump());

			return result;
		}

		/// <summary>
		/// Same shape as dump.IotProvider, appending the database repository's dump lines.
		/// </summary>
		[Command("dump.Database")]
		public List<string> Dump_Database(string data)
		{
			var result = new List<string> { $"Current UTC = {_clock.GetCurrentInstant()}" };
			result.AddRange(_serviceProvider.GetRequiredService<IDBRepository>().Dump());

			return result;
		}

		/// <summary>
		/// Same shape as dump.IotProvider, appending the API service's dump lines.
		/// </summary>
		[Command("dump.ApiService")]
		public List<string> Dump_ApiService(string data)
		{
			var result = new List<string> { $"Current UTC = {_clock.GetCurrentInstant()}" };
			result.AddRange(_serviceProvider.GetRequiredService<IAPIService>().Dump());

			return result;
		}

		/// <summary>
		/// Same shape as dump.IotProvider, appending the cron service's dump lines.
		/// </summary>
		[Command("dump.CronService")]
		public List<string> Dump_Cron(string data)
		{
			var result = new List<string> { $"Current UTC = {_clock.GetCurrentInstant()}" };
			result.AddRange(_serviceProvider.GetRequiredService<ICronService>().Dump());

			return result;
		}

		/// <summary>
		/// With no argument, lists the registered cron keys so the caller can choose one; otherwise
		/// asks the cron service to schedule that key now and reports Success or Fail from its
		/// boolean result.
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
		/// Resets one stored sync level, named by data, to "0" and echoes the old value first;
		/// empty data or an unknown name returns early without writing to the database.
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

			// The repository comes from a new scope that is disposed once the save completes.
			using (var scope = _serviceProvider.CreateScope())
			{
				var dbRepository = scope.ServiceProvider.GetRequiredService<IDBRepository>();
				var syncLevel = dbRepository.SyncLevel_GetFor(data);
				if (syncLevel == null)
				{
					result.Add("** Not Found");
					return result;
				}

				result.Add($"Old Value = {syncLevel.LevelLong}");
				// Level is set as text, while the old value is reported through LevelLong.
				syncLevel.Level = "0";

				dbRepository.Save(syncLevel);

				result.Add("Value Reset");
			}

			return result;
		}

		/// <summary>
		/// Runs monitoring immediately; Success is added once the call returns, whatever the
		/// monitoring found.
		/// </summary>
		[Command("monitor.Now")]
		public List<string> MonitorNow(string data)
		{
			var result = new List<string> { $"Current UTC = {_clock.GetCurrentInstant()}" };
			_serviceProvider.GetRequiredService<IMonitoringService>().MonitorNow();
			result.Add("Success");

			return result;
		}

		/// <summary>
		/// Signals the IoT provider through HasNewData; Success is added once the call returns.
		/// </summary>
		[Command("sync.Force")]
		public List<string> ForceSync(string data)
		{
			var result = new List<string> { $"Current UTC = {_clock.GetCurrentInstant()}" };
			_serviceProvider.GetRequiredService<IIotProvider>().HasNewData();
			result.Add("Success");

			return result;
		}

		/// <summary>
		/// Tests the Commend database connection synchronously by blocking on the returned task.
		/// The reply is Success, Fail, Fail with an empty connection string, or Fail with the
		/// exception message. Exceptions thrown inside the try, including from the test itself, are
		/// reported in the reply.
		/// </summary>
		[Command("commend.DBTest")]
		public List<string> ConnectionStringTest(string data)
		{
			var result = new List<string>();
			result.Add($"Current UTC = {_clock.GetCurrentInstant()}");

			using (var scope = _serviceProvider.CreateScope())
			{
				var unitOfWork = scope.ServiceProvider.GetRequiredService<IUnitOfWork>();

				try
				{
					var settings = _serviceProvider.GetRequiredService<ISettingsRepository>();
					if (!string.IsNullOrEmpty(settings.CommendConnectionString))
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
				catch (Exception e)
				{
					result.Add("Fail - Exception $" + e.Message);
				}
			}

			return result;
		}

		/// <summary>
		/// Asks the IoT provider to reconnect; Success is added once the call returns.
		/// </summary>
		[Command("IotProvider.Reconnect")]
		public List<string> IotReconnect(string data)
		{
			var result = new List<string> { $"Current UTC = {_clock.GetCurrentInstant()}" };
			_serviceProvider.GetRequiredService<IIotProvider>().Reconnect();
			result.Add("Success");

			return result;
		}

		/// <summary>
		/// Publishes a StatusRequestTopic; Success is added once it is published.
		/// </summary>
		[Command("Status.Send")]
		public List<string> StatusSend(string data)
		{
			var result = new List<string> { $"Current UTC = {_clock.GetCurrentInstant()}" };
			_serviceProvider.GetRequiredService<ITopicPublisher>().Publish<StatusRequestTopic>(new StatusRequestTopic());
			result.Add("Success");

			return result;
		}

		/// <summary>
		/// Only IntercomStatistics is recognised, compared case-insensitively, so
		/// "intercomstatistics" also matches. Empty data returns the accepted names, each marked
		/// with an asterisk. A match publishes ProcessNowTopic for that name.
		/// </summary>
		[Command("Process")]
		public List<string> Process(string data)
		{
			var result = new List<string>();

			result.Add($"Current UTC = {_clock.GetCurrentInstant()}");

			if (string.IsNullOrEmpty(data))
			{
				result.Add("*IntercomStatistics");
				return result;
			}

			result.Add("SyncLevel " + data);

			if (string.Compare(data, "IntercomStatistics", StringComparison.OrdinalIgnoreCase) == 0)
			{
				_serviceProvider.GetRequiredService<ITopicPublisher>().Publish<ProcessNowTopic>(new ProcessNowTopic("IntercomStatistics"));
			}
			else
			{
				result.Add("** Not Found");
			}

			return result;
		}

		/// <summary>
		/// Same argument handling as Process, but a match forces the intercom statistic hash sync
		/// to run now.
		/// </summary>
		[Command("hash.Invalidate")]
		public List<string> HashInvalidate(string data)
		{
			var result = new List<string>();

			result.Add($"Current UTC = {_clock.GetCurrentInstant()}");

			if (string.IsNullOrEmpty(data))
			{
				result.Add("*IntercomStatistics");
				return result;
			}

			result.Add("SyncLevel " + data);

			if (string.Compare(data, "IntercomStatistics", StringComparison.OrdinalIgnoreCase) == 0)
			{
				_serviceProvider.GetRequiredService<ICommendIntercomStatisticHashSyncService>().SyncNow_Force();
			}
			else
			{
				result.Add("** Not Found");
			}

			return result;
		}

		/// <summary>
		/// Explicit interface implementation, so callers holding INamedPipeCommandService reach the
		/// base Initialise.
		/// </summary>
		Task INamedPipeCommandService.Initialise()
		{
			return base.Initialise();
		}
	}
}
