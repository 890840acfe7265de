namespace DorriBex.Mobile.Application.User.BusinessLib.Interfaces;

/// <summary>
/// Implement to expose high level app state data
/// </summary>
public interface IAppState
{
    /// <summary>
    /// Read-only flags that gate behaviour such as opening and scanning.
    /// </summary>
    bool CreditCardInvalid { get; }
    bool UserLoggedIn { get; }
    bool CurrentAppVersionBlacklisted { get; }
    bool AppInForeground { get; }
}
