/*
 * Text command handlers: each takes one raw argument string and returns its reply as a list of
 * lines. They cover dumps of the database, API service, cron and IoT provider, plus cron triggers,
 * sync reset and forcing, reconnects, status and door actions.
 */
using System.Collections.Generic;

namespace DorriBex.Device.Zdu.Interfaces;

public interface INamedPipeCommandService
{

    List<string> IotProvider_DetailLogs(string data);
    List<string> Dump_IotProvider(string data);


    /// <summary>
    /// Database dump
    /// </summary>
    List<string> Dump_Database(string data);

    /// <summary>
    /// Api service dump
    /// </summary>
    List<string> Dump_ApiService(string data);

    /// <summary>
    /// Cron list
    /// </summary>
    List<string> Dump_Cron(string data);

    /// <summary>
    /// Cron trigger
    /// </summary>
    List<string> CronTrigger(string data);

    List<string> SyncLevelReset(string data);

    List<string> MonitorNow(string data);
    List<string> ForceSync(string data);
    List<string> IotReconnect(string data);
    
    List<string> StatusSend(string data);

    List<string> Door_Open(string data);
    List<string> DorriBexId(string data);
}
