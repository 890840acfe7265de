/*
 * A Serilog sink that renders each event with the supplied text formatter and writes it to the
 * Android log under one fixed tag. It picks the Android priority from the Serilog level.
 */
using Android.Util;

using Serilog.Core;
using Serilog.Events;
using Serilog.Formatting;

using System;
using System.IO;

namespace DorriBex.Mobile.CommonLib.Droid.Logging
{
  /// <summary>
  /// This provide a Logger to the Android Logging system
  /// </summary>
  public class AndroidLogSink : ILogEventSink
  {
    /// <summary>
    /// Supplied once through the constructor and used to render every event.
    /// </summary>
    readonly ITextFormatter _textFormatter;

    /// <summary>
    /// Constructur
    /// </summary>
    public AndroidLogSink(ITextFormatter textFormatter)
    {
      // Failing here means a missing formatter surfaces when the sink is built, not on the first
      // log call.
      if (textFormatter == null) throw new ArgumentNullException(nameof(textFormatter));

      _textFormatter = textFormatter;
    }

    /// <summary>
    /// The Emit method used to output information to the Android log
    /// </summary>
    public void Emit(LogEvent logEvent)
    {
      if (logEvent == null) throw new ArgumentNullException(nameof(logEvent));

      // Each event is rendered into a new StringWriter, so no text carries over between events.
      var renderSpace = new StringWriter();
      _textFormatter.Format(logEvent, renderSpace);

      // Every event uses this one tag, so filtering logcat by it shows all output from this sink.
      string AndroidTAG = "zec";

      switch (logEvent.Level)
      {
        case LogEventLevel.Debug:
          Log.Debug(AndroidTAG, renderSpace.ToString());
          break;
        case LogEventLevel.Verbose:
          Log.Verbose(AndroidTAG, renderSpace.ToString());
          break;
        case LogEventLevel.Information:
          Log.Info(AndroidTAG, renderSpace.ToString());
          break;
        case LogEventLevel.Warning:
          Log.Warn(AndroidTAG, renderSpace.ToString());
          break;
        case LogEventLevel.Error:
          Log.Error(AndroidTAG, renderSpace.ToString());
          break;
        case LogEventLevel.Fatal:
          // Fatal events go to Log.Wtf, the highest-severity logging call.
          Log.Wtf(AndroidTAG, renderSpace.ToString());
          break;
        default:
          // Any level outside the six named cases is written at Assert priority.
          Log.WriteLine(LogPriority.Assert, AndroidTAG, renderSpace.ToString());
          break;
      }
    }
  }
}
