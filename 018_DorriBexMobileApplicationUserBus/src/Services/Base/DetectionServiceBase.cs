/*
 * Shared base for Bluetooth detection services. It passes scan results to an IDetector while
 * detection is on, runs a connect-then-open sequence through IBluetoothService, and encrypts the
 * open request according to the device family. Derived classes call InitBase and assign _detector
 * in their Initialise, and that must happen before detection is stopped or scans reach the
 * detector. IsConnecting and ConnectedDevice are the shared state: DeviceConnect sets them, the
 * open callbacks return early unless they are still set, and DeviceDisconnect, DeviceForget and
 * DetectionStop clear them. Each stage of an attempt stamps a time that is logged as it is set and
 * summarised by CompleteDeviceOpenAttempt.
 */
using System;
using System.Collections.Concurrent;
using Microsoft.Extensions.Logging;
using DorriBex.Mobile.Application.User.BusinessLib.Interfaces;
using DorriBex.Mobile.Application.User.CommonLib.Abstractions.Logging;
using DorriBex.Mobile.Application.User.CommonLib.Abstractions.Topics;
using DorriBex.Mobile.CommonLib.Abstractions.Interfaces;
using DorriBex.Mobile.DetectionLib.Interfaces;
using DorriBex.Common.BluetoothTransportLib.Providers;
using DorriBex.Common.TopicLib.Interfaces;

namespace DorriBex.Mobile.Application.User.BusinessLib.Services.Base
{
    /// <summary>
    /// Subclasses supply the device-not-found alert, the choice of the ID sent in an open, the
    /// handling of the open result and the last-seen threshold.
    /// </summary>
    internal abstract class DetectionServiceBase : IDetectionService
    {
        /// <summary>
        /// Guards InitBase so the timer and its Elapsed handler are created and attached once per
        /// instance; derived classes keep a separate flag of their own.
        /// </summary>
        private bool _initialised;
        
        /// <summary>
        /// True from DeviceConnect until DetectionStop, DeviceDisconnect or DeviceForget runs. The
        /// open callbacks return without acting while it is false, so callbacks that arrive after a
        /// connection was dropped are ignored.
        /// </summary>
        protected bool IsConnecting { get; private set; }
        /// <summary>
        /// Set by the first scan that carries a device; while it is false, scans without a device
        /// raise the not-found alert. Nothing in this class clears it.
        /// </summary>
        protected bool _bluetoothDeviceFound;
        /// <summary>
        /// Assigned by the derived Initialise, so Initialise must run before DetectionStop or any
        /// scan processing.
        /// </summary>
        protected IDetector _detector;
        /// <summary>
        /// The device an open is in progress for; its DeviceType picks the encryption scheme in
        /// OnReadyToOpenDevice.
        /// </summary>
        protected IBluetoothObject ConnectedDevice { get; private set; }
        public ushort CustomerId_Current { get; private set; }
        public bool IsDetecting { get; private set; }
        /// <summary>
        /// Read from settings on every access, so a change to User_AutoDetection applies without
        /// re-initialising.
        /// </summary>
        public bool IsAuto => _settingsProvider.User_AutoDetection;
        public bool IsManual => !IsAuto;
        private readonly IBluetoothService _bluetoothService;
        private readonly string _deviceTypeString;
        protected readonly IGeneralLogger _generalLogger;
        protected readonly IDetectionLogger _detectionLogger;
        protected readonly IThreadManager _threadManager;
        protected readonly ITopicPublisher _topicPublisher;
        protected readonly IBusinessSettingsProvider _settingsProvider;
        private readonly IBusinessCapabilityService _businessCapabilityService;

        /// <summary>
        /// Created by InitBase with a two-minute interval but only started by SyncTimerStart.
        /// </summary>
        protected System.Timers.Timer _syncTimer;
        /// <summary>
        /// Counts Elapsed events since the last SyncTimerStart; the timer stops once the count
        /// passes 30.
        /// </summary>
        private int _syncTimerIterations;
        
        /// <summary>
        /// Marks that the user started an open by hand; derived result handling reads it.
        /// </summary>
        protected bool _isManualOpen;
        
