/*
 * Lists ZIU setting types as integers. Values 1 to 32 are canonical, and the aliases after them
 * reuse those numbers so the Commend and Entervo importers keep their own names; since aliases
 * share values, a switch cannot have cases for both an alias and its canonical member.
 */
namespace DorriBex.Common.ZIULib.Enumerations
{
    /// <summary>
    /// Types of Ziu Setting
    /// </summary>
    public enum ZiuSettingEnum
    {
        /// <summary>
        /// Zero is the default, so an unset setting reads as Unknown.
        /// </summary>
        Unknown = 0,
        MonitoringTemperatureCron = 1,
        MonitoringSystemCron = 2,
        FtpUserName = 3,
        FtpPassword = 4,
        RegionCron = 5,
        StateCron = 6,
        ImportCron = 7,
        TimeZone = 8,
        ConnectionString = 9,
        /// <summary>
        /// Events, movements, sessions and payments each take five consecutive values in the same
        /// order: fine cron, coarse cron, fine history minutes, coarse history minutes, block
        /// count; events run 10 to 14, payments 25 to 29.
        /// </summary>
        EventFineCron = 10,
        EventCoarseCron = 11,
        EventFineHistoryMinutes = 12,
        EventCoarseHistoryMinutes = 13,
        EventBlockCount = 14,
        MovementFineCron = 15,
        MovementCoarseCron = 16,
        MovementFineHistoryMinutes = 17,
        MovementCoarseHistoryMinutes = 18,
        MovementBlockCount = 19,
        SessionFineCron = 20,
        SessionCoarseCron = 21,
        SessionFineHistoryMinutes = 22,
        SessionCoarseHistoryMinutes = 23,
        SessionBlockCount = 24,
        PaymentFineCron = 25,
        PaymentCoarseCron = 26,
        PaymentFineHistoryMinutes = 27,
        PaymentCoarseHistoryMinutes = 28,
        PaymentBlockCount = 29,
        /// <summary>
        /// Intercom has one cron and one history-minutes value, with no fine or coarse split, plus
        /// a site mapping at 32.
        /// </summary>
        IntercomCron = 30,
        IntercomHistoryMinutes= 31,
        IntercomSiteMapping=32,
        // ZIU Commend (002) names for the settings above
        CommendImportCron = IntercomCron, CommendImportHistoryMinutes = IntercomHistoryMinutes, SiteMappings = IntercomSiteMapping,
        /// <summary>
        /// ConnectionString, 9, is named by both importers: CommendConnectionString here and
        /// EntervoConnectionString below.
        /// </summary>
        CommendConnectionString = ConnectionString, CommendServerTimeZone = TimeZone,
        // ZIU Entervo (004) names for the settings above
        MonitorTemperatureCron = MonitoringTemperatureCron, MonitorSystemCron = MonitoringSystemCron, ZiuTimeZone = TimeZone,
        EntervoConnectionString = ConnectionString, EntervoEventFineCron = EventFineCron, EntervoEventCoarseCron = EventCoarseCron,
        EntervoEventFineHistoryMinutes = EventFineHistoryMinutes, EntervoEventCoarseHistoryMinutes = EventCoarseHistoryMinutes, EntervoEventObjectCount = EventBlockCount,
        EntervoMovementFineCron = MovementFineCron, EntervoMovementCoarseCron = MovementCoarseCron,
        EntervoMovementFineHistoryMinutes = MovementFineHistoryMinutes, EntervoMovementCoarseHistoryMinutes = MovementCoarseHistoryMinutes, EntervoMovementObjectCount = MovementBlockCount,
        EntervoPaymentFineCron = PaymentFineCron, EntervoPaymentCoarseCron = PaymentCoarseCron,
        EntervoPaymentFineHistoryMinutes = PaymentFineHistoryMinutes, EntervoPaymentCoarseHistoryMinutes = PaymentCoarseHistoryMinutes,

    }
}
