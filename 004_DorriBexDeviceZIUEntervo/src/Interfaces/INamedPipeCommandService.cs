/*
 * Declares the handlers for named-pipe commands. After an async Initialise, each command method
 * takes a raw string argument and returns its reply as a list of text lines.
 */
using System.Collections.Generic;
using System.Threading.Tasks;

namespace DorriBex.Device.ZIU.Entervo.Interfaces
{
    public interface INamedPipeCommandService
    {
        Task Initialise();

        /// <summary>
        /// IDBRepository and IAPIService each declare a matching Dump that returns
        /// List&lt;string&gt;.
        /// </summary>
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