        /// <summary>
        /// Stage timestamps for one open attempt. Each is written through its property so every
        /// assignment is logged.
        /// </summary>
        private DateTime _bluetoothScanStartedUTC;
        private DateTime _deviceDetectedUTC;
        private DateTime _bleDeviceConnectedUTC;
        private DateTime _wroteToCharToOpenDeviceUTC;
        private DateTime _supportBtnPressedUTC;
        
        protected abstract void ShowDeviceNotFoundAlert();
        protected abstract long DorriBexId_GetForDeviceOpen(string bluetoothDeviceMac);
        public abstract void OnDeviceOpenResult(string bluetoothDeviceMac, string result, byte[] byteResults);
        
        /// <summary>
        /// Milliseconds a device may go unseen; each derived service supplies its own value.
        /// </summary>
        protected abstract long DeviceLastSeenThresholdMS { get; }
        
        /// <summary>
        /// One encryption provider per device family, created with the service and reused for every
        /// open.
        /// </summary>
        protected readonly DoorBluetoothEncryptionProvider _doorBluetoothEncryptionProvider = new DoorBluetoothEncryptionProvider();
        protected readonly LaneBluetoothEncryptionProvider _laneBluetoothEncryptionProvider = new LaneBluetoothEncryptionProvider();

        protected DetectionServiceBase(IBluetoothService bluetoothService, 
            string deviceTypeString,
            IGeneralLogger generalLogger,
            IDetectionLogger detectionLogger,
            IThreadManager threadManager,
            ITopicPublisher topicPublisher,
            IBusinessSettingsProvider settingsProvider,
            IBusinessCapabilityService businessCapabilityService)
        {
            _bluetoothService = bluetoothService;
            _deviceTypeString = deviceTypeString;
            _generalLogger = generalLogger;
            _detectionLogger = detectionLogger;
            _threadManager = threadManager;
            _topicPublisher = topicPublisher;
            _settingsProvider = settingsProvider;
            _businessCapabilityService = businessCapabilityService;
        }

        /// <summary>
        /// A second call returns true without creating another timer, so the Elapsed handler is
        /// attached only once.
        /// </summary>
        protected bool InitBase()
        {
            if (_initialised)
            {
                return true;
            }
            
            _syncTimer = new System.Timers.Timer();
            _syncTimer.Elapsed += this._syncTimer_Elapsed;
            _syncTimer.Interval = 120000; //2 min
            
            _initialised = true;

            return _initialised;
        }
        
        public abstract bool Initialise();

        /// <summary>
        /// Only sets the flag and runs the hook; OnBluetoothScanReceived drops scans that arrive
        /// before this call.
        /// </summary>
        public void DetectionStart()
        {
            IsDetecting = true;
            OnDetectionStarted();
        }
        
        /// <summary>
        /// Connection state is cleared before the detector is told to Derez, so any later open
        /// callback sees IsConnecting false and returns.
        /// </summary>
        public void DetectionStop()
        {
            IsConnecting = false;
            ConnectedDevice = null;
            IsDetecting = false;

            _detector.Derez();
        }
        
        protected virtual void OnDetectionStarted()
        {
        }
        
        /// <summary>
        /// Checks IsDetecting again because this method is public and can be called directly. An
        /// exception from the detector is logged with the device type instead of reaching the
        /// caller.
        /// </summary>
        public void BluetoothScanProcess(IScanData scanData, object bluetoothDevice)
        {
            try
            {
                if (IsDetecting)
                {
                    _detector.Scan_Process(scanData, bluetoothDevice);
                }
            }
            catch (Exception exception)
            {
                _detectionLogger.LogError(exception, "{Detector} BluetoothScanProcess", _deviceTypeString);
            }
        }
        
        /// <summary>
        /// A scan with no device means nothing matched, and the alert is raised only until the
        /// first real device has been seen. A scan with a device marks the device as found and then
        /// goes to the detector.
        /// </summary>
        public virtual void OnBluetoothScanReceived(IScanData scanData, object bluetoothDevice)
        {
            if (!IsDetecting)
            {
                return;
            }
            
            if (bluetoothDevice == null)
            {
                if (!_bluetoothDeviceFound)
                {
                    ShowDeviceNotFoundAlert();
                }

                return;
            }

            _bluetoothDeviceFound = true;

            BluetoothScanProcess(scanData, bluetoothDevice);
        }
        
