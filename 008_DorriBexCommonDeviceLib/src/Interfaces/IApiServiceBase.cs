/*
 * Contract for sending device request messages to a server and reading typed responses, plus
 * provisioning and a diagnostics dump. Callers choose whether a request is signed, and set a
 * timeout and extra headers for each call.
 */
using System.Collections.Generic;
using System.Threading.Tasks;
using DorriBex.Common.Device.TransportLib.Messages;
using DorriBex.Common.Device.TransportLib.Messages.Base;
using DorriBex.Common.Device.TransportLib.Model;

namespace DorriBex.Common.DeviceLib.Interfaces

{
    #region IApiServiceBase
    public interface IApiServiceBase
    {
        Task<HttpCallResult<Res>> PostAsync<Req, Res>(string endPoint, Req requestData, int timeoutMS, IDictionary<string, string> headers)
         where Req : DeviceRequestMessageBase
         where Res : DeviceResponseMessageBase;

        /// <summary>
        /// In ApiServiceBase, sign set to true adds a signature header to the request and then
        /// rejects any response whose signature fails to verify.
        /// </summary>
        Task<HttpCallResult<Res>> PostAsync<Req, Res>(string endPoint, Req requestData, int timeoutMS, IDictionary<string, string> headers, bool sign)
         where Req : DeviceRequestMessageBase
         where Res : DeviceResponseMessageBase;


        Task<HttpCallResult<ProvisioningResponseMessage>> Provision(ProvisioningRequestMessage request);
        List<string> Dump();
    }
    #endregion
}
