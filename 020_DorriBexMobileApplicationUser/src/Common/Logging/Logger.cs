/*
 * Wraps a Serilog logger as a Microsoft.Extensions.Logging logger with a category name. It exposes
 * that one implementation through the sync, Bluetooth, detection and general logger interfaces, so
 * each consumer can be injected with its own interface type. Log, IsEnabled and BeginScope forward
 * straight to the wrapped logger.
 */
using System;
using Microsoft.Extensions.Logging;
using Serilog;
using Serilog.Core;
using Serilog.Extensions.Logging;
using DorriBex.Mobile.Application.User.CommonLib.Abstractions.Logging;

namespace DorriBex.Mobile.Application.User.Common.Logging
{
    public class Logger : ISyncLogger, IBluetoothLogger, IDetectionLogger, IGeneralLogger
    {
        private readonly Microsoft.Extensions.Logging.ILogger _baseLogger;

        public Logger(Serilog.Core.Logger baseLogger, string name)
        {
            // A provider is built per Logger instance, and the name becomes the category attached
            // to every event this instance writes.
            _baseLogger = new SerilogLoggerProvider(baseLogger).CreateLogger(name);
        }

        public void Log<TState>(LogLevel logLevel, EventId eventId, TState state, Exception exception, Func<TState, Exception, string> formatter)
        {
            _baseLogger.Log(logLevel, eventId, state, exception, formatter);
        }

        public bool IsEnabled(LogLevel logLevel)
        {
            return _baseLogger.IsEnabled(logLevel);
        }

        public IDisposable BeginScope<TState>(TState state)
        {
            return _baseLogger.BeginScope(state);
        }
    }
}
