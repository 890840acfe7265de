/*
 * Decides whether a phone-reported Bluetooth id may open the door, and records the outcome as a
 * user movement. Door access and presence rules are read from the settings repository into flags
 * at start-up and again whenever a ConfigChangedTopic arrives. Each received id creates a movement
 * context and builds an open event. Access and presence are then decided from repository lookups,
 * and the service either opens the door or picks a rejection response. It then persists the
 * movement, queues and flushes a deferred event, and clears the context. The context and the flags
 * are read and written under one lock.
 */
using DorriBex.Common.BluetoothTransportLib.Enumerations;
using DorriBex.Common.DeviceLib.Interfaces;
using DorriBex.CommonLib.DependencyInjection;
using DorriBex.CommonLib.Enumerations;
using DorriBex.Device.Zdu.Interfaces;
using DorriBex.Device.Zdu.Movement;
using DorriBex.Device.Zdu.Movement.Events;
using DorriBex.Common.TopicLib.Interfaces;
using DorriBex.Device.Zdu.Topics;
using Microsoft.Extensions.Logging;
using NodaTime;
using DorriBex.Common.DeviceLib.Topics;
using DorriBex.Common.ZduLib.Enumerations;
using Microsoft.Extensions.DependencyInjection;
using DorriBex.Device.Zdu.DAL.DO;
using DorriBex.Device.Zdu.Enumerations;

namespace DorriBex.Device.Zdu.Services
{
    [RegisterSingleton]
    public class BusinessService : IBusinessService, IAutoInitialise
    {
        /// <summary>
        /// The movement in progress. It exists only between MovementContextCreate and
        /// FinalizeMovement, because finalizing sets it back to null.
        /// </summary>
        private DorriBex.Device.Zdu.Movement.MovementContext? _currentMovement;
        /// <summary>
        /// Flags derived by Config_Load from the door access and presence settings. They are reset
        /// and recomputed together under the lock, so a decision never sees a half-updated mix.
        /// </summary>
        private bool _requireExplicitAccess;
        private bool _denyAll;
        private bool _requirePresenceCheck;
        private bool _requireUserPresent;
        private bool _requireUserNotPresent;

        /// <summary>
        /// Guards _currentMovement and the policy flags. Nested acquisitions by the same thread,
        /// such as DorriBexId_Received calling MovementEvent_Add, are allowed because a C# lock is
        /// re-entrant.
        /// </summary>
        private readonly object _currentMovementLock = new();
        private readonly IServiceProvider _serviceProvider;
        private readonly DorriBex.Common.TopicLib.Interfaces.ITopicSubscriber _topicSubscriber;
        private readonly DorriBex.Common.TopicLib.Interfaces.ITopicPublisher _topicPublisher;
        private readonly IClock _clock;
        private readonly DorriBex.Device.Zdu.Interfaces.ISettingsRepository _configRepository;
        private readonly DorriBex.Common.DeviceLib.Interfaces.IProvisioningConfig _provisioningConfig;
        private readonly ILogger _logger;
        private readonly IZduEventService _eventService;

        public BusinessService(IServiceProvider serviceProvider,
            DorriBex.Common.TopicLib.Interfaces.ITopicSubscriber topicSubscriber,
            DorriBex.Common.TopicLib.Interfaces.ITopicPublisher topicPublisher,
            DorriBex.Device.Zdu.Interfaces.ISettingsRepository configRepository,
            DorriBex.Common.DeviceLib.Interfaces.IProvisioningConfig provisioningConfig,
            ILogger logger,
            IZduEventService eventService,
            IClock clock )
        {
            _serviceProvider = serviceProvider;
            _topicSubscriber = topicSubscriber;
            _topicPublisher = topicPublisher;
            _clock = clock;
            _configRepository = configRepository;
            _provisioningConfig = provisioningConfig;
            _logger = logger;
            _eventService = eventService;
        }

