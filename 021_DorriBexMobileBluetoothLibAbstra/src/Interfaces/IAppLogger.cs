/*
 * Defines a logging contract with five severity levels, Info, Debug, Warning, Error and Fatal,
 * each taking either a plain message or a format string plus params arguments.
 */
namespace DorriBex.Mobile.BluetoothLib.Abstractions.Interfaces
{
    public interface IAppLogger
    {
        void Info(string message);
        void Info(string format, params object[] arg);
        void Debug(string message);
        void Debug(string format, params object[] arg);
        void Warning(string message);
        void Warning(string format, params object[] arg);
        void Error(string message);
        void Error(string format, params object[] arg);
        void Fatal(string message);
        void Fatal(string format, params object[] arg);
    }
}
