using System.Text.Json.Serialization;
using DorriBex.Common.Mobile.TransportLib.Enumerations;
using DorriBex.Common.Mobile.TransportLib.Messages.Base;


namespace DorriBex.Mobile.CommonLib.Abstractions.Results
{
    public class HttpCallMobileResult<R> where R : MobileResponseMessageBase
    {
        public R Response { get; private set; }

        public HttpCallMobileResultEnum HttpResult { get; private set; }

        /// <summary>
        /// Used for non-Success outcomes; Response stays null, so check HttpResult before reading it.
        /// </summary>
        public HttpCallMobileResult(HttpCallMobileResultEnum result)
        {
            HttpResult = result;
        }
        /// <summary>
        /// A received response always marks the call Success.
        /// </summary>
        public HttpCallMobileResult(R response)
        {
            HttpResult = HttpCallMobileResultEnum.Success;
            Response = response;
        }
    }

}
