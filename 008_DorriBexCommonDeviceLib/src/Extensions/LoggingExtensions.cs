using Microsoft.Extensions.Logging;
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
    }
}