        public abstract void OnBluetoothDeviceConnected(string bluetoothDeviceMac, bool newDevice);
        
        /// <summary>
        /// This is the second half of an open: it picks the ID to send, encrypts it for the device
        /// family and writes it. It returns without writing if the connection was dropped, the
        /// capability service refuses, ConnectedDevice is gone, or the type is neither a lane nor a
        /// door.
        /// </summary>
        public virtual void OnReadyToOpenDevice(string bluetoothDeviceMac)
        {
            if (!IsConnecting)
            {
                return;
            }

            if (!_businessCapabilityService.Device_CanOpen())
            {
                return;
            }
            
            var dorriBexId = DorriBexId_GetForDeviceOpen(bluetoothDeviceMac);

            if(ConnectedDevice == null)
            {
                return;
            }
            
            byte[] encryptedData;
            // Lane types use EncryptV2 with the MAC passed in, while door types use EncryptV1 with
            // the connected device's own MAC.
            switch(ConnectedDevice.DeviceType)
            {
                case DorriBex.Mobile.DetectionLib.Enumerations.DetectedDeviceTypeEnum.ManualLaneProximity:
                case DorriBex.Mobile.DetectionLib.Enumerations.DetectedDeviceTypeEnum.AutoLane:
                case DorriBex.Mobile.DetectionLib.Enumerations.DetectedDeviceTypeEnum.ManualLaneZone:
                case DorriBex.Mobile.DetectionLib.Enumerations.DetectedDeviceTypeEnum.AutoLaneSecondary:
                {
                    encryptedData = _laneBluetoothEncryptionProvider.EncryptV2(
                        bluetoothDeviceMac,
                        dorriBexId,
                        0,
                        false);
                    break;
                }
                
                case DorriBex.Mobile.DetectionLib.Enumerations.DetectedDeviceTypeEnum.ManualDoor:
                case DorriBex.Mobile.DetectionLib.Enumerations.DetectedDeviceTypeEnum.AutoDoor:
                {
                    encryptedData = _doorBluetoothEncryptionProvider.EncryptV1(
                        ConnectedDevice.BluetoothMac,
                        dorriBexId,
                        0);
                    break;
                }
                
                default:
                {
                    return;
                }
            }
            
            // The write timestamp is recorded only when DeviceOpen returns true.
            if (DeviceOpen(ConnectedDevice.BluetoothMac, dorriBexId, encryptedData))
            {
                WroteToCharToOpenDeviceUTC = DateTime.UtcNow;
            }
        }

        /// <summary>
        /// By default, a device leaving range drops the local connection state and has the
        /// Bluetooth service forget the device.
        /// </summary>
        protected virtual void OnDeviceLeft(string bluetoothDeviceMac)
        {
            DeviceForget(bluetoothDeviceMac);
        }

        /// <summary>
        /// Local state is cleared before the service call, so callbacks raised by forgetting the
        /// device see no connection in progress.
        /// </summary>
        private void DeviceForget(string bluetoothDeviceMac)
        {
            IsConnecting = false;
            ConnectedDevice = null;
            
            _bluetoothService.DeviceForget(bluetoothDeviceMac);
        }
        
        protected bool DeviceOpen(string bluetoothDeviceMac, long dorriBexId, byte[] encryptedData)
        {
            // Returns the Bluetooth service's result; this service is passed along as the
            // IDetectionService for the request.
            return _bluetoothService.DeviceOpen(bluetoothDeviceMac, dorriBexId, encryptedData, this);
        }
        
        public DateTime BluetoothScanStartedUTC
        {
            get => _bluetoothScanStartedUTC;
            set
            {
                _bluetoothScanStartedUTC = value;
                _generalLogger.LogDebug("BluetoothScanStartedUTC at {BluetoothScanStartedUtc}", _bluetoothScanStartedUTC);
            }
        }
        
        protected DateTime DeviceDetectedUTC
        {
            get => _deviceDetectedUTC;
            set
            {
                _deviceDetectedUTC = value;
                _generalLogger.LogDebug("{DeviceTypeString}DetectedUTC at {DeviceDetectedUtc}", _deviceTypeString, _deviceDetectedUTC);
            }
        }
        
