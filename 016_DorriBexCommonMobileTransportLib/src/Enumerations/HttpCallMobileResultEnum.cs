namespace DorriBex.Common.Mobile.TransportLib.Enumerations;

public enum HttpCallMobileResultEnum
{
    Success,
    Timeout,
    HttpError,
        
    /// <summary>
    /// This is the initial HTML page response being returned from the server
    /// </summary>
    ServerError,
        
    /// <summary>
    /// The members above take 0 to 3; ForceLogout is fixed at 101.
    /// </summary>
    ForceLogout = 101,

    // The names 025's queue service gives the same outcomes: reached and accepted, refused by the
    // server, not reached (timeout or a broken connection).
    CallSucceeded = Success,
    ErrorFromServer = ServerError,
    CallFailed = Timeout,
}
