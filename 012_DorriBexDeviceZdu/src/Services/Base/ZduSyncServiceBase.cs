/*
 * Applies sync batches to the local database, with one helper for each kind of data: presence,
 * presence settings, allowed users, denied users, temporary access and settings. Each helper
 * except the settings one opens its own DI scope and reads the stored sync level for its key. It
 * then applies only the items above that level, in ascending level order, and writes back the
 * highest level. Presence is kept in a per-user state row that is deleted whenever presence is 0.
 * Settings go straight to the settings process service.
 */
using Microsoft.Extensions.DependencyInjection;
using DorriBex.Common.DeviceLib.Interfaces;
using DorriBex.Common.DeviceLib.Services.Base;
using DorriBex.Common.Device.TransportLib.Messages.Base;
using DorriBex.Device.Zdu.Interfaces;
using DorriBex.Common.ZduLib.Messages;
using NodaTime;
using Microsoft.Extensions.Logging;
using DorriBex.CommonLib.Attributes;

namespace DorriBex.Device.Zdu.Services.Base;

[ServiceLifeTimeMustBe(ServiceLifetime.Scoped)]
public abstract class ZduSyncServiceBase<I, Req, Res> : SyncServiceBase<I, Req, Res> where Req : DataPushRequestMessageBase, new() where Res : DataPushResponseMessageBase
{
  /// <summary>
  /// These are the keys under which the last applied sync level of each kind of data is stored in
  /// the sync repository.
  /// </summary>
  protected const string _syncLevelKey_Setting = "Setting";
  protected const string _syncLevelKey_UserAccess = "UserAccess";
  protected const string _syncLevelKey_UserAccessDeny = "UserAccessDeny";
  protected const string _syncLevelKey_Presence = "Presence";
  protected const string _syncLevelKey_PresenceSetting = "PresenceSetting";
  protected const string _syncLevelKey_UserTemporaryAccess = "UserTemporaryAccess";

  private readonly IServiceProvider _serviceProvider;
  private readonly ILogger _logger;
  private readonly ISettingsProcessService _settingsProcessService;

  protected ZduSyncServiceBase(IServiceProvider serviceProvider, ILogger logger) : base(serviceProvider, logger)
  {
    _logger = logger;
    _serviceProvider = serviceProvider;
    // Resolved once from the constructor's provider, unlike the repositories, which each sync call
    // resolves from a new scope.
    _settingsProcessService = _serviceProvider.GetRequiredService<ISettingsProcessService>();
  }

  /// <summary>
  /// Applies presence changes to per-user state rows; a deletion resets presence to 0, which makes
  /// StateSave remove the row.
  /// </summary>
  protected void PresenceSync(List<PresenceSyncDetail> items)
  {
    using var scope = _serviceProvider.CreateScope();
    var syncRepo = scope.ServiceProvider.GetRequiredService<IDBSyncRepository>();
    var dbRepo = scope.ServiceProvider.GetRequiredService<IDBRepository>();

    // Example: with a stored level of 5 and items at levels 7, 3 and 6, the item at 6 is applied,
    // then 7, the item at 3 is skipped, and 7 is stored.
    ulong newSyncLevel = syncRepo.SyncLevel_GetLongFor(_syncLevelKey_Presence);
    var detailsInOrder =
        items.Where(x => x.SyncLevel > newSyncLevel)
            .OrderBy(x => x.SyncLevel);

    foreach (var detail in detailsInOrder)
    {
      var state = UserState_GetOrCreate(dbRepo, detail.DorriBexId);


      // A delete applies whatever its instant, and it stamps the state with the delete's instant.
      if (detail.Deleted)
      {
        state.Presence = 0;
        state.PresenceUpdateInstant = detail.Instant;
      }
      else
      {
        // Is this sync change fresher than state we currently have?
        if (state.PresenceUpdateInstant < detail.Instant)
        {
          state.Presence = detail.Presence;
          state.PresenceUpdateInstant = detail.Instant;
        }
      }

      // A non-deleted item that carries presence 0 also ends in a delete here.
      StateSave(dbRepo, state);

      // Increment the sync level to the max we've found        
      if (newSyncLevel < detail.SyncLevel)
      {
        newSyncLevel = detail.SyncLevel;
      }
    }

    // If we found any new then store it for next time
    if (newSyncLevel != 0)
    {
      // When no item is above the stored level, newSyncLevel still holds the stored value and that
      // same value is written back; only a stored level of 0 skips the write.
      syncRepo.SyncLevel_Update(_syncLevelKey_Presence, newSyncLevel.ToString());
    }
  }

