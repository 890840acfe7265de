/*
 * Declares the client contract for calls to a remote HTTP API. Each of the five async methods
 * takes a versioned V1 request message and yields an HttpCallResult typed to its matching response
 * message. Implementations must also satisfy ILogUploader and IDisposable, and return a text dump
 * as a list of strings.
 */
using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using DorriBex.Common.Device.TransportLib.Model;
using DorriBex.Common.ZIULib.Messages.DataV1;

namespace DorriBex.Device.ZIU.Entervo.Interfaces
{
    public interface IAPIService : DorriBex.Common.DeviceLib.Interfaces.ILogUploader, IDisposable
    {
        Task<HttpCallResult<SettingSyncV1ResponseMessage>> SettingSyncAsync(SettingSyncV1RequestMessage request);
        Task<HttpCallResult<EventHashSyncV1ResponseMessage>> EventHashSyncAsync(EventHashSyncV1RequestMessage request);
        Task<HttpCallResult<MovementHashSyncV1ResponseMessage>> MovementHashSyncAsync(MovementHashSyncV1RequestMessage request);
        Task<HttpCallResult<DataPushV1ResponseMessage>> DataPushAsync(DataPushV1RequestMessage request);
        Task<HttpCallResult<PaymentHashSyncV1ResponseMessage>> PaymentHashSyncAsync(PaymentHashSyncV1RequestMessage request);
        List<string> Dump();
    }
}
