/*
 * Contract for a registry of cron jobs kept by key: register, remove or trigger a topic now, list
 * or dump entries, and turn a poll time into a minute schedule string.
 */
using System.Collections.Generic;
using DorriBex.Common.DeviceLib.Cron;

namespace DorriBex.Common.DeviceLib.Interfaces
{
    public interface ICronProvider
    {
        bool Register(string key, string scheduleString, CronTopicBase cronTopic);
        bool Remove(string key);
        bool ScheduleNow(string key);

        List<string> Dump();
        List<string> CronList();

        string ScheduleMinuteFromPollTime(long pollTimeMS);
    }
}