  /// <summary>
  /// Creates, updates or removes one presence-setting row per DorriBex id. There is no instant
  /// check here, unlike presence, so ascending level order alone decides which setting is kept.
  /// </summary>
  protected void PresenceSettingSync(List<PresenceSettingSyncDetail> items)
  {
    using var scope = _serviceProvider.CreateScope();
    var syncRepo = scope.ServiceProvider.GetRequiredService<IDBSyncRepository>();
    var dbRepo = scope.ServiceProvider.GetRequiredService<IDBRepository>();

    ulong newSyncLevel = syncRepo.SyncLevel_GetLongFor(_syncLevelKey_PresenceSetting);

    var detailsInOrder =
        items.Where(x => x.SyncLevel > newSyncLevel)
            .OrderBy(x => x.SyncLevel);

    foreach (var detail in detailsInOrder)
    {
      var item = dbRepo.UserPresenceSetting_Get(detail.DorriBexId);

      if (detail.Deleted)
      {
        if (item is not null)
        {
          dbRepo.UserPresenceSetting_Delete(item);
        }
      }
      else
      {
        if (item is null)
        {
          item = new Zdu.DAL.DO.UserPresenceSettingDO
          {
            DorriBexId = detail.DorriBexId,
            Presence = detail.PresenceSetting,
          };
          dbRepo.Save(item);
        }
        else
        {
          item.Presence = detail.PresenceSetting;
          dbRepo.Save(item);
        }
      }

      // Increment the sync level to the max we've found        
      if (newSyncLevel < detail.SyncLevel)
      {
        newSyncLevel = detail.SyncLevel;
      }
    }

    // If we found any new then store it for next time
    if (newSyncLevel != 0)
    {
      syncRepo.SyncLevel_Update(_syncLevelKey_PresenceSetting, newSyncLevel.ToString());
    }
  }

  /// <summary>
  /// Keeps one allow row per DorriBex id. A non-deleted item adds the row if it is missing and
  /// otherwise changes nothing, and a deleted item removes the row if it is present.
  /// </summary>
  protected void UserAccessSync(List<AccessSyncDetail> items)
  {
    using var scope = _serviceProvider.CreateScope();
    var syncRepo = scope.ServiceProvider.GetRequiredService<IDBSyncRepository>();
    var dbRepo = scope.ServiceProvider.GetRequiredService<IDBRepository>();

    ulong newSyncLevel = syncRepo.SyncLevel_GetLongFor(_syncLevelKey_UserAccess);

    var detailsInOrder =
        items.Where(x => x.SyncLevel > newSyncLevel)
            .OrderBy(x => x.SyncLevel);

    foreach (var detail in detailsInOrder)
    {
      var item = dbRepo.UserAccessAllow_GetBy_DorriBexId(detail.DorriBexId);

      if (detail.Deleted)
      {
        if (item is not null)
        {
          dbRepo.UserAccessAllow_Delete(item);
        }
      }
      else
      {
        if (item is null)
        {
          item = new()
          {
            DorriBexId = detail.DorriBexId,
          };
          dbRepo.UserAccessAllow_Add(item);
        }
      }

      // Increment the sync level to the max we've found        
      if (newSyncLevel < detail.SyncLevel)
      {
        newSyncLevel = detail.SyncLevel;
      }
    }

    // If we found any new then store it for next time
    if (newSyncLevel != 0)
    {
      syncRepo.SyncLevel_Update(_syncLevelKey_UserAccess, newSyncLevel.ToString());
    }
  }

