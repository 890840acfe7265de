/*
 * Lists ZIU event types stored in a byte, so every value must stay within 0 to 255. Values 0 to 16
 * have canonical names, and the later members are aliases that give the Commend and Entervo
 * importers their own names for those numbers without adding new values.
 */
namespace DorriBex.Common.ZIULib.Enumerations
{
    /// <summary>
    /// Types of Ziu Event
    /// </summary>
    public enum ZiuEventEnum : byte
    {
        /// <summary>
        /// Zero is the default of any unset field, so an unassigned event reads as Unknown.
        /// </summary>
        Unknown = 0,
        AppStart = 1,
        Reboot = 2,
        AppVersion = 3,
        AppUpTime = 4,
        Online = 5,
        Offline = 6,
        DownloadFile = 7,
        ProcessRecords = 8,
        DownloadFileError = 9,
        ProcessRecordsError = 10,
        ProcessedSuccessfully = 11,
        ProcessedWithError = 12,
        ProcessedNoRecords = 13,
        HistoryProcessedSuccessfully = 14,
        HistoryProcessedWithError = 15,
        HistoryProcessedNoRecords = 16,
        // ZIU Commend (002) names for the events above
        CommendStartup = AppStart, ZiuEvent_Reboot = Reboot, VersionCommend = AppVersion, UptimeCommend = AppUpTime,
        /// <summary>
        /// CommendImportCompleted and ProcessedSuccessfully are both 11, so a switch cannot hold a
        /// case for each, and ToString may print either name.
        /// </summary>
        CommendImportCompleted = ProcessedSuccessfully, CommendImportError = ProcessedWithError, CommendImportNoData = ProcessedNoRecords,
        ZiuEvent_BlockImportFinished = HistoryProcessedSuccessfully, ZiuEvent_BlockImportFinished_Error = HistoryProcessedWithError, ZiuEvent_BlockImportFinished_NoRecords = HistoryProcessedNoRecords,
        // ZIU Entervo (004) names for the events above
        ProcessStarted = AppStart, ZiuReboot = Reboot, StatusApplication = AppVersion, StatusUptime = AppUpTime,
        /// <summary>
        /// ProcessingDAC and EntervoParkingAreaImport both equal ProcessRecords, 8, so a receiver
        /// cannot tell them apart by value.
        /// </summary>
        ProcessingDAC = ProcessRecords, EntervoParkingAreaImport = ProcessRecords,
        FacilityImportProcessed = ProcessedSuccessfully, FacilityImportProblem = ProcessedWithError, FacilityImportNone = ProcessedNoRecords,
        MovementImportSuccess = ProcessedSuccessfully, MovementImportError = ProcessedWithError, MovementImportEmpty = ProcessedNoRecords,
        EntervoPaymentsImportPass = ProcessedSuccessfully, EntervoPaymentsImportFail = ProcessedWithError, EntervoPaymentsImportSkip = ProcessedNoRecords,
        EntervoHistorySuccess = HistoryProcessedSuccessfully, EntervoHistoryFailed = HistoryProcessedWithError, EntervoHistoryNoData = HistoryProcessedNoRecords,
    }
}
