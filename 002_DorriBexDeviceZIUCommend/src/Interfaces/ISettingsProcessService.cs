/*
 * Pairs a contract for processing lists of synced setting details with a read-write settings
 * store. The store holds the import cron, server time zone, connection string, history minutes and
 * a hash-sync flag.
 */
using System.Collections.Generic;
using DorriBex.Common.ZIULib.Messages;

namespace DorriBex.Device.ZIU.Commend.Interfaces
{
    public interface ISettingsProcessService
    {
        void Process(List<SettingSyncDetail> items);
    }

    public interface ISettingsRepository
    {
        string CommendImportCron { get; set; }
        string CommendServerTimeZone { get; set; }
        string CommendConnectionString { get; set; }
        int CommendImportHistoryMinutes { get; set; }

        bool CommendIntercomStatisticAwaitingHashSync { get; set; }
    }
}
