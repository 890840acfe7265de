/*
 * Stores cron jobs in a repository taken from a fresh DI scope on each call; each row holds a key,
 * a schedule string, the previous and next run instants, and a serialised topic with its type
 * name. Register parses the schedule, serialises the topic and writes the row. A one-second timer
 * drives Tick, which loads the due jobs, deserialises each topic and publishes it on a pool task
 * in its own correlated scope, then saves new run times. ScheduleNow publishes the same way on
 * demand without touching run times.
 */
using Microsoft.Extensions.Logging;
using Microsoft.Extensions.DependencyInjection;
using DorriBex.Common.DeviceLib.Extensions;
using DorriBex.Common.TransportLib.Interfaces;

using System;
using System.Collections.Generic;
using System.Linq;
using DorriBex.CommonLib.Attributes;
using System.Threading.Tasks;
using NodaTime;
using NodaTime.Extensions;
using DorriBex.CommonLib.Extensions;
using NCrontab;
using DorriBex.Common.DeviceLib.Cron;
using DorriBex.Common.DeviceLib.Interfaces;
using DorriBex.Common.TopicLib.Interfaces;
using DorriBex.CommonLib.DependencyInjection;
using Timer = System.Timers.Timer;
using ElapsedEventArgs = System.Timers.ElapsedEventArgs;

namespace DorriBex.Common.DeviceLib.Services {
  [ServiceLifeTimeMustBe(ServiceLifetime.Singleton)]
  public class CronProvider : ICronProvider, ICronService, IAutoInitialise {
    /// <summary>
    /// Static, so the guard is shared by every instance in the process and only the first
    /// Initialise call creates the timer.
    /// </summary>
    static bool        _initialised = false;
    Timer              _pollTimer;

    readonly ILogger                  _logger;
    readonly IClock                   _clock;
    readonly IServiceProvider         _serviceProvider;
    readonly ICustomSerialization      _customSerialization;
    readonly ICustomSerializationBinder _customSerializationBinder;

    
    /// <summary>
    /// Read and written only under _tickLock; true while a Tick is running.
    /// </summary>
    bool      _isTicking = false;
    readonly  object _tickLock = new object();
    
    
    public CronProvider(IClock clock, IServiceProvider serviceProvider, ICustomSerialization customSerialization, ICustomSerializationBinder customSerializationBinder, ILogger<CronProvider> logger) { 
      _clock                    = clock;
      _serviceProvider          = serviceProvider;      
      _customSerialization      = customSerialization;
      _customSerializationBinder = customSerializationBinder;
      _logger                   = logger;
    }

    /// <summary>
    /// Creates the auto-resetting one-second poll timer and logs each stored job in key order;
    /// later calls return at once.
    /// </summary>
    void Initialise() {
      if(_initialised) return;
      _initialised = true;
      
      _pollTimer = new Timer {
        Interval  = 1000,
        AutoReset = true,
        Enabled   = true
      };

      _pollTimer.Elapsed += PollTimerElapsed;

      _logger.LogInformation("CronService Initialised ({TickSeconds} sec)", 1);
      using (IServiceScope scope = _serviceProvider.CreateScope()) {
        IDBCronRepository dbCron = scope.ServiceProvider.GetRequiredService<IDBCronRepository>();

        List<CronJobModel> cronJobs = dbCron.CronJob_Get_All();
        foreach (CronJobModel job in cronJobs.OrderBy(x => x.Key)) {
          _logger.LogInformation("Cron {Key} Initialised {Schedule} {NextRunTime}", job.Key, job.Schedule, job.NextRunTimeUTC);
        }
      }
    }
    
