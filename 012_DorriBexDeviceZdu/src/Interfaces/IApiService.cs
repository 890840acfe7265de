/*
 * Declares the device's cloud calls: provisioning plus fast, medium and slow sync, each an async
 * request/response wrapped in HttpCallResult, and it also inherits log uploading and disposal.
 */
using DorriBex.Common.Device.TransportLib.Messages;
using DorriBex.Common.Device.TransportLib.Model;
using DorriBex.Common.DeviceLib.Interfaces;
using DorriBex.Common.ZduLib.Messages.DataV3;

namespace DorriBex.Device.Zdu.Interfaces;

public interface IApiService : ILogUploader, IDisposable
{
    Task<HttpCallResult<ProvisioningResponseMessage>> Provision(ProvisioningRequestMessage request);
    Task<HttpCallResult<FastSyncV3ResponseMessage>> FastSyncAsync(FastSyncV3RequestMessage request);
    Task<HttpCallResult<MediumSyncV3ResponseMessage>> MediumSyncAsync(MediumSyncV3RequestMessage request);
    Task<HttpCallResult<SlowSyncV3ResponseMessage>> SlowSyncAsync(SlowSyncV3RequestMessage request);
}
