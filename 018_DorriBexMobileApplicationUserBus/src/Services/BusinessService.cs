/*
 * Coordinates Bluetooth scanning, proximity detection and periodic session syncing for the user
 * app. Initialise wires the Bluetooth service callbacks so they forward into the detector and
 * subscribes to topics. It then runs ReInitialise, which stops scanning and syncing before
 * OnAppLaunched publishes a full sync, starts a repeating session-sync loop and starts a scan.
 * Every scan start passes through the capability service and also launches a polling task that
 * publishes InitialScanReceivedTopic once the first scan result arrives. Flags shared with the
 * timer and the background tasks are volatile.
 */
using System;
using System.Collections.Generic;
using System.Threading;
using System.Threading.Tasks;
using Microsoft.Extensions.Logging;
using DorriBex.CommonLib.DependencyInjection;
using DorriBex.CommonLib.Enumerations;
using DorriBex.Common.TopicLib.Interfaces;
using DorriBex.Mobile.Application.User.BusinessLib.Interfaces;
using DorriBex.Mobile.Application.User.CommonLib.Abstractions.Enumerations;
using DorriBex.Mobile.Application.User.CommonLib.Abstractions.Logging;
using DorriBex.Mobile.Application.User.CommonLib.Abstractions.Topics;
using DorriBex.Mobile.CommonLib.Abstractions.Interfaces;
using DorriBex.Mobile.DetectionLib.Interfaces;

namespace DorriBex.Mobile.Application.User.BusinessLib.Services
{
    [RegisterSingleton]
    public class BusinessService : IBusinessService, IAutoInitialise
    {
        private readonly IAppState _appState;
        private readonly IThreadManager _threadManager;
        private readonly ITopicSubscriber _topicSubscriber;
        private readonly ITopicPublisher _topicPublisher;
        private readonly IGeneralLogger _generalLogger;
        private readonly ISyncLogger _syncLogger;
        private readonly IBusinessSettingsProvider _settingsProvider;
        private readonly IPlatformDetails _platformDetails;
        private readonly IPermissionProvider _permissionProvider;
        private readonly IBusinessCapabilityService _businessCapabilityService;
        private bool _initialised;
        private bool _isSessionSyncing;
        /// <summary>
        /// Each sync start increments this counter, so an older loop sees a mismatch and exits even
        /// if a later start sets _isSessionSyncing back to true. For example, after a stop and a
        /// quick restart, the first loop holds 1 while the field is 2, and it breaks after its
        /// delay.
        /// </summary>
        private volatile int _sessionSyncGeneration;
        private volatile bool _pollingThreadIsRunning;
        /// <summary>
        /// Signals the polling task to end. It is Set by ScanPollingThread_Stop and Reset before
        /// each new polling task starts.
        /// </summary>
        private readonly ManualResetEvent _pollingThreadStopEvent = new ManualResetEvent(false);
        /// <summary>
        /// Set by the scan callback and read by the polling task; it is cleared on each polling
        /// start, so every polling run reports its own first scan.
        /// </summary>
        private volatile bool _pollScanReceived;
        /// <summary>
        /// One-shot timer that stops a scan 180000 ms (3 minutes) after the public
        /// BluetoothScan_Start runs. Any later forced start that passes the capability check stops
        /// it.
        /// </summary>
        private readonly System.Timers.Timer _initialScanTimer = new System.Timers.Timer();
        private readonly IBluetoothService _bluetoothService;
        private readonly IBusinessConfigDataProvider _businessConfigDataProvider;
        private readonly IDetectorService _detector;

        public int HomeView_SessionCount { get; } = 3;
        public bool BluetoothIsScanning { get => _bluetoothService.BluetoothIsScanning; }
        /// <summary>
        /// Returns true, so the manual branches in the timer handler and the Bluetooth state
        /// handler always run.
        /// </summary>
        public bool IsManual { get { return true; } }

        public BusinessService(IAppState appState, IThreadManager threadManager, ITopicSubscriber topicSubscriber, ITopicPublisher topicPublisher, IProximityDetectorService proximityDetectorService,
            IGeneralLogger generalLogger, ISyncLogger syncLogger, IBusinessSettingsProvider settingsProvider, IPlatformDetails platformDetails, IPermissionProvider permissionProvider,
            IBusinessCapabilityService businessCapabilityService, IBluetoothService bluetoothService, IBusinessConfigDataProvider businessConfigDataProvider)
        {
            _appState = appState;
            _threadManager = threadManager;
            _topicSubscriber = topicSubscriber;
            _topicPublisher = topicPublisher;
            _generalLogger = generalLogger;
            _syncLogger = syncLogger;
            _settingsProvider = settingsProvider;
            _platformDetails = platformDetails;
            _permissionProvider = permissionProvider;
            _businessCapabilityService = businessCapabilityService;
            _bluetoothService = bluetoothService;
            _businessConfigDataProvider = businessConfigDataProvider;
            _detector = proximityDetectorService;
        }

