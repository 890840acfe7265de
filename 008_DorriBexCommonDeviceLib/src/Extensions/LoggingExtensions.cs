using Microsoft.Extensions.Logging;
using Serilog;
using Serilog.Configuration;
using Serilog.Formatting;
using DorriBex.Common.DeviceLib.Interfaces;

namespace DorriBex.Common.DeviceLib.Extensions
{
    public static class LoggingExtensions
    {
        /// <summary>
        /// Adds the context's correlation id to everything logged until the result is disposed.
        /// </summary>
        public static IDisposable CorrelationScope(this Microsoft.Extensions.Logging.ILogger logger, ICorrelationContext correlationContext)
        {
            return logger.BeginScope(new Dictionary<string, object> { ["CorrelationId"] = correlationContext.Id });
        }

        /// <summary>
        /// The rolling log file sink the log upload works on.
        /// </summary>
        public static LoggerConfiguration ZBFile(this LoggerSinkConfiguration sinkConfiguration, ITextFormatter formatter, string path,
            long? fileSizeLimitBytes, bool rollOnFileSizeLimit, int? retainedFileCountLimit)
        {
            return sinkConfiguration.File(formatter, path, fileSizeLimitBytes: fileSizeLimitBytes, rollOnFileSizeLimit: rollOnFileSizeLimit,
                retainedFileCountLimit: retainedFileCountLimit);
        }
    }
}
