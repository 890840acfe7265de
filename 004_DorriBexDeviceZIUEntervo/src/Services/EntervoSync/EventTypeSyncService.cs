/*
 * Sends pending event types from the local repository as EventTypeDetailMessage entries and
 * deletes them once the sync succeeds. Sync_Data fetches up to context.SyncObjectCount records in
 * a fresh DI scope and adds messages while the context has room, remembering each one added.
 * Sync_Success opens another scope, deletes the remembered records and sets the more-data flag if
 * any remain.
 */
using Microsoft.Extensions.DependencyInjection;
using Microsoft.Extensions.Logging;
using DorriBex.Common.DeviceLib.Attributes;
using DorriBex.Common.ZIULib.Messages;
using DorriBex.Device.ZIU.Entervo.DAL.DO;
using DorriBex.Device.ZIU.Entervo.Interfaces;
namespace DorriBex.Device.ZIU.Entervo.Services.EntervoSync;
/// <summary> The event type sync service</summary>
/// <seealso cref="IEntervoSyncService" />
[ServiceLifeTimeMustBe(ServiceLifetime.Scoped)]
public class EventTypeSyncService(ILogger logger, IServiceProvider serviceProvider) : IEntervoSyncService
{
    private readonly ILogger _logger = logger;
    private readonly IServiceProvider _serviceProvider = serviceProvider;
    private readonly List<EntervoEventTypeDO> _itemsProcessed = [];
    /// <summary>Initialises this instance.</summary>
    public void Initialise() => _logger.LogDebug("TariffSyncService Initialised");
    /// <summary> Synchronization data</summary>
    /// <param name="context">The context.</param>
    public void Sync_Data(SyncContext context)
    {
        // The repository comes from a scope that is disposed when this method returns, so it is
        // not held between Sync_Data and Sync_Success.
        using var scope = _serviceProvider.CreateScope();
        var items = scope.ServiceProvider.GetRequiredService<IDBRepository>().EntervoEventTypes_Get(context.SyncObjectCount);
        if (!items.Any())
            return;

        foreach (var item in items)
        {
            var rel = new EventTypeDetailMessage();
            // The message carries the code as text, converted from the stored value.
            rel.Code = item.Code.ToString();
            rel.Text = item.Details;
            // The first event type that does not fit, and every one after it, stays stored for the
            // next run.
            if (!context.CanFitMessage(rel))
                break;

            _itemsProcessed.Add(item);
            context.Request.EventTypes.Add(rel);
        }
    }
    /// <summary>Sync successful.</summary>
    /// <param name="context">The context.</param>
    public void Sync_Success(SyncContext context)
    {
        if (_itemsProcessed.Any())
        {
            using var scope = _serviceProvider.CreateScope();
            var rep = scope.ServiceProvider.GetRequiredService<IDBRepository>();
            foreach (var item in _itemsProcessed)
            {
                rep.EntervoEventType_Delete(item);
            }
            if (rep.EntervoEventTypes_Count() > 0)
            {
                context.HasMoreData_Set();
            }
        }
    }
}