        /// <summary>
        /// Returns true at once after a successful run. If detector or Bluetooth initialisation
        /// fails, or an exception is thrown, it returns false and leaves _initialised false, so a
        /// later call runs every step again.
        /// </summary>
        private bool Initialise()
        {
            if (_initialised)
            {
                return true;
            }

            try
            {
                if (!_detector.Initialise())
                {
                    _generalLogger.LogError("{Name} init failed", _detector.GetType().Name);
                    return false;
                }

                // The four private handlers passed here forward their arguments to the detector.
                if (!_bluetoothService.Initialise(BluetoothService_OnBluetoothScanReceived, BluetoothService_OnBluetoothDeviceConnected, BluetoothService_OnReadyToOpenDevice, BluetoothService_OnDeviceOpenResult))
                {
                    _generalLogger.LogError($"BluetoothService init failed");
                    return false;
                }

                // subscribe to topics
                _topicSubscriber.Subscribe<BluetoothStateChangeTopic>(OnBluetoothStateChangeBusinessTopic);
                _topicSubscriber.Subscribe<UserLogoutTopic>(OnUserLogoutBusinessTopic);                
                _topicSubscriber.Subscribe<AppVersionBlacklistedTopic>(OnAppVersionBlacklistedBusinessTopic);               
                _topicSubscriber.Subscribe<PermissionChangedTopic>(OnPermissionChangedBusinessTopic);
                _topicSubscriber.Subscribe<OperationLogicChangedTopic>(OnOperationLogicChangedTopic);
                _businessConfigDataProvider.SiteConfigRequested += OnSiteConfigRequested;
            }
            catch (Exception ex)
            {
                _generalLogger.LogError(ex, "Gate service init failed with {Exception}. Stack: {Stack}", ex.Message, ex.StackTrace);
                return false;
            }

            // The flag is set before ReInitialise starts the scan and sync.
            _initialised = true;

            ReInitialise();

            // The timer is configured after the launch sequence. AutoReset false makes it fire
            // once per Start.
            _initialScanTimer.Elapsed += _initialScanTimer_Elapsed;
            _initialScanTimer.AutoReset = false;
            _initialScanTimer.Interval = 180000;

            return _initialised;
        }

        /// <summary>
        /// Stopping first matters because PeriodicSessionsSync_Start returns early while a loop is
        /// marked running. Without the stop, a new delay setting would not take effect.
        /// </summary>
        private void ReInitialise()
        {
            BluetoothScan_Stop();
            PeriodicSessionsSync_Stop();

            // perform init
            OnAppLaunched();
        }

        /// <summary>
        /// Runs on a timer thread once the 3-minute interval elapses without being stopped.
        /// </summary>
        private void _initialScanTimer_Elapsed(object sender, System.Timers.ElapsedEventArgs e)
        {
            if (IsManual)
            {
                BluetoothScan_Stop();
            }
        }

        /// <summary>
        /// On Windows Mobile the scan waits 5 seconds on a background thread and then starts on the
        /// UI thread. Other platforms start at once, but only if Bluetooth permission is granted.
        /// </summary>
        public void OnAppLaunched()
        {
            _threadManager.RunOnBackgroundThread(() => _topicPublisher.Publish(new SyncAllTopic()));
            PeriodicSessionsSync_Start(_settingsProvider.PeriodicSessionsSyncDelay_MS);

            if (_platformDetails.Platform == DeviceTypeEnum.WindowsMobile)
            {
                _threadManager.RunOnBackgroundThread(() =>
                {
                    Thread.Sleep(5000);
                    _threadManager.RunOnUiThread(() =>
                    {
                        BluetoothScan_Start(true);
                    });
                });
            }
            else
            {
                if (_permissionProvider.IsGranted(BusinessPermissionEnum.Bluetooth))
                {
                    BluetoothScan_Start(true);
                }
            }
        }

        /// <summary>
        /// The press time is recorded on the detector even when the version is blacklisted. The
        /// timer is started after the forced start, whether or not the capability check let the
        /// scan begin.
        /// </summary>
        public void BluetoothScan_Start()
        {
            _detector.SupportBtnPressedUTC = DateTime.UtcNow;
            if (_appState.CurrentAppVersionBlacklisted)
            {
                return;
            }

            _threadManager.RunOnBackgroundThread(() =>
            {
                BluetoothScan_Start(true);
                _initialScanTimer.Start();
            });
        }

