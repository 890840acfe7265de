/*
 * Moves pending device records from the local repository into an outgoing sync request and removes
 * them once the sync succeeds. Sync_Data reads up to context.SyncObjectCount devices. It maps each
 * one to a DeviceDetailMessage and adds it while the context reports room, remembering every added
 * record in _itemsProcessed. Sync_Success then deletes exactly those remembered records and flags
 * the context when more devices remain, so the two calls must run in that order on the same
 * instance.
 */
using Microsoft.Extensions.DependencyInjection;
using Microsoft.Extensions.Logging;
using DorriBex.Common.DeviceLib.Attributes;
using DorriBex.Common.ZIULib.Messages;
using DorriBex.Device.ZIU.Entervo.DAL.DO;
using DorriBex.Device.ZIU.Entervo.Interfaces;
namespace DorriBex.Device.ZIU.Entervo.Services.EntervoSync;
/// <summary> The device sync service</summary>
/// <seealso cref="IEntervoSyncService" />
[ServiceLifeTimeMustBe(ServiceLifetime.Scoped)]
public class DeviceSyncService(ILogger logger, IServiceProvider serviceProvider) : IEntervoSyncService
{
    private readonly ILogger _logger = logger;
    private readonly IServiceProvider _serviceProvider = serviceProvider;
    /// <summary>
    /// Records added to the request by Sync_Data; Sync_Success deletes these and no others.
    /// </summary>
    private readonly List<EntervoDeviceDO> _itemsProcessed = [];
    /// <summary>Initialises this instance.</summary>
    public void Initialise() => _logger.LogDebug("DeviceSyncService Initialised");
    /// <summary> Synchronization data</summary>
    /// <param name="context">The context.</param>
    public void Sync_Data(SyncContext context)
    {
        using var scope = _serviceProvider.CreateScope();
        var items = scope.ServiceProvider.GetRequiredService<IDBRepository>().EntervoDevices_Get(context.SyncObjectCount);
        if (!items.Any())
            return;

        foreach (var item in items)
        {
            var dev = new DeviceDetailMessage();
            dev.Details = item.Details;
            dev.DeviceCode = item.Code;
            dev.Facility = item.Facility;
            // Plain numeric cast with no range check, so a stored value outside the enum passes
            // through unchanged.
            dev.Type = (Common.ZIULib.Enumerations.DeviceTypeEnum)item.Type;
            dev.NativeType = item.NativeType;
            // Stops at the first message that does not fit; that record and any later ones stay in
            // the repository for a later run.
            if (!context.CanFitMessage(dev))
                break;

            _itemsProcessed.Add(item);
            context.Request.Devices.Add(dev);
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
                rep.EntervoDevice_Delete(item);
            }
            // With 500 stored and 100 deleted, the count is 400 and the context is told more data
            // is waiting.
            if (rep.EntervoDevices_Count() > 0)
            {
                context.HasMoreData_Set();
            }
        }
    }
}