        private void Initialise()
        {
            // The topic content is discarded, so any config change causes a full re-read of both
            // settings.
            _topicSubscriber.Subscribe<ConfigChangedTopic>( ( ConfigChangedTopic _ ) => { Config_Load(); } );
            Config_Load();
            _logger.LogDebug( "BusinessService Initialised" );
        }

        /// <summary>
        /// Resets every flag before applying the settings, so values from a previous configuration
        /// never carry over.
        /// </summary>
        private void Config_Load()
        {
            lock ( _currentMovementLock )
            {
                _requireExplicitAccess = false;
                _denyAll = false;

                switch ( _configRepository.DoorAccessType )
                {
                    case ZduDoorAccessTypeEnum.AllowDeny:
                        _requireExplicitAccess = true;
                        break;

                    case ZduDoorAccessTypeEnum.AllowAll:
                        break;

                    // Any access type other than AllowDeny or AllowAll denies everyone.
                    default:
                        _denyAll = true;
                        break;

                }

                _requireUserPresent = false;
                _requireUserNotPresent = false;
                _requirePresenceCheck = false;

                // A presence type that is neither Present nor NotPresent leaves all three presence
                // flags false, which turns off the presence check entirely.
                if ( _configRepository.DoorPresenceType == ZduDoorPresenceTypeEnum.Present )
                {
                    _requireUserPresent = true;
                    _requirePresenceCheck = true;
                }
                else if ( _configRepository.DoorPresenceType == ZduDoorPresenceTypeEnum.NotPresent )
                {
                    _requireUserNotPresent = true;
                    _requirePresenceCheck = true;
                }


            }
        }

        /// <summary>
        /// Handles one received id. The lock is held across context creation, decision and
        /// finalization, so concurrent ids are processed one at a time and never share a movement
        /// context. If no branch in MovementEvent_Add sets Response, the value given when the event
        /// was constructed is returned.
        /// </summary>
        public DoorResponseEnum DorriBexId_Received( long dorriBexId, long rssi, string phoneMan, string phoneType )
        {
            lock ( _currentMovementLock )
            {
                // One instant stamps both the context's creation and the event, and also serves as
                // the time for the temporary access lookup.
                Instant now = _clock.GetCurrentInstant();
                MovementContextCreate( now );

                var movementEvent = new PhoneOpenMovementEvent( now, dorriBexId, rssi, phoneMan, phoneType );

                MovementEvent_Add( movementEvent );

                return movementEvent.Response;
            }
        }

