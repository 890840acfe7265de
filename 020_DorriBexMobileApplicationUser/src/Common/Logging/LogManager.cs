/*
 * Sets up file logging and sends finished log files to registered upload functions. The static
 * CreateLogger picks the log folder and a UTC-timestamped file name and stores both in static
 * fields. It returns a Serilog configuration that writes JSON, rolls at 150 KB and drops
 * HttpClient handler events below Error. Callers register directories, each with its own upload
 * function. Once Initialise starts the background loop, each pass uploads and deletes the files in
 * every registered directory, then waits on an event that ProcessNow can signal early. A failed
 * pass doubles the wait, from two minutes up to a thirty-minute cap.
 */
using DorriBex.CommonLib.DependencyInjection;
using DorriBex.Mobile.Application.User.BusinessLib.Interfaces;
using DorriBex.Mobile.Application.User.CommonLib.Abstractions;
using DorriBex.Mobile.Application.User.CommonLib.Abstractions.Logging;
using DorriBex.Mobile.CommonLib.Abstractions.Results;
using Serilog.Formatting.Json;
using Microsoft.Extensions.Logging;
using Serilog;
using Serilog.Events;
using Serilog.Filters;
using AndroidX.Core.Content;
using DorriBex.Mobile.Application.User.Droid.Interfaces;

namespace DorriBex.Mobile.Application.User.Common.Logging;

[RegisterSingleton<ILogManager>]
public class LogManager : ILogManager, ILogUploader, IAutoInitialise
{
    private bool _initialised = false;
    /// <summary>
    /// Auto-reset, so each ProcessNow releases one wait. A signal given while no wait is pending
    /// makes the next wait return at once.
    /// </summary>
    private readonly AutoResetEvent _processEvent = new AutoResetEvent(false);

    private readonly List<LogDirectoryInfo> _directories = new List<LogDirectoryInfo>();

    private readonly Microsoft.Extensions.Logging.ILogger _logger;

    public LogManager(ILogger<LogManager> logger)
    {
        _logger = logger;
    }

    /// <summary>
    /// Copies _logDirectory at call time, so CreateLogger must run first. SkipNewest keeps the
    /// newest file in that folder from being uploaded and deleted.
    /// </summary>
    public void RegisterDefaultDirectory(Func<string, Task<FileUploadResult>> uploader)
    {
        lock (_directories)
        {
            _directories.Add(new LogDirectoryInfo
            {
                Directory = _logDirectory,
                Uploader = uploader,
                SkipNewest = true
            });
        }
    }

    public void RegisterDirectory(string? directory, Func<string, Task<FileUploadResult>> uploader, bool skipNewest)
    {
        // The same lock guards the snapshot in UploadLogFiles, so a registration never changes the
        // list while it is being copied.
        lock (_directories)
        {
            _directories.Add(new LogDirectoryInfo
            {
                Directory = directory,
                Uploader = uploader,
                SkipNewest = skipNewest
            });
        }
    }


    private class LogDirectoryInfo
    {
        public string? Directory { get; set; } = "";

        public Func<string, Task<FileUploadResult>> Uploader { get; set; } = null!;

        public bool SkipNewest { get; set; }
    }

    /// <summary>
    /// Static and set only by CreateLogger, so every LogManager instance sees the same folder.
    /// </summary>
    private static string _logFilePath = "";
    private static string _logDirectory = "";

    private const int _filesUploadRetryIntervalMs = 120000;
    /// <summary>
    /// Thirty minutes in milliseconds, the cap applied after every doubling.
    /// </summary>
    private const int _filesUploadRetryIntervalMsMax = 30 * 60 * 1000;

    private const string _logFileNameFormatDateTimeFormat = "yyyyMMdd_HHmmss";
    private const string _logFileExt = "log";

    /// <summary>
    /// 150 KB. At this size Serilog rolls over to a new file in the same folder and keeps at most
    /// 31 files.
    /// </summary>
    private const int _fileSizeLimitBytes = 150 * 1024;