    // Registers a new schedule, or an updated schedule
    // Returns true if succesful, otherwise false
    public bool Register(string key, string scheduleString, CronTopicBase cronTopic) {
      // A null or empty schedule means unregister, so this deletes the row and returns true;
      // ScheduleMinuteFromPollTime returns "" for a poll time of 0, which ends up here.
      if(string.IsNullOrEmpty(scheduleString)) return Remove(key);

      CrontabSchedule schedule;
      // A parse failure is logged and returns false before anything is written.
      try                 { schedule = CrontabSchedule_Get(scheduleString); }
      catch(Exception ex) { _logger.LogError(ex, "Unable to parse CronSchedule '{Schedule}' for '{Key}'", scheduleString, key); return false; }

      string cronTopicName = _customSerializationBinder.NameOfType(cronTopic.GetType());
      string cronTopicData = _customSerialization.SerializeObject(cronTopic);

      using (IServiceScope scope = _serviceProvider.CreateScope()) {
        IDBCronRepository dbCron = scope.ServiceProvider.GetRequiredService<IDBCronRepository>();

        // Base instant for the next-run computation, so a new job counts from now.
        Instant prevousRunTimeUTC = _clock.GetCurrentInstant();
        Instant nextRunTimeUTC;

        //Check to see if key already exists, so we keep the previous run time
        CronJobModel cronJob = dbCron.CronJob_Get(key);
         if(cronJob == null) { 
          cronJob = new CronJobModel() { 
            Key              = key, 
            PreviousRunTimeUTC = null
          };
          nextRunTimeUTC    = NextScheduleTime_Get(schedule, prevousRunTimeUTC);
          cronJob.NextRunTimeUTC = nextRunTimeUTC;
        } else { 
          // An existing job keeps its last run, so a changed schedule is counted from that run:
          // last run 10:00 and a new 15-minute schedule give 10:15, even when registered at 10:07.
          prevousRunTimeUTC    = cronJob.PreviousRunTimeUTC ?? prevousRunTimeUTC;
          nextRunTimeUTC      = NextScheduleTime_Get(schedule, prevousRunTimeUTC);
          cronJob.NextRunTimeUTC = nextRunTimeUTC;
        }
        
        cronJob.Schedule       = scheduleString;
        cronJob.CronTopicData  = cronTopicData;
        cronJob.CronTopicName  = cronTopicName;
        dbCron.CronJob_Update(cronJob);
        
        _logger.LogInformation("Cron {Key} Registered {Schedule} {NextRunTime}", key, scheduleString, cronJob.NextRunTimeUTC);
        return true;
      }
    }

    Instant NextScheduleTime_Get(CrontabSchedule schedule, Instant previousRunTimeUTC) { 
      DateTime nextRunTimeUTC = schedule.GetNextOccurrence(previousRunTimeUTC.ToDateTimeUtc());
      return nextRunTimeUTC.ToInstant();
    }

    /// <summary>
    /// Deletes by key and always reports true.
    /// </summary>
    public bool Remove(string key) {
      using (IServiceScope scope = _serviceProvider.CreateScope()) {
        IDBCronRepository dbCron = scope.ServiceProvider.GetRequiredService<IDBCronRepository>();
        dbCron.CronJob_Delete(key);
      
        _logger.LogInformation("Cron {Key} Removed", key);
        return true; 
      }
    }

    void PollTimerElapsed(object sender, ElapsedEventArgs e) {
      Tick();
    }

    void Tick() { 
      // Timer callbacks run on pool threads and can overlap when a tick takes over a second; the
      // flag makes an overlapping tick return at once instead of queueing behind the lock. It is
      // set before the try, so that return leaves the running tick's flag alone.
      lock(_tickLock) { 
        if(_isTicking) return;
        _isTicking = true;
      }

      try {
        using (IServiceScope scope = _serviceProvider.CreateScope()) {
          IDBCronRepository dbCron = scope.ServiceProvider.GetRequiredService<IDBCronRepository>();
          
          // Each returned job fires once and is then rescheduled from now, so missed occurrences
          // are not replayed: an every-minute job ten minutes overdue publishes once, then next
          // runs at the following minute.
          List<CronJobModel> cronJobs = dbCron.CronJob_Get_ToRun(_clock.GetCurrentInstant());
          foreach(CronJobModel item in cronJobs) { 
            Type cronTopicType = _customSerializationBinder.BindToType(null, item.CronTopicName);
            // A topic that fails to deserialise is logged but still rescheduled below, so the
            // error recurs once per schedule occurrence rather than on every poll.
            if(_customSerialization.DeserializeObject(item.CronTopicData, cronTopicType) is not CronTopicBase cronTopic) {
              _logger.LogError("Unable to schedule cron for '{CronTopicName}' {Data}", item.CronTopicName, item.CronTopicData);
            } else {
              // This scope outlives the loop; the task disposes it after publishing, whatever the
              // outcome.
              _serviceProvider.CreateCorrelatedScope(out IServiceScope correlatedScope);

              _logger.LogInformation("Cron for {Key} scheduled", item.Key);
              // Publishing off the tick thread keeps a slow subscriber from holding _isTicking;
              // publish errors are only logged, and the run times below are saved regardless.
              Task.Run(() => { 
                try                 { correlatedScope.ServiceProvider.GetRequiredService<ITopicPublisher>().Publish(cronTopic); }
                catch(Exception ex) { _logger.LogError(ex, "Error running Cron {Key}", item.Key); }
                finally             { correlatedScope.Dispose();  }
              });
            }
            
            //Only Fires Cron Once per tick
            CrontabSchedule schedule = CrontabSchedule_Get(item.Schedule);
            item.PreviousRunTimeUTC    = _clock.GetCurrentInstant();
            item.NextRunTimeUTC        = NextScheduleTime_Get(schedule, item.PreviousRunTimeUTC.Value);

            dbCron.CronJob_Update(item);
          }
        }
      } finally { 
        lock(_tickLock) { _isTicking = false; }
      }
    }

