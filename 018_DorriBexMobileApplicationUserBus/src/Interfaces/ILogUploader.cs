namespace DorriBex.Mobile.Application.User.BusinessLib.Interfaces;

/// <summary>
/// Provides operations to manage upload any staged log files since the last periodic run
/// </summary>
public interface ILogUploader
{
    /// <summary>
    /// Immediately run the process (i.e. forced instead of waiting for the periodic cycle)
    /// </summary>
    void ProcessNow();
}
