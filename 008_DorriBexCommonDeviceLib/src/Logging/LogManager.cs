/*
 * Uploads finished log files from the configured log directory in the background, and builds the
 * Serilog configuration that writes those files. Initialise must run first: it sets the directory
 * and starts an endless loop. Each pass of the loop uploads and deletes every file except the
 * newest, then waits, and the wait grows after failed passes. The static builder uses no instance
 * state.
 */
using Microsoft.Extensions.DependencyInjection;
using Microsoft.Extensions.Logging;
using Serilog;
using DorriBex.Common.DeviceLib.Extensions;
using DorriBex.Common.DeviceLib.Formatters;
using DorriBex.Common.DeviceLib.Interfaces;
using ILogger = Microsoft.Extensions.Logging.ILogger;

namespace DorriBex.Common.DeviceLib.Logging;

public class LogManager : ILogManager
{

    /// <summary>
    /// After a successful pass the wait is this base value; each failed pass doubles it up to the
    /// cap below: 20000, 40000, 80000, 160000, then 300000 instead of 320000.
    /// </summary>
    private const int FILES_UPLOAD_RETRY_INTERVAL_MS = 20000;  //20 Secs
    private const int FILES_UPLOAD_RETRY_INTERVAL_MS_MAX = 300000;  //5 Mins

    private const string LOG_FILE_NAME_FORMAT_DATETIME_FORMAT = "yyyyMMdd_HHmmss";
    private const string LOG_FILE_EXT = "log";

    private ILogConfig _logConfig;
    private readonly IServiceProvider _serviceProvider;
    private string? _logDirectory = null;
    private readonly ILogger _logger;

    public LogManager(ILogConfig logConfig, Microsoft.Extensions.Logging.ILogger logger, IServiceProvider serviceProvider)
    {
        _logConfig = logConfig;
        _serviceProvider = serviceProvider;
        _logger = logger;
    }

    public void Initialise()
    {
        _logDirectory = _logConfig.LogPath;

        if (!System.IO.Directory.Exists(_logDirectory))
            System.IO.Directory.CreateDirectory(_logDirectory);

        // Process is not awaited, so Initialise returns at once; only a fault that escapes the
        // loop is logged, and that ends the loop.
        Process().ContinueWith(t => { _logger.LogError(t.Exception, "Error processing LogFiles"); }, TaskContinuationOptions.OnlyOnFaulted);
    }

    private async Task Process()
    {
        int interval = FILES_UPLOAD_RETRY_INTERVAL_MS;

        while (true)
        {
            bool result = await UploadLogFiles();

            // Any success resets the wait to the base, so backoff builds only over consecutive
            // failing passes.
            if (result)
                interval = FILES_UPLOAD_RETRY_INTERVAL_MS;
            else
                interval *= 2;

            interval = Math.Min(interval, FILES_UPLOAD_RETRY_INTERVAL_MS_MAX);

            await Task.Delay(interval);
        }
    }

    private async Task<bool> UploadLogFiles()
    {
        // Disabled upload counts as success and keeps the base interval.
        if (_logConfig.DisableLogUpload) return true;

        try
        {
            // Newest first by creation time and skipping one leaves the most recent file in place;
            // with zero or one file the list is empty and the pass succeeds.
            var files = System.IO.Directory.EnumerateFiles(_logDirectory!)
                 .OrderByDescending(f => new System.IO.FileInfo(f).CreationTime)
                 .Skip(1)
                 .ToList();     //skip the most recent file

            if (!files.Any()) return true;

            bool hasError = false;
            using (var scope = _serviceProvider.CreateScope())
            {
                using var cs = scope.ServiceProvider.GetRequiredService<ILogger>().CorrelationScope(scope.ServiceProvider.GetRequiredService<ICorrelationContext>());

                var apiService = scope.ServiceProvider.GetRequiredService<ILogUploader>();
                foreach (var file in files)
                {
                    try
                    {
                        var result = await apiService.LogFileUploadAsync(file);
                        // A failed result is rethrown so the per-file catch marks the pass failed,
                        // skips the delete and keeps the file for the next pass.
                        if (!result.Success)
                            throw result.Exception!;

                        _logger.LogDebug("Uploaded log file '{File}'", file);
                        System.IO.File.Delete(file);
                    }
                    catch (Exception)
                    {
                        hasError = true;
                    }
                }
            }

            return !hasError;
        }
        catch (Exception)
        {
            //Unexpected Error - do nothing
            return false;
        }
    }

    /// <summary>
    /// Logs at Debug and above to the console and to a JSON file named with the local time in
    /// yyyyMMdd_HHmmss plus .log, set once per call; Serilog rolls at the size limit and keeps at
    /// most 31 files.
    /// </summary>
    public static LoggerConfiguration GetLoggerConfigurationWithSinks(ILogConfig logConfig)
    {
        var logFilePath = logConfig.LogPath;
        var filename = DateTime.Now.ToString(LOG_FILE_NAME_FORMAT_DATETIME_FORMAT) + "." + LOG_FILE_EXT;
        var fullUrl = $"{logFilePath}/{filename}";

        LoggerConfiguration loggerConfiguration = new LoggerConfiguration()
            .MinimumLevel.Debug()
            .WriteTo.Console(outputTemplate: "[{Timestamp:HH:mm:ss} {Level:u3}] {Message:lj}{NewLine}{Exception}")
            .WriteTo.File(new JsonLogFormatter(), fullUrl, fileSizeLimitBytes: logConfig.LogFileSizeLimitBytes, rollOnFileSizeLimit: true, retainedFileCountLimit: 31);

        return loggerConfiguration;
    }

}
