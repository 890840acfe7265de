namespace DorriBex.Mobile.CommonLib.Timers;

/// <summary>
/// Runs its action once, on a timer thread, when it has not been fed for the given time: every
/// Feed starts the wait again, so a burst of feeds (keystrokes) gives one run after the last. It
/// waits for nothing until first fed.
/// </summary>
public class WatchDogTimer
{
    private readonly int _milliseconds;
    private readonly Timer _timer;

    public WatchDogTimer(int milliseconds, Action action)
    {
        _milliseconds = milliseconds;
        _timer = new Timer(_ => action(), null, Timeout.Infinite, Timeout.Infinite);
    }

    public void Feed()
    {
        _timer.Change(_milliseconds, Timeout.Infinite);
    }
}
