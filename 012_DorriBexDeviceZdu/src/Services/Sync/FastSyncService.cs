/*
 * Keeps presence data on the device in step with the server through the fast sync API call. Each
 * of four topics triggers Sync on a scoped instance of the service. The generic base class
 * ZduSyncServiceBase holds the sync flow and calls into the overrides here: SyncEnabled gates the
 * sync, Request_Fill stores the saved presence sync level in the request, ApiMethod names the
 * call, and Response_Process applies any presences that come back.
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
public class FastSyncService : ZduSyncServiceBase<IFastSyncService, FastSyncV3RequestMessage, FastSyncV3ResponseMessage>, IFastSyncService, IAutoInitialise
{
    private readonly IServiceProvider _serviceProvider;
    private readonly IApiService _apiService;

    public FastSyncService(IServiceProvider serviceProvider, ILogger logger, IApiService apiService) : base(serviceProvider, logger)
    {
        _serviceProvider = serviceProvider;
        _apiService = apiService;
    }

    /// <summary>
    /// Runs without an instance, so each subscription names both the concrete type and the
    /// interface. An IoT connection, an explicit fast sync request, provisioning and app start each
    /// lead to Sync.
    /// </summary>
    private static void Initialise(IScopedTopicSubscriber topicSubscriber, ILogger logger)
    {
        topicSubscriber.Subscribe<FastSyncService, IFastSyncService, IotConnectedTopic>(x => x.Sync);
        topicSubscriber.Subscribe<FastSyncService, IFastSyncService, FastSyncTopic>(x => x.Sync);
        topicSubscriber.Subscribe<FastSyncService, IFastSyncService, ProvisionedTopic>(x => x.Sync);
        topicSubscriber.Subscribe<FastSyncService, IFastSyncService, AppRunningTopic>(x => x.Sync);

        logger.LogDebug("FastSyncService Initialised");
    }

    protected override Func<FastSyncV3RequestMessage, Task<HttpCallResult<FastSyncV3ResponseMessage>>> ApiMethod => _apiService.FastSyncAsync;

    /// <summary>
    /// Both flags must be true, so a device that is provisioned but not for IoT skips this sync.
    /// </summary>
    protected override bool SyncEnabled => _provisioningConfig.IsProvisioned && _provisioningConfig.ProvisionedForIot;

    protected override bool Request_Fill(FastSyncV3RequestMessage request)
    {
        // The repository is resolved in its own scope, and that scope is disposed when the method
        // returns.
        using var scope = _serviceProvider.CreateScope();

        var syncRepository = scope.ServiceProvider.GetRequiredService<IDBSyncRepository>();
        request.PresenceSyncLevel = syncRepository.SyncLevel_GetLongFor(_syncLevelKey_Presence);

        return true;
    }

    protected override bool Response_Process(FastSyncV3ResponseMessage response)
    {
        // A null or empty list leaves local presence data untouched, and the method returns true
        // in every case.
        if (response.Presences != null && response.Presences.Count > 0)
            PresenceSync(response.Presences);

        return true;
    }
}
