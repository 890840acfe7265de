/*
 * Contract for sending device request messages to a server endpoint over HTTP and receiving typed
 * responses wrapped in HttpCallResult, with a per-call timeout in milliseconds and extra headers.
 * Provision is a dedicated call for the provisioning exchange, and Dump returns state as lines of
 * text.
 */
using System.Collections.Generic;
using System.Threading.Tasks;
using DorriBex.Common.Device.TransportLib.Messages;
using DorriBex.Common.Device.TransportLib.Messages.Base;
using DorriBex.Common.Device.TransportLib.Model;

namespace DorriBex.Common.DeviceLib.Interfaces
{
  public interface IAPIServiceBase
  {
    Task<HttpCallResult<Res>> PostAsync<Req, Res>(string endPoint, Req requestData, int timeoutMS, IDictionary<string, string> headers) where Res : DeviceResponseMessageBase where Req : DeviceRequestMessageBase;

    Task<HttpCallResult<Res>> PostAsync<Req, Res>(string endPoint, Req requestData, int timeoutMS, IDictionary<string, string> headers, bool sign) where Res : DeviceResponseMessageBase where Req : DeviceRequestMessageBase;

    Task<HttpCallResult<ProvisioningResponseMessage>> Provision(ProvisioningRequestMessage request);
    List<string> Dump();
  }
}