        /// <summary>
        /// Any state other than TurnedOff requests a forced scan. The capability check still
        /// rejects it unless the state is TurnedOn.
        /// </summary>
        private void OnBluetoothStateChanged(BluetoothStateChangeTopic bluetoothStateChangeNotification)
        {
            if (IsManual)
            {
                if (bluetoothStateChangeNotification.NewState == BluetoothStateEnum.TurnedOff)
                {
                    BluetoothScan_Stop();
                }
                else
                {
                    BluetoothScan_Start(true);
                }
            }
        }

        private void OnPermissionChanged(BusinessPermissionEnum permission)
        {
            // nothing here...
        }

        #region Device

        /// <summary>
        /// Passes the detector's current id through unchanged; a zero id also yields 0.
        /// </summary>
        public int CustomerId_Current
        {
            get
            {
                if (_detector.CustomerId_Current != 0)
                {
                    return _detector.CustomerId_Current;
                }
                return 0;
            }
        }

        /// <summary>
        /// Builds a new list on every read, so callers can change it without affecting the
        /// detector's collection.
        /// </summary>
        public List<IBluetoothObject> ActiveDevices
        {
            get
            {
                List<IBluetoothObject> res = new List<IBluetoothObject>();
                res.AddRange(_detector.ActiveManualDevices);
                return res;
            }
        }

        #endregion Device

        #region Detector Service Delegates

        private void BluetoothService_OnBluetoothScanReceived(IScanData scanData, object bluetoothDevice)
        {
            // Set before forwarding so the polling task can notice the first result.
            _pollScanReceived = true;
            _detector.OnBluetoothScanReceived(scanData, bluetoothDevice);
        }

        private void BluetoothService_OnBluetoothDeviceConnected(string bluetoothDeviceMac, bool newDevice)
        {
            _detector.OnBluetoothDeviceConnected(bluetoothDeviceMac, newDevice);
        }

        private void BluetoothService_OnReadyToOpenDevice(string bluetoothDeviceMac)
        {
            _detector.OnReadyToOpenDevice(bluetoothDeviceMac);
        }

        private void BluetoothService_OnDeviceOpenResult(string bluetoothDeviceMac, string result, byte[] byteResults)
        {
            _detector.OnDeviceOpenResult(bluetoothDeviceMac, result, byteResults);
        }

        #endregion Detector Service Delegates

        #region Topics

        private void OnBluetoothStateChangeBusinessTopic(BluetoothStateChangeTopic topic)
        {
            OnBluetoothStateChanged(topic);
        }

        private void OnUserLogoutBusinessTopic(UserLogoutTopic topic)
        {
            PeriodicSessionsSync_Stop();
        }

        private void OnAppVersionBlacklistedBusinessTopic(AppVersionBlacklistedTopic topic)
        {
            // nothing here...
        }

        private void OnPermissionChangedBusinessTopic(PermissionChangedTopic topic)
        {
            OnPermissionChanged(topic.Permission);
        }

        /// <summary>
        /// A change of operation logic restarts scanning and session syncing through ReInitialise.
        /// </summary>
        private void OnOperationLogicChangedTopic(OperationLogicChangedTopic topic)
        {
            ReInitialise();
        }
        #endregion Topics

        #region Monitoring

        #region Bluetooth Scanner

        /// <summary>
        /// When a scan is already running, force restarts it; otherwise the call does nothing. When
        /// no scan is running, detection starts and the scan starts, and the start time is recorded
        /// only if the scan start reports success. The polling task starts in both cases.
        /// </summary>
        private void BluetoothScan_Start(bool force)
        {
            if (!_businessCapabilityService.BluetoothScan_CanStart())
            {
                return;
            }

            // Cancels any pending 3-minute automatic stop once the capability check has passed.
            _initialScanTimer.Stop();

            if (_bluetoothService.BluetoothIsScanning)
            {
                if (force)
                {
                    _bluetoothService.BluetoothScanRestart();
                }
                return;
            }

            _detector.DetectionStart();
            
            if (_bluetoothService.BluetoothScanStart(force))
            {
                _detector.BluetoothScanStartedUTC = DateTime.UtcNow;
            }

            ScanPollingThread_Start();
        }