  /// <summary>
  /// Uses the same add-or-remove handling as UserAccessSync, applied to deny rows and tracked under
  /// its own sync level key.
  /// </summary>
  protected void UserAccessDenySync(List<AccessDenySyncDetail> items)
  {
    using var scope = _serviceProvider.CreateScope();
    var syncRepo = scope.ServiceProvider.GetRequiredService<IDBSyncRepository>();
    var dbRepo = scope.ServiceProvider.GetRequiredService<IDBRepository>();

    ulong newSyncLevel = syncRepo.SyncLevel_GetLongFor(_syncLevelKey_UserAccessDeny);

    var detailsInOrder =
        items.Where(x => x.SyncLevel > newSyncLevel)
            .OrderBy(x => x.SyncLevel);

    foreach (var detail in detailsInOrder)
    {
      var item = dbRepo.UserAccessDeny_GetBy_DorriBexId(detail.DorriBexId);

      if (detail.Deleted)
      {
        if (item is not null)
        {
          dbRepo.UserAccessDeny_Delete(item);
        }
      }
      else
      {
        if (item is null)
        {
          item = new()
          {
            DorriBexId = detail.DorriBexId,
          };
          dbRepo.UserAccessDeny_Add(item);
        }
      }

      // Increment the sync level to the max we've found        
      if (newSyncLevel < detail.SyncLevel)
      {
        newSyncLevel = detail.SyncLevel;
      }
    }

    // If we found any new then store it for next time
    if (newSyncLevel != 0)
    {
      syncRepo.SyncLevel_Update(_syncLevelKey_UserAccessDeny, newSyncLevel.ToString());
    }
  }

  /// <summary>
  /// Returns the stored state, or a new unsaved state with presence 0 and Instant.MinValue, so that
  /// any presence item with a later instant counts as fresher.
  /// </summary>
  protected DAL.DO.UserStateDO UserState_GetOrCreate(IDBRepository repo, long dorriBexId)
  {
    var state = repo.UserState_GetBy_DorriBexId(dorriBexId);
    if (state == null)
    {
      // State missing create a new one
      state = new();
      state.DorriBexId = dorriBexId;
      state.Presence = 0;
      state.PresenceUpdateInstant = Instant.MinValue;
    }

    return state;
  }

  /// <summary>
  /// Presence 0 means no row should exist, so the state is deleted instead of saved.
  /// </summary>
  protected void StateSave(IDBRepository repo, DAL.DO.UserStateDO state)
  {
    if (state.Presence == 0)
    {
      repo.UserState_Delete(state);
      return;
    }

    repo.Save(state);
  }

  /// <summary>
  /// Temporary access rows are looked up by Guid rather than DorriBex id, so one user can hold
  /// several. When an item's Guid already exists, the row is left as it is, even if the item
  /// carries different instants.
  /// </summary>
  protected void UserTemporaryAccessSync(List<AccessTemporarySyncDetail> items)
  {
    using var scope = _serviceProvider.CreateScope();
    var syncRepo = scope.ServiceProvider.GetRequiredService<IDBSyncRepository>();
    var dbRepo = scope.ServiceProvider.GetRequiredService<IDBRepository>();

    ulong newSyncLevel = syncRepo.SyncLevel_GetLongFor(_syncLevelKey_UserTemporaryAccess);

    var detailsInOrder =
        items.Where(x => x.SyncLevel > newSyncLevel)
            .OrderBy(x => x.SyncLevel);

    foreach (var detail in detailsInOrder)
    {
      var item = dbRepo.UserTemporaryAccess_GetBy_Guid(detail.Guid);

      if (detail.Deleted)
      {
        if (item is not null)
        {
          dbRepo.UserTemporaryAccess_Delete(item);
        }
      }
      else
      {
        if (item is null)
        {
          item = new()
          {
            DorriBexId = detail.DorriBexId,
            InstantFrom = detail.InstantFrom,
            InstantTo = detail.InstantTo,
            Guid = detail.Guid,
          };
          dbRepo.UserTemporaryAccess_Add(item);
        }
      }

      // Increment the sync level to the max we've found        
      if (newSyncLevel < detail.SyncLevel)
      {
        newSyncLevel = detail.SyncLevel;
      }
    }

    // If we found any new then store it for next time
    if (newSyncLevel != 0)
    {
      syncRepo.SyncLevel_Update(_syncLevelKey_UserTemporaryAccess, newSyncLevel.ToString());
    }
  }

  /// <summary>
  /// Settings skip the sync level handling in this class; the whole list goes to the settings
  /// process service.
  /// </summary>
  protected void SettingsSync(List<SettingSyncDetail> items)
  {
    _settingsProcessService.Process(items);
  }
}
