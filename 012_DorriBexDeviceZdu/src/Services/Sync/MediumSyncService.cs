/*
 * Keeps temporary user access data on the device in step with the server through the medium sync
 * API call. It mirrors the fast sync service and carries a different payload. An IoT connection, a
 * medium sync request, provisioning and app start each trigger Sync on a scoped instance. The base
 * class then uses SyncEnabled as a gate, takes the request from Request_Fill, sends it through
 * ApiMethod and hands the reply to Response_Process.
 */
using DorriBex.CommonLib.DependencyInjection;
using Microsoft.Extensions.DependencyInjection;
using Microsoft.Extensions.Logging;
using System;
using System.Linq.Expressions;
using System.Threading.Tasks;
using DorriBex.Common.DeviceLib.Interfaces;
using DorriBex.Common.DeviceLib.Topics;
using DorriBex.Common.Device.TransportLib.Model;
using DorriBex.Common.ZduLib.Messages.DataV3;
using DorriBex.Device.Zdu.Interfaces;
using DorriBex.Device.Zdu.Interfaces.Sync;
using DorriBex.Device.Zdu.Services.Base;
using DorriBex.Device.Zdu.Topics;

namespace DorriBex.Device.Zdu.Services.Sync;

[RegisterScoped]
public class MediumSyncService : ZduSyncServiceBase<IMediumSyncService, MediumSyncV3RequestMessage, MediumSyncV3ResponseMessage>, IMediumSyncService, IAutoInitialise
{
    private readonly IServiceProvider _serviceProvider;
    private readonly IApiService _apiService;

    public MediumSyncService(IServiceProvider serviceProvider, ILogger logger, IApiService apiService) : base(serviceProvider, logger)
    {
        _serviceProvider = serviceProvider;
        _apiService = apiService;
    }

    /// <summary>
    /// Static, so each subscription names the concrete class to build and the interface whose Sync
    /// is bound. MediumSyncTopic is the only topic not shared with the fast sync service.
    /// </summary>
    private static void Initialise(IScopedTopicSubscriber topicSubscriber, ILogger logger)
    {
        topicSubscriber.Subscribe<MediumSyncService, IMediumSyncService, IotConnectedTopic>(x => x.Sync);
        topicSubscriber.Subscribe<MediumSyncService, IMediumSyncService, MediumSyncTopic>(x => x.Sync);
        topicSubscriber.Subscribe<MediumSyncService, IMediumSyncService, ProvisionedTopic>(x => x.Sync);
        topicSubscriber.Subscribe<MediumSyncService, IMediumSyncService, AppRunningTopic>(x => x.Sync);

        logger.LogDebug("MediumSyncService Initialised");
    }

    protected override Func<MediumSyncV3RequestMessage, Task<HttpCallResult<MediumSyncV3ResponseMessage>>> ApiMethod => _apiService.MediumSyncAsync;

    /// <summary>
    /// Uses the same gate as fast sync: the device must be provisioned and provisioned for IoT.
    /// </summary>
    protected override bool SyncEnabled => _provisioningConfig.IsProvisioned && _provisioningConfig.ProvisionedForIot;

    protected override bool Request_Fill(MediumSyncV3RequestMessage request)
    {
        // Creates a short-lived scope so the repository is resolved fresh for each request and
        // released right after.
        using var scope = _serviceProvider.CreateScope();

        var syncRepository = scope.ServiceProvider.GetRequiredService<IDBSyncRepository>();
        // The stored level for the temporary access key goes into the request. The inherited key
        // is separate from the presence key that fast sync uses.
        request.AccessTemporarySyncLevel = syncRepository.SyncLevel_GetLongFor(_syncLevelKey_UserTemporaryAccess);

        return true;
    }

    protected override bool Response_Process(MediumSyncV3ResponseMessage response)
    {
        // Applies the returned access records only when there is at least one, and reports success
        // either way.
        if (response.AccessTemporary != null && response.AccessTemporary.Count > 0)
            UserTemporaryAccessSync(response.AccessTemporary);

        return true;
    }
}
