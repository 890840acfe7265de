/*
 * Keyed scheduler contract: each CronTopicBase is registered under a key and a schedule string,
 * and can then be removed, run immediately or listed.
 */
using System.Collections.Generic;
using DorriBex.Common.DeviceLib.Cron;

namespace DorriBex.Common.DeviceLib.Interfaces
{
  public interface ICronService
  {
    bool Register(string key, string scheduleString, CronTopicBase cronTopic);
    bool Remove(string key);
    bool ScheduleNow(string key);
    List<string> Dump();
    List<string> CronList();
    string ScheduleMinuteFromPollTime(long pollTimeMS);
  }
}
