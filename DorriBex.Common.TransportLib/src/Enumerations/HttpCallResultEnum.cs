namespace DorriBex.Common.TransportLib.Enumerations;

/// <summary>
/// Outcome of an http call.
/// </summary>
public enum HttpCallResultEnum
{
    Success,
    Unauthorized,
    UnknownError,
}
