using Serilog.Events;
using Serilog.Formatting;
using Serilog.Formatting.Json;

namespace DorriBex.Common.DeviceLib.Formatters
{
    /// <summary>
    /// One JSON object per log event and line, with the rendered message, for the uploaded log files.
    /// </summary>
    public class JsonLogFormatter : ITextFormatter
    {
        private readonly JsonFormatter _formatter = new JsonFormatter(renderMessage: true);

        public void Format(LogEvent logEvent, TextWriter output)
        {
            _formatter.Format(logEvent, output);
        }
    }
}
