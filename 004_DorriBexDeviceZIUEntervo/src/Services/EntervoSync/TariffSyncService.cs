/*
 * Sends pending tariffs from the local database as TariffDetailMessage entries and deletes the
 * sent ones after a successful push. Unlike the cache-backed sync services, it reads and deletes
 * through IDBRepository, opening a fresh DI scope in each call. The list of tariffs added by
 * Sync_Data carries over to Sync_Success, so both calls must run on one instance.
 */
using Microsoft.Extensions.DependencyInjection;
using Microsoft.Extensions.Logging;
using DorriBex.Common.DeviceLib.Attributes;
using DorriBex.Common.ZIULib.Messages;
using DorriBex.Device.ZIU.Entervo.DAL.DO;
using DorriBex.Device.ZIU.Entervo.Interfaces;

namespace DorriBex.Device.ZIU.Entervo.Services.EntervoSync;

[ServiceLifeTimeMustBe(ServiceLifetime.Scoped)]
public class TariffSyncService : IEntervoSyncService
{
    private readonly ILogger _logger;
    private readonly IServiceProvider _serviceProvider;
    private readonly List<EntervoTariffDO> _itemsProcessed = new();


    public TariffSyncService(ILogger logger, IServiceProvider serviceProvider)
    {
        _logger = logger;
        _serviceProvider = serviceProvider;
    }

    /// <inheritdoc />
    public void Initialise()
    {
        _logger.LogDebug($"{nameof(TariffSyncService)} Initialised");
    }

    /// <inheritdoc />
    public void Sync_Data(SyncContext context)
    {
        // The scope is disposed on every exit, including the early returns below.
        using (var scope = _serviceProvider.CreateScope())
        {
            //get database repository
            var repo = scope.ServiceProvider.GetRequiredService<IDBRepository>();

            // Fetches a batch bounded by SyncObjectCount; when it is empty, the method returns and
            // no tariffs are added.
            var dataCollection = repo.EntervoTariffs_Get(context.SyncObjectCount);
            if (!dataCollection.Any())
            {
                return;
            }

            foreach (var data in dataCollection)
            {
                var processedRecord = new TariffDetailMessage();
                processedRecord.Details = data.Details;
                processedRecord.TariffCode = data.Code.ToString();

                //check if added will exceed size
                if (!context.CanFitMessage(processedRecord))
                {
                    // The first tariff that does not fit ends the batch, and it stays in the
                    // database for a later push.
                    return;
                }

                //track what we have processed
                _itemsProcessed.Add(data);

                //record it
                context.Request.Tariffs.Add(processedRecord);
            }
        }
    }

    /// <inheritdoc />
    public void Sync_Success(SyncContext context)
    {
        if (_itemsProcessed.Any())
        {
            // Deletion runs in a new scope, so the tariff objects fetched in Sync_Data are passed
            // to a repository from a different scope.
            using (var scope = _serviceProvider.CreateScope())
            {
                //get database repository
                var repo = scope.ServiceProvider.GetRequiredService<IDBRepository>();
                foreach (var entervoTariff in _itemsProcessed)
                {
                    //only delete tariffs synced
                    repo.EntervoTariff_Delete(entervoTariff);
                }

                //if repository still has records then enable retrieve
                if (repo.EntervoTariffs_Count() > 0)
                {
                    context.HasMoreData_Set();
                }
            }
        }
    }
}
