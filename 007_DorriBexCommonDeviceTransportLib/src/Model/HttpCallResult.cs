using DorriBex.Common.Device.TransportLib.Enumerations;
using DorriBex.Common.Device.TransportLib.Messages.Base;

namespace DorriBex.Common.Device.TransportLib.Model;

/// <summary>
/// Represents an http call result
/// </summary>
/// <typeparam name="R">The result message, which is here a device response message</typeparam>
public class HttpCallResult<R> where R : DeviceResponseMessageBase
{
    /// <summary>
    /// Gets the response if the request was sucessful
    /// </summary>
    public R Response { get; private set; }

    /// <summary>
    /// Gets the result
    /// </summary>
    public HttpCallResultEnum Result { get; private set; }

    /// <summary>
    /// Gets whether the result was sucessful
    /// </summary>
    public bool IsSuccessful { get { return Result == HttpCallResultEnum.Success; } }

    /// <summary>
    /// Constructor
    /// </summary>
    /// <param name="result">The result</param>
    public HttpCallResult(HttpCallResultEnum result)
    {
        // Response stays null on this path, so callers must check IsSuccessful before reading it.
        Result = result;
    }

    /// <summary>
    /// Constructor, takes a response message
    /// </summary>
    /// <param name="response">The response</param>
    public HttpCallResult(R response)
    {
        // A received response always counts as Success here, even when its own Result field
        // reports a device-side error.
        Result = HttpCallResultEnum.Success;
        Response = response;
    }
}
