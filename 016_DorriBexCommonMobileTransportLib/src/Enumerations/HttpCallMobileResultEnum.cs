namespace DorriBex.Common.Mobile.TransportLib.Enumerations;

public enum HttpCallMobileResultEnum
{
    Success,
    CallSucceeded = Success,
    Timeout,
    /// <summary>
    /// The call failed on the way (no connection, a broken send or an unreadable answer).
    /// </summary>
    HttpError,
    Failed = HttpError,
    CallFailed = HttpError,
    NetworkFailed = HttpError,
    NoNetworkConnection = HttpError,
        
    /// <summary>
    /// This is the initial HTML page response being returned from the server
    /// </summary>
    ServerError,
    ErrorFromServer = ServerError,

    /// <summary>
    /// The server is down for maintenance (its answer carried PopupMessage).
    /// </summary>
    Maintenance,
    PayloadValidationError,
    UnknownError,
        
    /// <summary>
    /// The members above take 0 to 6; ForceLogout is fixed at 101.
    /// </summary>
    ForceLogout = 101,
}
