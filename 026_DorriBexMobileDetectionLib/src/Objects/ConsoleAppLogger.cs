/*
 * Writes each log call as one console line prefixed by a severity tag: D, I, W, E, or X for fatal.
 */
using DorriBex.Mobile.DetectionLib.Interfaces;
using System;

namespace DorriBex.Mobile.DetectionLib.Objects
{
    public class ConsoleAppLogger : IAppLogger
    {
        public void Debug(string message)
        {
            // The single-message overloads put a tab after the tag and print the text literally,
            // so any braces in it are not treated as placeholders.
            Console.WriteLine(string.Format("[D]\t{0}", message));
        }

        public void Debug(string format, params object[] arg)
        {
            // The format overloads insert the caller's format after the tag with no tab, then
            // Console.WriteLine fills its placeholders from arg, so a placeholder index beyond the
            // arguments throws FormatException.
            Console.WriteLine(string.Format("[D]{0}", format), arg);
        }

        public void Error(string message)
        {
            Console.WriteLine(string.Format("[E]\t{0}", message));
        }

        public void Error(string format, params object[] arg)
        {
            Console.WriteLine(string.Format("[E]{0}", format), arg);
        }

        public void Error(Exception ex, string message)
        {
            Console.WriteLine(string.Format("[E]\t{0}", message));
        }

        public void Error(Exception ex, string format, params object[] arg)
        {
            Console.WriteLine(string.Format("[E]{0}", format), arg);
        }

        public void Fatal(string message)
        {
            Console.WriteLine(string.Format("[X]\t{0}", message));
        }

        public void Fatal(string format, params object[] arg)
        {
            Console.WriteLine(string.Format("[X]{0}", format), arg);
        }

        public void Info(string message)
        {
            Console.WriteLine(string.Format("[I]\t{0}", message));
        }

        public void Info(string format, params object[] arg)
        {
            Console.WriteLine(string.Format("[I]{0}", format), arg);
        }

        public void Warning(string message)
        {
            Console.WriteLine(string.Format("[W]\t{0}", message));
        }

        public void Warning(string format, params object[] arg)
        {
            Console.WriteLine(string.Format("[W]{0}", format), arg);
        }
    }
}
