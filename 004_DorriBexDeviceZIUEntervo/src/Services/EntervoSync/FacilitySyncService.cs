/*
 * Copies pending facility records into the outgoing sync request and deletes them after the
 * request succeeds. Sync_Data reads up to context.SyncObjectCount facilities, builds a
 * FacilityDetailMessage for each and keeps adding while the context reports space, tracking what
 * was added in _itemsProcessed. Sync_Success deletes only those tracked records in a new scope and
 * calls HasMoreData_Set when the repository still holds facilities.
 */
using Microsoft.Extensions.DependencyInjection;
using Microsoft.Extensions.Logging;
using DorriBex.Common.DeviceLib.Attributes;
using DorriBex.Common.ZIULib.Messages;
using DorriBex.Device.ZIU.Entervo.DAL.DO;
using DorriBex.Device.ZIU.Entervo.Interfaces;
namespace DorriBex.Device.ZIU.Entervo.Services.EntervoSync;
/// <summary> The facility sync service</summary>
/// <seealso cref="IEntervoSyncService" />
[ServiceLifeTimeMustBe(ServiceLifetime.Scoped)]
public class FacilitySyncService(ILogger logger, IServiceProvider serviceProvider) : IEntervoSyncService
{
    private readonly ILogger _logger = logger;
    private readonly IServiceProvider _serviceProvider = serviceProvider;
    private readonly List<EntervoFacilityDO> _itemsProcessed = [];
    /// <summary>Initialises this instance.</summary>
    public void Initialise() => _logger.LogDebug("FacilitySyncService Initialised");
    /// <summary> Synchronization data</summary>
    /// <param name="context">The context.</param>
    public void Sync_Data(SyncContext context)
    {
        using var scope = _serviceProvider.CreateScope();
        var items = scope.ServiceProvider.GetRequiredService<IDBRepository>().EntervoFacilities_Get(context.SyncObjectCount);
        if (!items.Any())
            return;

        foreach (var item in items)
        {
            var fa = new FacilityDetailMessage();
            fa.Details = item.Details;
            fa.FacilityCode = item.Code;
            // Numeric cast without validation; an unknown stored type is sent as that raw number.
            fa.Type = (Common.ZIULib.Enumerations.FacilityTypeEnum)item.Type;
            // Breaking rather than skipping leaves the first facility that does not fit, and all
            // following ones, in the repository.
            if (!context.CanFitMessage(fa))
                break;

            _itemsProcessed.Add(item);
            context.Request.Facilities.Add(fa);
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
                rep.EntervoFacility_Delete(item);
            }
            // The remaining count is read after the deletes, so it reflects only facilities not
            // sent in this request.
            if (rep.EntervoFacilities_Count() > 0)
            {
                context.HasMoreData_Set();
            }
        }
    }
}
