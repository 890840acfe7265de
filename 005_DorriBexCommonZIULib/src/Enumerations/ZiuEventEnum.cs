namespace DorriBex.Common.ZIULib.Enumerations
{
    /// <summary>
    /// Types of Ziu Event
    /// </summary>
    public enum ZiuEventEnum : byte
    {
        /// <summary>
        /// Stored as a byte, so values must stay at or below 255.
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
    }
}
