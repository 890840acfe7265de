/*
 * Opens door and lane devices on top of the detection base. The service owns a ProximityDetector
 * and, for manual opens, checks login and card status before connecting. When a result arrives it
 * branches by device family: the door path reads a result byte and the lane path reads a result
 * character. Each code is then mapped to a notification, an optional ManualOpenResultTopic and a
 * decision on whether to disconnect. The ID sent to a device can be an approved session
 * transferor's for that site, found through the site code held in the device cache. A gate open
 * starts the sync timer, and any SessionsChangedTopic stops it.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Microsoft.Extensions.Logging;
using DorriBex.CommonLib.DependencyInjection;
using DorriBex.Common.TopicLib.Interfaces;
using DorriBex.Mobile.Application.User.BusinessLib.Interfaces;
using DorriBex.Mobile.BluetoothLib.Abstractions.Interfaces;
using DorriBex.Mobile.Application.User.CommonLib.Abstractions.Enumerations;
using DorriBex.Common.Mobile.Application.UserLib.Enumerations;
using DorriBex.Mobile.Application.User.CommonLib.Abstractions.Logging;
using DorriBex.Mobile.Application.User.CommonLib.Abstractions.Topics;
using DorriBex.Mobile.Application.User.BusinessLib.Services.Base;
using DorriBex.Mobile.CommonLib.Abstractions.Interfaces;
using DorriBex.Mobile.DetectionLib.Enumerations;
using DorriBex.Mobile.DetectionLib.Interfaces;
using DorriBex.Mobile.DetectionLib.Proximity;

namespace DorriBex.Mobile.Application.User.BusinessLib.Services
{
    [RegisterSingleton<IProximityDetectorService>]
    internal class ProximityDetectorService : DetectionServiceBase, IProximityDetectorService
    {
        private readonly IAppState _appState;
        private readonly ITopicSubscriber _topicSubscriber;
        private readonly IPlatformService _platformService;
        private readonly IBusinessLocalisationProvider _localResources;
        /// <summary>
        /// Kept separate from the base flag so this class's detector, timer and topic subscription
        /// are set up only once.
        /// </summary>
        private bool _initialised;

        /// <summary>
        /// 6000 ms, or six seconds.
        /// </summary>
        protected override long DeviceLastSeenThresholdMS => 6000l;

        /// <summary>
        /// Snapshot of the detector's active devices, refreshed only when ActiveManualDevices is
        /// read. It is also the lock object for both members that touch it, and the only source for
        /// site-code lookups.
        /// </summary>
        private readonly List<IBluetoothObject> _deviceCache = new List<IBluetoothObject>();
        
        /// <summary>
        /// Once set, later door opens show no toast; nothing in this class resets it.
        /// </summary>
        private bool _doorOpenedNotificationShown;
        /// <summary>
        /// Limits the invalid-card notifications to one per service instance, using the same
        /// once-only pattern.
        /// </summary>
        private bool _creditCardInvalidNotificationShown;
        
        public ProximityDetectorService(IBluetoothService bluetoothService,
            IAppState appState,
            IGeneralLogger generalLogger,
            IDetectionLogger detectionLogger,
            IThreadManager threadManager,
            ITopicPublisher topicPublisher,
            ITopicSubscriber topicSubscriber,
            IBusinessSettingsProvider settingsProvider,
            IPlatformService platformService,
            IBusinessLocalisationProvider localResources,
            IBusinessCapabilityService businessCapabilityService) : base(bluetoothService, "Proximity", generalLogger, detectionLogger, threadManager, topicPublisher, settingsProvider, businessCapabilityService)
        {
            _appState = appState;
            _topicSubscriber = topicSubscriber;
            _platformService = platformService;
            _localResources = localResources;
        }

        public DetectionTypeEnum DetectionType => DetectionTypeEnum.Proximity;

        /// <summary>
        /// Calls InitBase and then assigns _detector, which the base needs before detection stops
        /// or scans are processed. The timer created here replaces the one InitBase set up, and it
        /// is the one that SyncTimerStart and OnSessionsChanged act on. The guard means the
        /// SessionsChangedTopic subscription is made once.
        /// </summary>
        public override bool Initialise()
        {
            if(_initialised)
            {
                return true;
            }

            InitBase();

            _detector = new ProximityDetector();

            _initialised = true;
            
            _syncTimer = new System.Timers.Timer();
            _syncTimer.Elapsed += this._syncTimer_Elapsed;
            _syncTimer.Interval = 120000; //2 min

            _topicSubscriber.Subscribe<SessionsChangedTopic>(_ =>
            {
                OnSessionsChanged();
            });

            return _initialised;
        }

        /// <summary>
        /// Ignores connections that complete after the attempt was cancelled. Otherwise it records
        /// the time and asks for the device's services to be prepared, the step before the base
        /// writes the open request.
        /// </summary>
        public override void OnBluetoothDeviceConnected(string bluetoothDeviceMac, bool newDevice)
        {
            if(!IsConnecting)
            {
                return;
            }
            
            BleDeviceConnectedUTC = System.DateTime.UtcNow;
            BluetoothServicesPrepare(bluetoothDeviceMac);
        }

        /// <summary>
        /// Routes by the connected device's family: lane types go to the zone handler and door
        /// types to the proximity handler, while any other type is ignored. Both early returns only
        /// log and leave the connection state as it is.
        /// </summary>
        public override void OnDeviceOpenResult(string bluetoothDeviceMac, string result, byte[] byteResults)
        {
            if(!IsConnecting)
            {
                _generalLogger.LogError("disconnection before completing the process");
                return;
            }

            if(ConnectedDevice == null)
            {
                _generalLogger.LogError("ConnectedDevice is null");
                return;
            }
            
            switch(ConnectedDevice.DeviceType)
            {
                case DetectedDeviceTypeEnum.ManualLaneProximity:
                case DetectedDeviceTypeEnum.AutoLane:
                case DetectedDeviceTypeEnum.ManualLaneZone:
                case DetectedDeviceTypeEnum.AutoLaneSecondary:
                {
                    OnDeviceOpenResultZone(bluetoothDeviceMac, result, byteResults);
                    break;
                }
                
                case DetectedDeviceTypeEnum.ManualDoor:
                case DetectedDeviceTypeEnum.AutoDoor:
                {
                    OnDeviceOpenResultProximity(bluetoothDeviceMac, result, byteResults);
                    break;
                }
            }
        }

        /// <summary>
        /// Handles a door result from the first byte of byteResults, after first checking the
        /// result string for FailedToConnect. By default the attempt counts as complete, so the
        /// device is disconnected at the end unless a case below clears complete.
        /// </summary>
        public void OnDeviceOpenResultProximity(string bluetoothDeviceMac, string result, byte[] byteResults)
        {
            if(!IsConnecting)
            {
                return;
            }
            
            if(ConnectedDevice == null)
            {
                return;
            }
        
            string title = string.Empty;
            string message = string.Empty;
            bool showNotification = true;
            bool complete = true;
            bool withDebugMessage = false;
            bool publishResult = true;
            var manualOpenResult = ManualOpenResultEnum.Unknown;
            // A failed connect keeps the connection, because complete is false, and shows a debug
            // notification rather than a toast.
            if(string.CompareOrdinal(result, DorriBex.Common.BluetoothTransportLib.Constants.BleResponse.Open.FailedToConnect) == 0)
            {
                title = "Failed to Connect";
                message = "Will attempt to retry in 5 sec";
                withDebugMessage = true;
                complete = false;
            }
            else if(byteResults != null && byteResults.Length > 0)
            {
                // With a null or empty byteResults, or a code not listed, title stays empty and
                // the result stays Unknown. The attempt then still gets a toast with empty text, a
                // log line and a disconnect, but no ManualOpenResultTopic.
                switch(byteResults[0])
                {
                    // An intermediate progress code: nothing is shown or logged, and the
                    // connection stays open for the final result.
                    case DorriBex.Common.BluetoothTransportLib.Constants.BleResultCode.Proximity.WritingToCharacteristic:
                        title = "Writing";
                        complete = false;
                        withDebugMessage = true;
                        publishResult = false;
                        break;

                    case DorriBex.Common.BluetoothTransportLib.Constants.BleResultCode.Proximity.Ok:
                        // Only the first successful open shows a toast; later ones still log and
                        // disconnect. A site-specific message takes precedence, and the generic
                        // localised title is used only when none is found.
                        showNotification = !_doorOpenedNotificationShown;
                        _doorOpenedNotificationShown = true;
                        
                        var siteCode = SiteCodeForBluetoothMac_Get(bluetoothDeviceMac);
                        if (siteCode != null)
                        {
                            title = _platformService.GetSiteDoorOpenMessage(siteCode.Value);
                        }
                        
                        if (string.IsNullOrEmpty(title))
                        {
                            title = _localResources.Detection_Door_OpenedTitle;
                        }
                        
                        manualOpenResult = ManualOpenResultEnum.Opened;
                        break;
                    
                    // Invalid access and presence codes show a toast with a localised title and
                    // message, then disconnect.
                    case DorriBex.Common.BluetoothTransportLib.Constants.BleResultCode.Proximity.InvalidAccess:
                        title = _localResources.Detection_Door_InvalidAccessTitle;
                        message = _localResources.Detection_Door_InvalidAccessMsg;
                        manualOpenResult = ManualOpenResultEnum.InvalidCredential;
                        break;

                    case DorriBex.Common.BluetoothTransportLib.Constants.BleResultCode.Proximity.PresenceCheckPassedOrDoorLocked:
                        title = _localResources.Detection_Door_Presence_Title;
                        message = _localResources.Detection_Door_Presence_Message;
                        manualOpenResult = ManualOpenResultEnum.InvalidPresence;
                        break;
                }
            }
            
            // Whether the result counts as manual comes from the auto-detection setting here,
            // whereas the zone path uses _isManualOpen.
            if(IsManual && !manualOpenResult.Equals(ManualOpenResultEnum.Unknown))
            {
                _topicPublisher.Publish(new ManualOpenResultTopic(
                    manualOpenResult, 
                    ConnectedDevice.SiteCode, 
                    ConnectedDevice.DeviceId, 
                    (byte)ConnectedDevice.DeviceType, 
                    ConnectedDevice.Subtype));
            }
            
            // publishResult gates both the notification and the attempt log line, while
            // showNotification gates only the notification.
            if(publishResult)
            {
                if(showNotification)
                {
                    if(withDebugMessage)
                    {
                        _platformService.DebugNotification(title, message);
                    }
                    else
                    {
                        _platformService.ToastNotification(title, message);
                    }
                }
    
                CompleteDeviceOpenAttempt(title);
            }

            if(complete)
            {
                DeviceDisconnect(bluetoothDeviceMac);
            }
        }
        
        /// <summary>
        /// Handles a lane result from the first character of the result string. Here complete
        /// defaults to false, so only FailedToConnect and the writing code disconnect. For example,
        /// an Ok code leaves complete false, so the connection stays in place after the toast and
        /// log.
        /// </summary>
        public void OnDeviceOpenResultZone(string bluetoothDeviceMac, string result, byte[] byteResults)
        {
            if(!IsConnecting)
            {
                return;
            }
            
            string title = string.Empty;
            string message = string.Empty;
            bool showNotification = true;
            bool complete = false;
            bool withDebugMessage = false;
            bool publishResult = true;
            var manualOpenResult = ManualOpenResultEnum.Unknown;
            // A failed connect disconnects and writes the attempt log, but shows no notification.
            if(string.CompareOrdinal(result, DorriBex.Common.BluetoothTransportLib.Constants.BleResponse.Open.FailedToConnect) == 0)
            {
                title = "Failed to Connect";
                message = "Will attempt to retry in 5 sec";
                withDebugMessage = true;
                complete = true;
                showNotification = false;
            }
            else
            {
                switch(result[0])
                {
                    // The writing code disconnects without notifying or logging the attempt.
                    case DorriBex.Common.BluetoothTransportLib.Constants.BleResultCode.Zone.WritingToCharacteristic:
                        title = "Writing";
                        showNotification = false;
                        complete = true;
                        withDebugMessage = false;
                        publishResult = false;
                        break;
                        
                    // The error and outcome codes below show a toast, log the attempt and leave
                    // the connection open.
                    case DorriBex.Common.BluetoothTransportLib.Constants.BleResultCode.Zone.CreditCardError:
                        title = _localResources.Detection_CreditCardErrorTitle;
                        message = _localResources.Detection_CreditCardErrorMessage;
                        manualOpenResult = ManualOpenResultEnum.FailedCreditCard;
                        break;
                       
                    case DorriBex.Common.BluetoothTransportLib.Constants.BleResultCode.Zone.MultipleIdsError:
                        title = "Multiple ID's received";
                        message = "Failed to open the gate due to multiple IDs received";
                        manualOpenResult = ManualOpenResultEnum.DoubleOpen;
                        break;
                    
                    // A gate open starts the sync timer. It then publishes SyncSessionTopic every
                    // two minutes until it stops itself or sessions change.
                    case DorriBex.Common.BluetoothTransportLib.Constants.BleResultCode.Zone.Ok:
                        var siteCode = SiteCodeForBluetoothMac_Get(bluetoothDeviceMac);
                        if(siteCode != null)
                        {
                            title = _platformService.GetSiteGateOpenMessage(siteCode.Value);
                        }
                        
                        if(string.IsNullOrEmpty(title))
                        {
                            title = _localResources.Detection_GateOpenedTitle;
                        }

                        SyncTimerStart();
                        manualOpenResult = ManualOpenResultEnum.Opened;
                        break;

                    case DorriBex.Common.BluetoothTransportLib.Constants.BleResultCode.Zone.NotOnLoop:
                        title = "Not On loop";
                        message = "Failed to open the gate due to 'not on loop'";
                        manualOpenResult = ManualOpenResultEnum.NotOnLoop;
                        break;
                    
                    case DorriBex.Common.BluetoothTransportLib.Constants.BleResultCode.Zone.InvalidAccess:
                        title = _localResources.Detection_InvalidAccessTitle;
                        message = _localResources.Detection_InvalidAccessMsg;
                        manualOpenResult = ManualOpenResultEnum.InvalidCredential;
                        break;
                        
                    case DorriBex.Common.BluetoothTransportLib.Constants.BleResultCode.Zone.PresenceCheckPassed:
                        title = _localResources.Detection_P_RespTitle;
                        message = _localResources.Detection_P_RespMsg;
                        manualOpenResult = ManualOpenResultEnum.InvalidPresence;
                        break;
                }
            }

            // A manual result is published only after OpenDevice_Manual has set _isManualOpen, and
            // only for a recognised code.
            if(_isManualOpen && !manualOpenResult.Equals(ManualOpenResultEnum.Unknown))
            {
                _topicPublisher.Publish(new ManualOpenResultTopic(
                    manualOpenResult, 
                    ConnectedDevice.SiteCode, 
                    ConnectedDevice.DeviceId, 
                    (byte)ConnectedDevice.DeviceType, 
                    ConnectedDevice.Subtype));
            }
            
            if(publishResult)
            {
                if(showNotification)
                {
                    if(withDebugMessage)
                    {
                        _platformService.DebugNotification(title, message);
                    }
                    else
                    {
                        _platformService.ToastNotification(title, message);
                    }
                }
    
                CompleteDeviceOpenAttempt(title);
            }

            if(complete)
            {
                DeviceDisconnect(bluetoothDeviceMac);
            }
        }

        protected override void OnDetectionStarted()
        {
        }

        /// <summary>
        /// Entry point for a manual open; a device without a MAC or native device object is
        /// ignored. The detection timestamp is recorded before the login and card checks, so it is
        /// set even when the open is refused.
        /// </summary>
        public void OpenDevice_Manual(IBluetoothObject device)
        {
            if(string.IsNullOrWhiteSpace(device.BluetoothMac) || device.BluetoothDevice == null)
            {
                return;
            }

            _isManualOpen = true;
            
            DeviceDetectedUTC = System.DateTime.UtcNow;
            
            // A logged-out user gets only a debug log, and no connection is made.
            if (!_appState.UserLoggedIn)
            {
                _generalLogger.LogDebug("Not opening gate, User not logged in");
                return;
            }

            // An invalid card blocks every manual open, but the system and toast notifications
            // appear only the first time.
            if (_appState.CreditCardInvalid)
            {
                if (!_creditCardInvalidNotificationShown)
                {
                    _platformService.SystemNotification(_localResources.CreditCardInvalidNotificationMessage, string.Empty);
                    _platformService.ToastNotification(_localResources.CreditCardInvalidNotificationMessage, string.Empty);
                    _creditCardInvalidNotificationShown = true;
                }
                _generalLogger.LogDebug("Not opening gate, Credit Card Invalid");
                return;
            }
            
            // Starts the connection, passing this service as the IDetectionService for the
            // connection's callbacks.
            DeviceConnect(device, this);
        }

        /// <summary>
        /// Falls back to the user's own ID when the site code is not in the device cache, the site
        /// is not in the local store, or no approved transfer exists. When an approved transferor
        /// ID is found, the site's transfer status is moved from Approved to Completed before that
        /// ID is returned.
        /// </summary>
        protected override long DorriBexId_GetForDeviceOpen(string bluetoothDeviceMac)
        {
            var siteCode = SiteCodeForBluetoothMac_Get(bluetoothDeviceMac);
            if (siteCode == null)
            {
                _detectionLogger.LogError("SiteCode for {BluetoothDeviceMac} not found", bluetoothDeviceMac);
                return _settingsProvider.User_DorriBexId;
            }

            var siteGuid = _platformService.GetSiteGuid(siteCode.Value);
            if (siteGuid == null)
            {
                _detectionLogger.LogError("Site with {Id} not found in the local db", siteCode.Value);
                return _settingsProvider.User_DorriBexId;
            }

            var sessionTransferorDorriBexId = 
                _platformService.GetSessionTransferorDorriBexIdForSite(siteGuid.Value, SessionTransferStatusEnum.Approved);
            if (sessionTransferorDorriBexId == null)
            {
                return _settingsProvider.User_DorriBexId;
            }
            
            _platformService.SetSessionTransferStatusForSite(siteGuid.Value, 
                SessionTransferStatusEnum.Approved, 
                SessionTransferStatusEnum.Completed);

            _generalLogger.LogDebug("Returning session transferor's dorriBexId to open the gate. {TransferorDorriBexId}", sessionTransferorDorriBexId);
            return sessionTransferorDorriBexId.Value;
        }

        /// <summary>
        /// Each call schedules its own delayed check. The alert appears only if no device has been
        /// seen once the configured delay has passed, so a device found during the wait suppresses
        /// it.
        /// </summary>
        protected override void ShowDeviceNotFoundAlert()
        {
            _threadManager.RunOnBackgroundThread(async () =>
            {
                //delay to wait to see if site is found first
                await System.Threading.Tasks.Task.Delay(_settingsProvider.DoorNotRespondingAlertDelay_MS);
                if(!_bluetoothDeviceFound)
                {
                    _platformService.AlertNotification(_localResources.Error_Title, _localResources.Door_NotRespondingMessage, _localResources.Ok, null);
                }
            });
        }

        /// <summary>
        /// Refills the cache from the detector under the lock and returns the cache list itself,
        /// not a copy, so its contents change on the next read.
        /// </summary>
        public List<IBluetoothObject> ActiveManualDevices
        {
            get
            {
                lock (_deviceCache)
                {
                    _deviceCache.Clear();
                    _deviceCache.AddRange(_detector.ActiveDevices);
                    return _deviceCache;
                }
            }
        }

        /// <summary>
        /// Finds the first cached device whose MAC equals the given string under ordinal string
        /// equality and returns its site code, or null when there is no match. Only devices present
        /// at the last ActiveManualDevices read can be found.
        /// </summary>
        public uint? SiteCodeForBluetoothMac_Get(string bluetoothMac)
        {
            uint? result = null;
            lock (_deviceCache)
            {
                var device = _deviceCache.FirstOrDefault(d => d.BluetoothMac == bluetoothMac);
                if (device == null)
                {
                    return null;
                }

                result = device.SiteCode;
            }

            return result;
        }

        /// <summary>
        /// Stops the periodic SyncSessionTopic publishing once sessions have changed; the next gate
        /// open restarts it with a fresh count.
        /// </summary>
        private void OnSessionsChanged()
        {
            _syncTimer?.Stop();
        }
    }
}