    /// <summary>
    /// TryParse handles the five-field format and yields null on failure; the fallback parses six
    /// fields with seconds and throws if that also fails, which Register catches. For example "30 *
    /// * * * *" fails as five fields and parses as second 30 of every minute.
    /// </summary>
    CrontabSchedule CrontabSchedule_Get(string schedule) { 
      CrontabSchedule perferedCS = CrontabSchedule.TryParse(schedule);
      if(perferedCS != null) return perferedCS;
        
      return CrontabSchedule.Parse(schedule, new CrontabSchedule.ParseOptions { IncludingSeconds = true });
    }

    /// <summary>
    /// Four lines per job: a "CronProvider.key" header followed by the indented schedule and both
    /// run times.
    /// </summary>
    public List<string> Dump() {
      using (IServiceScope scope = _serviceProvider.CreateScope()) {
        List<string>     output = new List<string>();
        IDBCronRepository dbCron = scope.ServiceProvider.GetRequiredService<IDBCronRepository>();

        List<CronJobModel> cronJobs = dbCron.CronJob_Get_All();
        foreach(CronJobModel job in cronJobs) { 
          output.Add($"{nameof(CronProvider)}.{job.Key}");
          output.Add($"   Schedule = {job.Schedule}");
          output.Add($"   PreviousRunTimeUTC = {job.PreviousRunTimeUTC}");
          output.Add($"   NextRunTimeUTC = {job.NextRunTimeUTC}");
        }

        return output;
      }
    }

    /// <summary>
    /// Rounds a poll interval up to whole minutes: 150000 ms is 2.5, so 3, giving "0/3 * * * *".
    /// Above 60 minutes it falls back to hourly. Any positive input rounds up to at least 1, so the
    /// below-1 branch is reached only by negative input.
    /// </summary>
    public string ScheduleMinuteFromPollTime(long pollTimeMS) { 
      if(pollTimeMS == 0) return "";

      int cronMinutes = (int) Math.Ceiling(pollTimeMS / 60_000m);
      
      if(cronMinutes > 60) return "0 * * * *"; //Every hour
      if(cronMinutes < 1)  return "* * * * *"; //Every minute

      return $"0/{cronMinutes} * * * *";
    }
    /// <summary>
    /// Keys only, in repository order.
    /// </summary>
    public List<string> CronList() { 
      using (IServiceScope scope = _serviceProvider.CreateScope()) {
        List<string>     output = new List<string>();
        IDBCronRepository dbCron = scope.ServiceProvider.GetRequiredService<IDBCronRepository>();

        List<CronJobModel> cronJobs = dbCron.CronJob_Get_All();
        foreach(CronJobModel job in cronJobs) {
          output.Add(job.Key);
        }

        return output;
      }
    }

    /// <summary>
    /// Publishes the stored topic at once, as Tick does, but leaves run times unchanged; returns
    /// false only for an unknown key and true even when deserialisation fails.
    /// </summary>
    public bool ScheduleNow(string key) { 
      using (IServiceScope scope = _serviceProvider.CreateScope()) {
        IDBCronRepository dbCron = scope.ServiceProvider.GetRequiredService<IDBCronRepository>();
        CronJobModel      item   = dbCron.CronJob_Get(key);
        if(item == null) return false;

        Type          cronTopicType = _customSerializationBinder.BindToType(null, item.CronTopicName);
        if(_customSerialization.DeserializeObject(item.CronTopicData, cronTopicType) is not CronTopicBase cronTopic) {
          _logger.LogError("Unable to schedule cron for '{CronTopicName}' {Data}", item.CronTopicName, item.CronTopicData);
        } else {
          _serviceProvider.CreateCorrelatedScope(out IServiceScope correlatedScope);

          _logger.LogInformation("Cron for {Key} scheduled", item.Key);
          Task.Run(() => { 
            try                 { correlatedScope.ServiceProvider.GetRequiredService<ITopicPublisher>().Publish(cronTopic); }
            catch(Exception ex) { _logger.LogError(ex, "Error running Cron {Key}", item.Key); }
            finally             { correlatedScope.Dispose();  }
          });
        }
      }

      return true;
    }
  }
}
