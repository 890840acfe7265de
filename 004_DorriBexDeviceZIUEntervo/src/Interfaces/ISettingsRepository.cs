/*
 * Declares read-write settings: the Entervo connection string and time zone. Events, movements and
 * payments each get a parallel group holding an awaiting-hash-sync flag, fine and coarse cron
 * expressions, and fine and coarse history window lengths in minutes.
 */
namespace DorriBex.Device.ZIU.Entervo.Interfaces
{
    public interface ISettingsRepository
    {
        string EntervoConnectionString { get; set; }

        string TimeZone { get; set; }

        bool EntervoEventAwaitingHashSync { get; set; }
        string EntervoEventFineCron { get; set; }
        string EntervoEventCoarseCron { get; set; }
        int EntervoEventFineHistoryMinutes { get; set; }
        int EntervoEventCoarseHistoryMinutes { get; set; }
        /// <summary>
        /// Events and movements also carry a block count, but payments have none.
        /// </summary>
        int EntervoEventBlockCount { get; set; }

        bool EntervoMovementAwaitingHashSync { get; set; }
        string EntervoMovementFineCron { get; set; }
        string EntervoMovementCoarseCron { get; set; }
        int EntervoMovementFineHistoryMinutes { get; set; }
        int EntervoMovementCoarseHistoryMinutes { get; set; }
        int EntervoMovementBlockCount { get; set; }

        bool EntervoPaymentAwaitingHashSync { get; set; }
        string EntervoPaymentFineCron { get; set; }
        string EntervoPaymentCoarseCron { get; set; }
        int EntervoPaymentFineHistoryMinutes { get; set; }
        int EntervoPaymentCoarseHistoryMinutes { get; set; }
    }
}
