/*
 * Keeps cron jobs in the cron repository, each with a key, a schedule string, a serialized topic
 * and its previous and next run times, and publishes each job's topic when it falls due. Register
 * parses the schedule, stores the topic's type name and serialized data, and works out the next
 * run time. Initialise starts a one-second repeating timer. On each tick the due jobs are loaded,
 * each topic is rebuilt and published on a background task inside its own correlated scope, and
 * the job is moved to its next run time. Every public method resolves the repository from a new
 * scope and disposes that scope before returning.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using System.Timers;
using Microsoft.Extensions.DependencyInjection;
using Microsoft.Extensions.Logging;
using NCrontab;
using NodaTime;
using NodaTime.Extensions;
using DorriBex.Common.DeviceLib.Attributes;
using DorriBex.Common.DeviceLib.Cron;
using DorriBex.Common.DeviceLib.Extensions;
using DorriBex.Common.DeviceLib.Interfaces;
using DorriBex.Common.TopicLib.Interfaces;
using DorriBex.Common.TransportLib.Interfaces;
using DorriBex.CommonLib.Extensions;
using Timer = System.Timers.Timer;

namespace DorriBex.Common.DeviceLib.Services
{
    [ServiceLifeTimeMustBe(ServiceLifetime.Singleton)]
	public class CronService : ICronService, IInitialisableService
	{
		/// <summary>
		/// Static, so only the first Initialise call in the process, on whichever instance, creates
		/// a timer and logs the jobs; later calls return at once.
		/// </summary>
		private static bool _initialised = false;

		private readonly Microsoft.Extensions.Logging.ILogger _logger;
		private readonly IClock _clock;
		private readonly IServiceProvider _serviceProvider;
		private readonly ICustomSerialization _customSerialization;
		private readonly ICustomSerializationBinder _customSerializationBinder;

		/// <summary>
		/// Created and started by Initialise and null before that, so no job runs until Initialise
		/// has been called.
		/// </summary>
		private System.Timers.Timer _pollTimer = null;

		/// <summary>
		/// _isTicking is read and written only under this lock, and Tick holds the lock just to
		/// test and set the flag, not while it works, so a slow repository call never blocks the
		/// lock.
		/// </summary>
		private readonly object _tickLock = new object();
		private bool _isTicking = false;

		//*****************************************************************************
		public CronService(
			IClock clock,
			IServiceProvider serviceProvider,
			ICustomSerialization customSerialization, 
			ICustomSerializationBinder customSerializationBinder,
			Microsoft.Extensions.Logging.ILogger logger)
		{
			_clock = clock;
			_serviceProvider = serviceProvider;
			_customSerialization = customSerialization;
			_customSerializationBinder = customSerializationBinder;
			_logger = logger;
		}

		//*****************************************************************************
		public void Initialise()
		{
			if (_initialised == true)
				return;

			_initialised = true;

            // create timer in Initialisation, if created in Constructor then get `A second operation was started on this context instance before a previous operation completed` initialising in IServiceCollection
            var tickMilliseconds = 1000;
            // AutoReset keeps the timer firing every second; Enabled starts it before Elapsed is
            // attached on the next line, but the first event is due a full interval later, by
            // which time the handler is in place.
            _pollTimer = new System.Timers.Timer
            {
                Interval = tickMilliseconds,
                AutoReset = true,
                Enabled = true
            };
            _pollTimer.Elapsed += PollTimerElapsed;

			_logger.LogDebug("CronService Initialised ({TickSeconds} sec)", tickMilliseconds / 1000);
            // Only logs the stored jobs, sorted by key; no NextRunTimeUTC is recomputed here, so
            // stored times are used as they are.
            using (var scope = _serviceProvider.CreateScope())
            {
                var dbCronRepository = scope.ServiceProvider.GetRequiredService<IDBCronRepository>();

                var dbCrons = dbCronRepository.CronJob_Get_All();
                foreach (var dbCron in dbCrons.OrderBy(x => x.Key))
                {
                    _logger.LogInformation("Cron {Key} Initialised {Schedule} {NextRunTime}", dbCron.Key, dbCron.Schedule, dbCron.NextRunTimeUTC);
                }
            }
        }

		//*****************************************************************************
		// Additional Schedules can be found here - https://crontab.guru/examples.html
		public bool Register(string key, string scheduleString, CronTopicBase cronTopic)
		{
			// An empty schedule, such as ScheduleMinuteFromPollTime returns for zero, deletes the
			// job and returns Remove's result.
			if (String.IsNullOrEmpty(scheduleString))
				return Remove(key);

			// The schedule is parsed before storage is touched, so a bad string logs an error and
			// returns false and leaves any stored job for the key unchanged.
			CrontabSchedule schedule;
			try
			{
				schedule = CrontabSchedule_Get(scheduleString);
			}
			catch (Exception ex)
			{
				_logger.LogError(ex, "Unable to parse CronSchedule '{Schedule}' for '{Key}'", scheduleString, key);
				return false;
			}

			// The type name and data are stored so Tick and ScheduleNow can rebuild the topic with
			// BindToType and DeserializeObject; cronTopic must not be null, since GetType on null
			// throws.
			var crontTopicName = _customSerializationBinder.NameOfType(cronTopic.GetType());
			var cronTopicData = _customSerialization.SerializeObject(cronTopic);

            using (var scope = _serviceProvider.CreateScope())
            {
                var dbCronRepository = scope.ServiceProvider.GetRequiredService<IDBCronRepository>();

                var timeNowUTC = _clock.GetCurrentInstant();

                var dbCron = dbCronRepository.CronJob_Get(key);
                if (dbCron == null)
                {
                    // A new job has no previous run, so its first run is the next occurrence after
                    // now.
                    dbCron = new CronJobModel
                    {
                        Key = key,
                        PreviousRunTimeUTC = null,
                        NextRunTimeUTC = NextScheduleTime_Get(schedule, timeNowUTC)
                    };
                }
                else
                {
                    timeNowUTC = dbCron.PreviousRunTimeUTC ?? timeNowUTC;
                    dbCron.NextRunTimeUTC = NextScheduleTime_Get(schedule, timeNowUTC);
                }

                dbCron.Schedule = scheduleString;
                dbCron.CronTopicData = cronTopicData;
                dbCron.CronTopicName = crontTopicName;

                // New and existing models both go through CronJob_Update; no separate insert call
                // is made here.
                dbCronRepository.CronJob_Update(dbCron);

                _logger.LogInformation("Cron {Key} Registered {Schedule} {NextRunTime}", key, scheduleString, dbCron.NextRunTimeUTC);
                return true;
            }
        }

		//*****************************************************************************
		private Instant NextScheduleTime_Get(NCrontab.CrontabSchedule schedule, Instant previousRunTimeUTC)
		{
			var nextScheduleTime = schedule.GetNextOccurrence(previousRunTimeUTC.ToDateTimeUtc());

			return nextScheduleTime.ToInstant();
		}

		//*****************************************************************************
		public bool Remove(string key)
		{
            using (var scope = _serviceProvider.CreateScope())
            {
                var dbCronRepository = scope.ServiceProvider.GetRequiredService<IDBCronRepository>();

                // Returns true whatever the repository does with an unknown key, unless the call
                // throws.
                dbCronRepository.CronJob_Delete(key);
                _logger.LogInformation("Cron {Key} Removed", key);
                return true;
            }
        }

		//*****************************************************************************
		private void PollTimerElapsed(object sender, ElapsedEventArgs e)
		{
			// Runs on a thread-pool thread for every timer event; overlapping events are dropped
			// inside Tick.
			Tick();
		}

        //*****************************************************************************
        // Based on Timer.NET code
        private void Tick()
        {
            lock (_tickLock)
            {
                // The timer fires on pool threads; a tick still running makes the new one
                // return at once rather than wait (before the try, so its flag stays set).
                if (_isTicking == true)
                    return;

                _isTicking = true;
            }

            try
            {
                using (var scope = _serviceProvider.CreateScope())
                {
                    var dbCronRepository = scope.ServiceProvider.GetRequiredService<IDBCronRepository>();

                    // The repository picks the due jobs against the current instant, and each one
                    // is published and rescheduled in turn within this one scope.
                    var dbCrons = dbCronRepository.CronJob_Get_ToRun(_clock.GetCurrentInstant());

                    foreach (var dbCron in dbCrons)
                    {
                        // Rebuilds the topic from the stored type name; when the result isn't a
                        // CronTopicBase only an error is logged, but the job is still rescheduled
                        // below, so a bad entry logs once per occurrence.
                        var cronTopicType = _customSerializationBinder.BindToType(null, dbCron.CronTopicName);
                        if (!(_customSerialization.DeserializeObject(dbCron.CronTopicData, cronTopicType) is CronTopicBase cronTopic))
                        {
                            _logger.LogError("Unable to schedule cron for '{CronTopicName}' {Data}", dbCron.CronTopicName, dbCron.CronTopicData);
                        }
                        else
                        {
                            // The correlated scope belongs to the task and is disposed in its
                            // finally, because publishing may still be running after this loop has
                            // moved on.
                            _serviceProvider.CreateCorrelatedScope(out var correlatedScope);
                            _logger.LogDebug("Cron for {Key} scheduled", dbCron.Key);
                            // Fire and forget: the tick doesn't wait for Publish, and any
                            // exception Publish throws is logged inside the task rather than
                            // ending the loop.
                            _ = Task.Run(() =>
                            {
                                try
                                {
                                    var topicPublisher = correlatedScope.ServiceProvider.GetRequiredService<ITopicPublisher>();
                                    topicPublisher.Publish(cronTopic);
                                }
                                catch (Exception cronException)
                                {
                                    _logger.LogError(cronException, "Error running Cron {Key}", dbCron.Key);
                                }
                                finally
                                {
                                    correlatedScope.Dispose();
                                }
                            });
                        }

                        // The stored schedule is parsed again each time; one that fails here
                        // throws out of Tick, skipping the remaining due jobs of this tick, while
                        // the finally still clears _isTicking.
                        var schedule = CrontabSchedule_Get(dbCron.Schedule);
                        dbCron.PreviousRunTimeUTC = _clock.GetCurrentInstant();
                        dbCron.NextRunTimeUTC = NextScheduleTime_Get(schedule, dbCron.PreviousRunTimeUTC.Value);

                        dbCronRepository.CronJob_Update(dbCron);
                    }
                }
            }
            finally
            {
                // Cleared under the lock in finally, so an exception in the loop can't leave every
                // later tick returning early.
                lock (_tickLock)
                {
                    _isTicking = false;
                }
            }
        }

        //*****************************************************************************
        private CrontabSchedule CrontabSchedule_Get(string schedule)
        {
            // Five-field expressions are tried first, and TryParse returns null when that fails;
            // then a six-field parse with seconds is tried, which throws if it fails too, e.g.
            // "0/30 * * * * *" fails the first and passes the second.
            var s = CrontabSchedule.TryParse(schedule);
            if (s != null)
                return s;

            return CrontabSchedule.Parse(schedule, new CrontabSchedule.ParseOptions { IncludingSeconds = true });
        }

        //*****************************************************************************
        public List<String> Dump()
        {
            using (var scope = _serviceProvider.CreateScope())
            {
                var cronList = new List<string>();

                var dbCronRepository = scope.ServiceProvider.GetRequiredService<IDBCronRepository>();

                var dbCrons = dbCronRepository.CronJob_Get_All();
                // Four lines per job in the repository's order, unlike the sorted log in
                // Initialise; a null PreviousRunTimeUTC prints as empty.
                foreach (var dbCron in dbCrons)
                {

                    cronList.Add($"CronService.{dbCron.Key}");
                    cronList.Add($"   Schedule = {dbCron.Schedule}");
                    cronList.Add($"   PreviousRunTimeUTC = {dbCron.PreviousRunTimeUTC}");
                    cronList.Add($"   NextRunTimeUTC = {dbCron.NextRunTimeUTC}");
                }

                return cronList;
            }
        }

        //*****************************************************************************
        public string ScheduleMinuteFromPollTime(long pollTimeMS)
        {
            // Zero gives "", which Register treats as removing the job.
            if (pollTimeMS == 0)
				return "";

			// Rounds up to whole minutes, with decimal division so the fraction isn't cut off:
			// 90,000 ms is 1.5, giving "0/2 * * * *"; 3,600,000 ms stays "0/60 * * * *", while
			// 3,600,001 ms is 61 and falls back to hourly at minute 0.
			int pollMinutes = (int)Math.Ceiling((decimal)pollTimeMS/(decimal)(60*1000));
			if (pollMinutes > 60)
				return "0 * * * *";
			// Reached only by negative input, since any positive value rounds up to at least 1:
			// -5,000 ms gives 0, so the job runs every minute.
			if (pollMinutes < 1)
				return "* * * * *";
			return $"0/{pollMinutes} * * * *";
		}

		//*****************************************************************************
		public List<String> CronList()
		{
            using (var scope = _serviceProvider.CreateScope())
            {
                var cronList = new List<string>();

                var dbCronRepository = scope.ServiceProvider.GetRequiredService<IDBCronRepository>();

                var dbCrons = dbCronRepository.CronJob_Get_All();
                // Keys only, in the repository's order.
                foreach (var dbCron in dbCrons)
                {
                    cronList.Add(dbCron.Key);
                }

                return cronList;
            }
        }

        //*****************************************************************************
        public bool ScheduleNow(string key)
        {
            using (var scope = _serviceProvider.CreateScope())
            {
                var dbCronRepository = scope.ServiceProvider.GetRequiredService<IDBCronRepository>();

                // Publishes the topic once on demand, in the same fire-and-forget way as Tick,
                // without touching PreviousRunTimeUTC or NextRunTimeUTC, so the regular schedule
                // is unchanged.
                var dbCron = dbCronRepository.CronJob_Get(key);
                // Only an unknown key returns false; a topic that fails to deserialize is logged
                // and still ends with true.
                if (dbCron == null)
                    return false;

                var cronTopicType = _customSerializationBinder.BindToType(null, dbCron.CronTopicName);
                if (!(_customSerialization.DeserializeObject(dbCron.CronTopicData, cronTopicType) is CronTopicBase cronTopic))
                {
                    _logger.LogError("Unable to schedule cron for '{CronTopicName}' {Data}", dbCron.CronTopicName, dbCron.CronTopicData);
                }
                else
                {
                    _serviceProvider.CreateCorrelatedScope(out var correlatedScope);
                    _logger.LogDebug("Cron for {Key} scheduled", dbCron.Key);
                    _ = Task.Run(() =>
                    {
                        try
                        {
                            var topicPublisher = correlatedScope.ServiceProvider.GetRequiredService<ITopicPublisher>();
                            topicPublisher.Publish(cronTopic);
                        }
                        catch (Exception cronException)
                        {
                            _logger.LogError(cronException, "Error running Cron {Key}", dbCron.Key);
                        }
                        finally
                        {
                            correlatedScope.Dispose();
                        }
                    });
                }
            }

            return true;
		}
	}
}
