namespace DorriBex.Common.Device.TransportLib.Enumerations;

/// <summary>
/// Http call result
/// </summary>
public enum HttpCallResultEnum
{
    /// <summary>
    /// Everything is OK
    /// </summary>
    Success,
    /// <summary>
    /// Could not connect within the required timeout
    /// </summary>
    Timeout,
    /// <summary>
    /// The http call returned an error
    /// </summary>
    HttpError,
    HttpPostError = HttpError,
    /// <summary>
    /// The server returned a generic error
    /// </summary>
    ServerError,
    GeneralError = ServerError,
    /// <summary>
    /// The credentials provided were unauthorised
    /// </summary>
    UnAuthorised,
    Unauthorized = UnAuthorised,
}
