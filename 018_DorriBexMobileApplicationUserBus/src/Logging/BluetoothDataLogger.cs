/*
 * Adapts IAppLogger onto an IBluetoothLogger. Info, Debug, Warning, Error and Fatal map to
 * Microsoft.Extensions.Logging's Information, Debug, Warning, Error and Critical levels. Each
 * method forwards its message, or its format and arguments, unchanged to the matching Log*
 * extension.
 */
using Microsoft.Extensions.Logging;
using DorriBex.Mobile.Application.User.CommonLib.Abstractions.Logging;
using DorriBex.Mobile.BluetoothLib.Abstractions.Interfaces;

namespace DorriBex.Mobile.Application.User.BusinessLib.Logging;

public class BluetoothDataLogger : IAppLogger
{
    private readonly IBluetoothLogger _bluetoothLogger;

    public BluetoothDataLogger(IBluetoothLogger bluetoothLogger)
    {
        _bluetoothLogger = bluetoothLogger;
    }

    public void Info(string message)
    {
        _bluetoothLogger.LogInformation(message);
    }

    /// <summary>
    /// The format is treated as a message template. Placeholders are filled from arg by position,
    /// not by name, so "Scan {Mac}" with arg ["AA"] logs "Scan AA".
    /// </summary>
    public void Info(string format, params object[] arg)
    {
        _bluetoothLogger.LogInformation(format, arg);
    }

    public void Debug(string message)
    {
        _bluetoothLogger.LogDebug(message);
    }

    public void Debug(string format, params object[] arg)
    {
        _bluetoothLogger.LogDebug(format, arg);
    }

    public void Warning(string message)
    {
        _bluetoothLogger.LogWarning(message);
    }

    public void Warning(string format, params object[] arg)
    {
        _bluetoothLogger.LogWarning(format, arg);
    }

    public void Error(string message)
    {
        _bluetoothLogger.LogError(message);
    }

    public void Error(string format, params object[] arg)
    {
        _bluetoothLogger.LogError(format, arg);
    }

    /// <summary>
    /// Maps to Critical because Microsoft.Extensions.Logging has no Fatal level.
    /// </summary>
    public void Fatal(string message)
    {
        _bluetoothLogger.LogCritical(message);
    }

    public void Fatal(string format, params object[] arg)
    {
        _bluetoothLogger.LogCritical(format, arg);
    }
}