        /// <summary>
        /// Fills in the event's access and presence verdicts, maps them to a door response and
        /// movement type, opens the door when allowed, and always finalizes the current movement
        /// before returning.
        /// </summary>
        private void MovementEvent_Add( OpenMovementEvent movementEvent )
        {
            lock ( _currentMovementLock )
            {
                using ( var scope = _serviceProvider.CreateScope() )
                {
                    var repo = scope.ServiceProvider.GetRequiredService<IDBRepository>();

                    // Access is decided only when the event arrives as Unknown, so an event with a
                    // preset access skips the settings and the deny and allow list lookups.
                    if ( movementEvent.Access == EventAccessEnum.Unknown )
                    {
                        // Checks run in priority order: the deny-all setting, then the deny list,
                        // then the explicit allow lists. With AllowAll and no deny-list entry,
                        // access stays Unknown here.
                        if ( _denyAll )
                        {
                            //Deny
                            movementEvent.Access = EventAccessEnum.Deny;
                        }
                        else if ( repo.UserAccessDeny_GetBy_DorriBexId( movementEvent.DorriBexId ) != null )
                        {
                            movementEvent.Access = EventAccessEnum.DenyBlackList;
                        }
                        else if ( _requireExplicitAccess )
                        {
                            //Deny
                            movementEvent.Access = EventAccessEnum.Deny;

                            //Check Allow
                            if ( repo.UserTemporaryAccess_GetBy_DorriBexId( movementEvent.DorriBexId, movementEvent.Instant ) != null )
                            {
                                // The temporary entry is looked up at the event's instant and wins
                                // over a permanent allow entry.
                                movementEvent.Access = EventAccessEnum.AllowTemporaryWhiteList;
                            }
                            else if ( repo.UserAccessAllow_GetBy_DorriBexId( movementEvent.DorriBexId ) != null )
                            {
                                movementEvent.Access = EventAccessEnum.AllowWhiteList;
                            }
                        }
                    }

                    //Is Prov
                    if ( movementEvent.Access == EventAccessEnum.Unknown && !_provisioningConfig.IsProvisioned )
                    {
                        // Example: on an unprovisioned device in AllowAll mode, access is still
                        // Unknown after the checks above, so it becomes Deny here. On a
                        // provisioned device it stays Unknown.
                        movementEvent.Access = EventAccessEnum.Deny;
                    }

                    //Presence, needs to be last
                    UserStateDO? state = repo.UserState_GetBy_DorriBexId( movementEvent.DorriBexId );
                    // Both lookups run even when no presence check is required.
                    UserPresenceSettingDO? setting = repo.UserPresenceSetting_Get( movementEvent.DorriBexId );
                    if ( _requirePresenceCheck )
                    {
                        // A per-user presence setting other than Ignore allows the user regardless
                        // of the recorded state or the door's presence mode.
                        if ( setting != null && setting.Presence != ZduUserPresenceTypeEnum.Ignore )
                        {
                            movementEvent.Presence = EventPresenceEnum.Allow;
                        }
                        else if ( state == null )
                        {
                            if ( _requireUserPresent )
                            {
                                movementEvent.Presence = EventPresenceEnum.Deny;
                            }
                            else if ( _requireUserNotPresent )
                            {
                                //Cant be there if we dont know about it
                                movementEvent.Presence = EventPresenceEnum.Allow;
                            }
                        }
                        else if ( state.Presence == ZduUserPresenceEnum.Transient )
                        {
                            // Transient is treated like having no state. For example, a door set
                            // to Present denies a transient user, while a door set to NotPresent
                            // allows them.
                            if ( _requireUserPresent )
                            {
                                movementEvent.Presence = EventPresenceEnum.Deny;
                            }
                            else if ( _requireUserNotPresent )
                            {
                                movementEvent.Presence = EventPresenceEnum.Allow;
                            }
                        }
                        else if ( state.Presence == ZduUserPresenceEnum.Present )
                        {
                            if ( _requireUserPresent )
                            {
                                movementEvent.Presence = EventPresenceEnum.Allow;
                            }
                            else if ( _requireUserNotPresent )
                            {
                                movementEvent.Presence = EventPresenceEnum.Deny;
                            }
                        }
                        else
                        {
                            // Any other recorded presence value makes the presence result Unknown,
                            // whatever the door mode.
                            movementEvent.Presence = EventPresenceEnum.Unknown;
                        }
                    }

                }

                // Presence rejection is tested before access rejection, so a user failing both
                // gets Rejected with the presence-conflict type. If no branch matches, Response
                // and MovementType are left unchanged.
                if ( movementEvent.CanOpen )
                {
                    movementEvent.Response = DoorResponseEnum.Open;
                    // The context is non-null here because DorriBex_Received created it under the
                    // same lock.
                    _currentMovement!.MovementType = UserMovementTypeEnum.BluetoothOpenAllow;
                    Open( movementEvent.Instant, movementEvent );
                }
                else if ( movementEvent.Presence == EventPresenceEnum.Deny )
                {
                    movementEvent.Response = DoorResponseEnum.Rejected;
                    _currentMovement!.MovementType = UserMovementTypeEnum.BluetoothRejectPresenceConflict;
                }
                else if ( movementEvent.Access == EventAccessEnum.Deny )
                {
                    movementEvent.Response = DoorResponseEnum.RejectExplicit;
                    _currentMovement!.MovementType = UserMovementTypeEnum.BluetoothRejectExplicit;
                }
                else if ( movementEvent.Access == EventAccessEnum.DenyBlackList )
                {
                    movementEvent.Response = DoorResponseEnum.RejectExplicit;
                    _currentMovement!.MovementType = UserMovementTypeEnum.BluetoothRejectExplicit;
                }

                // Finalizing here ends the movement inside the same call, so each received id
                // yields its own persisted movement.
                FinalizeMovement();

            }

        }