        protected DateTime BleDeviceConnectedUTC
        {
            get => _bleDeviceConnectedUTC;
            set
            {
                _bleDeviceConnectedUTC = value;
                _generalLogger.LogDebug("BleDeviceConnectedUTC at {BleDeviceConnectedUtc}", _bleDeviceConnectedUTC);
            }
        }
        
        protected DateTime WroteToCharToOpenDeviceUTC
        {
            get => _wroteToCharToOpenDeviceUTC;
            set
            {
                _wroteToCharToOpenDeviceUTC = value;
                _generalLogger.LogDebug("WroteToCharToOpen{DeviceTypeString}UTC at {WroteToCharToOpenDeviceUtc}", _deviceTypeString, _wroteToCharToOpenDeviceUTC);
            }
        }
        
        public DateTime SupportBtnPressedUTC
        {
            get => _supportBtnPressedUTC;
            set
            {
                _supportBtnPressedUTC = value;
                _generalLogger.LogDebug("SupportBtnPressedUTC at {SupportBtnPressedUtc}", _supportBtnPressedUTC);
            }
        }

        /// <summary>
        /// Writes one log line with every stage timestamp of the attempt plus the result text. The
        /// doubled braces survive interpolation as named logger placeholders, while the device type
        /// is placed into the text itself: with "Proximity" the fifth label reads
        /// WroteToCharToOpenProximityUTC. Stages that were not reached in this attempt still show
        /// their previous or default values.
        /// </summary>
        protected void CompleteDeviceOpenAttempt(string deviceOpenAttemptResult)
        {
            var attemptCompletedAtUTC = DateTime.UtcNow;
            _generalLogger.LogDebug($"SupportBtnPressedUTC: {{a}}, BluetoothScanStartedUTC: {{c}}, ZoneDetectedUTC: {{d}}, BleDeviceConnectedUTC: {{e}}, WroteToCharToOpen{_deviceTypeString}UTC: {{f}},{_deviceTypeString}OpenAttemptResult: {{g}}, attemptCompletedAtUTC: {{h}}",
                SupportBtnPressedUTC, 
                BluetoothScanStartedUTC, 
                DeviceDetectedUTC, 
                BleDeviceConnectedUTC, 
                WroteToCharToOpenDeviceUTC, 
                deviceOpenAttemptResult, 
                attemptCompletedAtUTC);
        }
        
        /// <summary>
        /// State is set before the service call, so connection callbacks, which return unless
        /// IsConnecting is true, accept this device even if they arrive during the call.
        /// </summary>
        protected void DeviceConnect(IBluetoothObject device, IDetectionService detectionService)
        {
            IsConnecting = true;
            ConnectedDevice = device;
            
            _bluetoothService.DeviceConnect(device.BluetoothMac, device.BluetoothDevice, detectionService);
        }

        /// <summary>
        /// Disconnects and then forgets the device through DeviceForget, which clears the same
        /// state a second time.
        /// </summary>
        protected void DeviceDisconnect(string bluetoothMac)
        {
            IsConnecting = false;
            ConnectedDevice = null;

            _bluetoothService.DeviceDisconnect(bluetoothMac);
            DeviceForget(bluetoothMac);
        }
        
        /// <summary>
        /// Called once the device is connected, ahead of the write that opens it.
        /// </summary>
        protected void BluetoothServicesPrepare(string bluetoothMac)
        {
            _bluetoothService.BluetoothServicesPrepare(bluetoothMac);
        }

        /// <summary>
        /// The count is reset before starting, so each start gives a fresh run of publishes. The
        /// null-conditional is there because the timer exists only after InitBase.
        /// </summary>
        protected void SyncTimerStart()
        {
            _syncTimerIterations = 0;
            this._syncTimer?.Start();
        }

        /// <summary>
        /// Publishes first and then counts. The 31st tick raises the count to 31, which exceeds 30
        /// and stops the timer, so one run publishes SyncSessionTopic 31 times over about 62
        /// minutes at the two-minute interval.
        /// </summary>
        protected void _syncTimer_Elapsed(object sender, System.Timers.ElapsedEventArgs e)
        {
            _topicPublisher.Publish(new SyncSessionTopic());
            
            _syncTimerIterations++;
            if (_syncTimerIterations > 30)
            {
                this._syncTimer?.Stop();
            }
        }
    }
}
