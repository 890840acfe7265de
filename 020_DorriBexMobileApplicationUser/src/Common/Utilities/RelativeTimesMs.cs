namespace DorriBex.Mobile.Application.User.Common.Utilities;

/// <summary>
/// Spans of time in milliseconds, e.g. for AppMinExecTime.
/// </summary>
public static class RelativeTimesMs
{
    public const int _1Second = 1000;
}
