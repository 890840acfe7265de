/*
 * Logging contract with five severity levels, each taking either a finished message or a composite
 * format string with arguments, plus Error overloads that also take an exception. ConsoleAppLogger
 * implements it by writing to standard output.
 */
using System;

namespace DorriBex.Mobile.DetectionLib.Interfaces
{
    public interface IAppLogger
    {

        void Debug(string message);
        void Debug(string format, params object[] arg);

        void Info(string message);
        void Info(string format, params object[] arg);

        void Warning(string message);
        void Warning(string format, params object[] arg);

        void Error(string message);
        void Error(string format, params object[] arg);


        void Error(Exception ex, string message);
        void Error(Exception ex, string format, params object[] arg);

        void Fatal(string message);
        void Fatal(string format, params object[] arg);
    }

}
