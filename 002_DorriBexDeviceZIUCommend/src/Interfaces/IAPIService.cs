/*
 * API client contract: it adds log upload from ILogUploader, a Dump that returns text lines, and
 * setting sync, data push and intercom statistic hash sync calls, each wrapped in an
 * HttpCallResult.
 */
using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using DorriBex.Common.DeviceLib.Interfaces;
using DorriBex.Common.Device.TransportLib.Model;
using DorriBex.Common.ZIULib.Messages.DataV1;

namespace DorriBex.Device.ZIU.Commend.Interfaces
{
    public interface IAPIService : ILogUploader, IDisposable
    {
        List<string> Dump();
        Task<HttpCallResult<SettingSyncV1ResponseMessage>> SettingSyncAsync(SettingSyncV1RequestMessage request);
        Task<HttpCallResult<DataPushV1ResponseMessage>> DataPushAsync(DataPushV1RequestMessage request);
        Task<HttpCallResult<PaymentHashSyncV1ResponseMessage>> IntercomStatisticHashSyncAsync(PaymentHashSyncV1RequestMessage request);
    }
}
