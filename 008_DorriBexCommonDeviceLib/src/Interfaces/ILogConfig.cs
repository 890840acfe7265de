/*
 * Gives read-only logging settings; each implementer decides where the values come from.
 */
namespace DorriBex.Common.DeviceLib.Interfaces
{
    public interface ILogConfig
    {
        /// <summary>
        /// As an int, the largest limit it can hold is about 2 GB (2,147,483,647).
        /// </summary>
        int LogFileSizeLimitBytes { get; }
        string LogPath { get; }
        bool DisableLogUpload { get; }
    }
}
