/*
 * HTTP client contract: Provision returns its response wrapped in HttpCallResult, log upload comes
 * from ILogUploader, and the service must be disposed.
 */
using System;
using System.Threading.Tasks;
using DorriBex.Common.DeviceLib.Interfaces;
using DorriBex.Common.TransportLib.Model;
using DorriBex.Common.ZIULib.Messages;

namespace DorriBex.Device.ZIU.Weather.AU.Interfaces
{
    public interface IAPIService : ILogUploader, IDisposable
    {
        Task<HttpCallResult<ProvisioningResponseMessage>> Provision(ProvisioningRequestMessage request);
    }
}
