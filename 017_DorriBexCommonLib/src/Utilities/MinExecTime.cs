using System.Diagnostics;

namespace DorriBex.CommonLib.Utilities;

/// <summary>
/// Holds Dispose until at least minMilliSeconds have passed since construction, so the work in a
/// using block never seems to end sooner than that.
/// </summary>
public class MinExecTime(int minMilliSeconds) : IDisposable
{
    readonly Stopwatch _watch = Stopwatch.StartNew();

    public void Dispose()
    {
        var left = minMilliSeconds - (int)_watch.ElapsedMilliseconds;
        if (left > 0) Thread.Sleep(left);
    }
}