        /// <summary>
        /// The scanner is stopped only if the detector reports it is no longer detecting after
        /// DetectionStop. Exceptions are logged and swallowed, so callers such as ReInitialise
        /// continue.
        /// </summary>
        private void BluetoothScan_Stop()
        {
            try
            {
                _initialScanTimer.Stop();
                _detector.DetectionStop();

                if (!_detector.IsDetecting)
                {
                    _bluetoothService.BluetoothScanStop(false);
                }

                ScanPollingThread_Stop();
                _generalLogger.LogDebug("BluetoothScan_Stop");
            }
            catch (Exception ex)
            {
                _generalLogger.LogError(ex, "StopMonitoringServices failed with {Exception}. Stack: {Stack}", ex.Message, ex.StackTrace);
            }
        }

        #endregion Bluetooth Scanner

       
        #endregion Monitoring

        #region Periodic sessions sync

        /// <summary>
        /// Does nothing when the user is logged out, a loop is already marked running, or the delay
        /// is 0.
        /// </summary>
        private void PeriodicSessionsSync_Start(int delayPeriodMS)
        {
            if (!_appState.UserLoggedIn)
            {
                return;
            }

            if (_isSessionSyncing)
            {
                return;
            }

            if (delayPeriodMS == 0)
            {
                return;
            }

            _isSessionSyncing = true;
            // The loop captures its own generation, so a stop followed by a new start makes this
            // loop exit at its next check.
            int generation = ++_sessionSyncGeneration;

            _threadManager.RunOnBackgroundThread(async () =>
            {
                while (true)
                {
                    if (!_isSessionSyncing || generation != _sessionSyncGeneration)
                    {
                        break;
                    }

                    try
                    {
                        await Task.Delay(delayPeriodMS);

                        // Checked again after the wait, so a stop or restart during the delay
                        // prevents one more publish.
                        if (!_isSessionSyncing || generation != _sessionSyncGeneration)
                        {
                            break;
                        }

                        _topicPublisher.Publish(new SyncSessionTopic());
                    }
                    catch (Exception ex)
                    {
                        // A failed delay or publish is logged and the loop keeps running.
                        _syncLogger.LogError("Periodic sessions sync failed. Exception: {E}", ex.Message);
                    }
                }
            });
        }

        /// <summary>
        /// Only clears the flag. The running loop exits at its next check, at most one delay period
        /// later.
        /// </summary>
        private void PeriodicSessionsSync_Stop()
        {
            _isSessionSyncing = false;
        }

        #endregion Periodic sessions sync

        #region Config Data

        private void OnSiteConfigRequested(object sender, IBusinessSiteConfig e)
        {
            // nothing here...
        }

        #endregion Config Data

        #region Guard

        /// <summary>
        /// Throws with the caller's member name. The message keeps the part of the caller path
        /// before its first dot; for example "C:\src\BusinessService.cs" becomes
        /// "C:\src\BusinessService".
        /// </summary>
        private void RequireInitialised([System.Runtime.CompilerServices.CallerMemberName] string callerMemberName = "",
            [System.Runtime.CompilerServices.CallerFilePath] string callerFilePath = "")
        {
            if (!_initialised)
            {
                throw new NullReferenceException(
                    $"{callerFilePath.Split('.')[0]} not initialized. Call Initialise before calling {callerMemberName}");
            }
        }

        #endregion Guard

        #region Since 3.0.0

        private void ScanPollingThread_Start()
        {
            // Only one polling task runs at a time. The flag is cleared by the task itself after
            // the stop event ends its loop.
            if (_pollingThreadIsRunning)
            {
                return;
            }

            _pollingThreadStopEvent.Reset();
            _pollScanReceived = false;
#pragma warning disable CS4014
            // The task is not awaited; it runs until the stop event is set.
            Task.Run(ScanPollingThread);
#pragma warning restore CS4014
            _pollingThreadIsRunning = true;
        }

        private void ScanPollingThread_Stop()
        {
            _pollingThreadStopEvent.Set();
        }

        /// <summary>
        /// Checks the scan flag every 5 seconds and publishes InitialScanReceivedTopic at most once
        /// per run. WaitOne returns true when the stop event is set, which ends the loop.
        /// </summary>
        private void ScanPollingThread()
        {
            bool initialScanReceived = false;

            do
            {
                if (!initialScanReceived && _pollScanReceived)
                {
                    initialScanReceived = true;
                    _topicPublisher.Publish(new InitialScanReceivedTopic());
                }
            } while (!_pollingThreadStopEvent.WaitOne(5 * 1000));

            _pollingThreadIsRunning = false;
        }
        #endregion Since 3.0.0

        #region Manual
        /// <summary>
        /// Passes the device to the detector's manual open.
        /// </summary>
        public void OpenDevice_Manual(IBluetoothObject device)
        {
            _detector.OpenDevice_Manual(device);
        }
        #endregion Manual
    }
}
