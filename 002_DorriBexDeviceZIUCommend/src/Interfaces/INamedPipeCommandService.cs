/*
 * Defines text commands that each take one string argument and return lines of text. They cover
 * dumps, cron triggering, sync-level reset, forced sync, monitoring, connection tests, IoT
 * reconnects, status sending, processing and hash invalidation. Only Initialise is asynchronous.
 */
using System.Collections.Generic;
using System.Threading.Tasks;

namespace DorriBex.Device.ZIU.Commend.Interfaces
{
    public interface INamedPipeCommandService
    {
        Task Initialise();

        List<string> Dump_IotProvider(string data);

        List<string> Dump_Database(string data);

        List<string> Dump_ApiService(string data);

        List<string> Dump_Cron(string data);

        List<string> CronTrigger(string data);

        List<string> SyncLevelReset(string data);

        List<string> MonitorNow(string data);

        List<string> ForceSync(string data);

        List<string> ConnectionStringTest(string data);

        List<string> IotReconnect(string data);

        List<string> StatusSend(string data);

        List<string> Process(string data);

        List<string> HashInvalidate(string data);
    }
}