        /// <summary>
        /// Marks both the event and the context as opened and attaches the event to the context.
        /// Within this service, only this path sets OpenMovementEvent, which is where the persisted
        /// and logged id are read from.
        /// </summary>
        private void Open( Instant instant, OpenMovementEvent movementEvent )
        {
            movementEvent.DidOpen = true;
            _currentMovement!.HasOpened = true;
            _currentMovement.Completed = instant;
            _currentMovement.OpenMovementEvent = movementEvent;

            // Publishing happens after the context is updated, while the caller still holds the
            // lock.
            _topicPublisher.Publish( new OpenTopic( movementEvent ) );
        }

        /// <summary>
        /// Order matters. Persisting queues a deferred door event that PublishDeferred then
        /// flushes, and the context is cleared last because persisting and logging read from it.
        /// Returns without effect when no movement is in progress.
        /// </summary>
        private void FinalizeMovement()
        {
            lock ( _currentMovementLock )
            {
                if ( _currentMovement == null )
                {
                    return;
                }

                UserMovementPersist();

                _topicPublisher.Publish( new UserMovementChangedTopic() );

                _logger.LogDebug( "Finalise Movement {dorriBexId}, {userMovementType}", _currentMovement.OpenMovementEvent?.DorriBexId, _currentMovement.MovementType );

                _eventService.PublishDeferred();

                _currentMovement = null;

            }

        }

        /// <summary>
        /// Callers must hold the lock and have a non-null context. The row uses the context's
        /// creation instant, not its completion time, and AccessGranted mirrors HasOpened.
        /// </summary>
        private void UserMovementPersist()
        {

            using ( var scope = _serviceProvider.CreateScope() )
            {
                // The repository comes from a fresh scope that is disposed at the end of the
                // block.
                var repo = scope.ServiceProvider.GetRequiredService<IDBRepository>();
                UserMovementDO um = new();
                um.Instant = _currentMovement!.Created;
                um.MovementType = _currentMovement.MovementType;
                // Falls back to 0 when the context has no attached event.
                um.DorriBexId = _currentMovement.OpenMovementEvent?.DorriBexId ?? 0;
                um.AccessGranted = _currentMovement.HasOpened;

                repo.Save( um );

            }

            // Every persisted movement queues exactly one deferred event: DoorOpenTime when
            // opened, DoorReject otherwise, tagged with the movement type name.
            if ( _currentMovement!.HasOpened )
            {
                _eventService.EventAddDefer( ZduEventEnum.DoorOpenTime, _currentMovement.MovementType.ToString(), _currentMovement.OpenMovementEvent?.DorriBexId ?? 0 );
            }
            else
            {
                _eventService.EventAddDefer( ZduEventEnum.DoorReject, _currentMovement.MovementType.ToString(), _currentMovement.OpenMovementEvent?.DorriBexId ?? 0 );
            }
        }

        /// <summary>
        /// Keeps an existing context rather than replacing it, so calling it twice before
        /// finalization leaves the first creation instant in place.
        /// </summary>
        private void MovementContextCreate( Instant instant )
        {
            lock ( _currentMovementLock )
            {
                if ( _currentMovement != null )
                {
                    return;
                }
                _currentMovement = new MovementContext( instant );
            }
        }

    }
}
