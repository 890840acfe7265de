/*
 * Holds an http call's outcome: the response constructor always sets Success, while the enum
 * constructor leaves Response null, even when given Success.
 */
using DorriBex.Common.TransportLib.Enumerations;
using DorriBex.Common.TransportLib.Messages;

namespace DorriBex.Common.TransportLib.Model;

/// <summary>
/// An http call's outcome, with the response when it succeeded.
/// </summary>
public class HttpCallResult<R> where R : ResponseMessageBase
{
    public R Response { get; private set; }

    public HttpCallResultEnum Result { get; private set; }

    public bool IsSuccessful => Result == HttpCallResultEnum.Success;

    public HttpCallResult(HttpCallResultEnum result)
    {
        Result = result;
    }

    public HttpCallResult(R response)
    {
        Result = HttpCallResultEnum.Success;
        Response = response;
    }
}
