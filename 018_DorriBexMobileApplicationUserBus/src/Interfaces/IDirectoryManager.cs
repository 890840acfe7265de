/*
 * Creates and deletes directories and files, and returns the log, cache and detection-data log
 * directory paths.
 */
namespace DorriBex.Mobile.Application.User.BusinessLib.Interfaces;

/// <summary>
/// Provides operations to manage directories
/// </summary>
public interface IDirectoryManager
{
    bool CreateDirectory(string directoryAbsPath, bool overrideIfExists);
    void DeleteDirectory(string directoryPath);
    void DeleteFile(string filePath);
    string GetLogDirectory();
    string GetCacheDirectory();
    string GetDetectionDataLogDirectory();
}