    public static LoggerConfiguration CreateLogger(Android.Content.Context context, IAppSettings appSettings)
    {
        _logDirectory = $"{ContextCompat.GetDataDir(context)}/{appSettings.LogDirectoryName}";

        // Stops setup with an IOException if the folder is missing and cannot be created.
        if (!Directory.Exists(_logDirectory) && Directory.CreateDirectory(_logDirectory).Exists == false)
        {
            throw new IOException("Failed to create directory: " + _logDirectory);
        }

        string fileName = DateTime.UtcNow.ToString(_logFileNameFormatDateTimeFormat) + "." + _logFileExt;
        _logFilePath = _logDirectory + "/" + fileName;

        LoggerConfiguration config = new LoggerConfiguration()
            .Filter.ByIncludingOnly(LogFilter)
            .WriteTo.File(formatter: new JsonFormatter(),
                path: _logFilePath,
                restrictedToMinimumLevel: LogEventLevel.Verbose,
                fileSizeLimitBytes: _fileSizeLimitBytes,
                shared: false,
                rollOnFileSizeLimit: true,
                retainedFileCountLimit: 31);
        return config;
    }

    private static bool LogFilter(LogEvent d)
    {
        // Events from these two HttpClient handler sources pass only at Error or above; events
        // from any other source pass at every level.
        if (Matching.FromSource("System.Net.Http.HttpClient.Default.LogicalHandler")(d))
        {
            // Only Error and above
            return d.Level >= LogEventLevel.Error;
        }
        if (Matching.FromSource("System.Net.Http.HttpClient.Default.ClientHandler")(d))
        {
            if (d.Level < LogEventLevel.Error)
            {
                return false;
            }
        }

        return true;
    }

    private void Initialise()
    {
        if (!_initialised)
        {
            _initialised = true;

            // Runs the endless loop on the thread pool without awaiting it. The continuation fires
            // only on a fault and logs it; the loop is not restarted afterwards.
            _ = Task.Run(async () =>
            {
                await Process().ContinueWith(t =>
                    _logger.LogError(t.Exception, "Error processing LogFiles"), TaskContinuationOptions.OnlyOnFaulted);
            });
        }
    }

    public void ProcessNow()
    {
        _processEvent.Set();
    }

    private async Task Process()
    {
        // Starts at two minutes. Consecutive failing passes double it to 4, 8, 16 and then 32
        // minutes, which Math.Min caps at 30. Any fully successful pass resets it to 2.
        int uploadFilesRetryInterval = _filesUploadRetryIntervalMs;

        while (true)
        {
            if (await UploadLogFiles())
            {
                uploadFilesRetryInterval = _filesUploadRetryIntervalMs;
            }
            else
            {
                uploadFilesRetryInterval *= 2; // increase next waiting time
            }

            uploadFilesRetryInterval = Math.Min(uploadFilesRetryInterval, _filesUploadRetryIntervalMsMax);

            // Blocks this pool thread until the timeout ends or ProcessNow signals.
            _processEvent.WaitOne(uploadFilesRetryInterval);
        }
    }

    private async Task<bool> UploadLogFiles()
    {
        bool result = true;
        List<LogDirectoryInfo> directoriesCopy;
        lock (_directories)
        {
            // The snapshot lets registrations proceed while uploads are awaited outside the lock.
            directoriesCopy = new List<LogDirectoryInfo>(_directories);
        }

        foreach (LogDirectoryInfo info in directoriesCopy)
        {
            bool success = await UploadLogFile(info);
            // Continues after a failure so one directory cannot hold up the others; the pass
            // succeeds only if every directory did.
            result &= success;
        }

        return result;
    }

    private async Task<bool> UploadLogFile(LogDirectoryInfo info)
    {
        try
        {
            List<string> files;

            // Files are ordered newest first by creation time. With SkipNewest, the first file in
            // that order is left in place.
            if (info.SkipNewest)
            {
                files = Directory.EnumerateFiles(info.Directory).OrderByDescending(f => new FileInfo(f).CreationTime)
                    .Skip(1)
                    .ToList();
            }
            else
            {
                files = Directory.EnumerateFiles(info.Directory).OrderByDescending(f => new FileInfo(f).CreationTime)
                    .ToList();
            }

            if (files.Any() == false)
            {
                return true;
            }

            foreach (string file in files)
            {
                // A failed upload throws its stored exception into the catch below, which ends
                // this directory's pass. Files already uploaded have been deleted, and the rest
                // are tried again next pass.
                FileUploadResult uploadResult = await info.Uploader(file);
                if (uploadResult.Success == false)
                {
                    throw uploadResult.Exception!;
                }

                _logger.LogDebug("Uploaded LogFile file '{File}'", file);
                File.Delete(file);
            }

            return true;
        }
        catch (Exception e)
        {
            // Any failure, including a null or missing directory, marks the pass as failed and
            // lengthens the next wait.
            _logger.LogError("Upload LogFile failed. {Exception}", e.Message);
            return false;
        }
    }
}
