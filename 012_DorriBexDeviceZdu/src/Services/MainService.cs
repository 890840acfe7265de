/*
 * Runs the device's main process and drives the door and beacon Bluetooth dongles and the board
 * inputs. Run works in a fixed order: it checks settings and keys, assigns roles to the dongles,
 * binds the board inputs and loads config, then creates the disconnect timer and publishes
 * AppRunningTopic. After that it blocks until Stop is called. While it waits, dongle events on the
 * door device handle a phone's connection. A connect starts the one-shot timer. Received ID data
 * stops the timer, is decrypted and passed to the business service, and the answers are sent back
 * before the client is disconnected. If no data arrives, the timer's elapse disconnects the client
 * instead. The dongle fields, the beacon flag and the timer are shared state across these
 * handlers.
 */
using Org.BouncyCastle.Crypto.Parameters;
using Microsoft.Extensions.DependencyInjection;
using Microsoft.Extensions.Logging;
using NodaTime;
using System;
using System.Collections.Generic;
using System.Threading;
using System.Timers;
using DorriBex.Common.BluetoothTransportLib.Enumerations;
using DorriBex.Common.BluetoothTransportLib.Interfaces;
using DorriBex.Common.DependencyInjectionLib;
using DorriBex.Common.DeviceLib.Interfaces;
using DorriBex.Common.DeviceLib.Topics;
using DorriBex.Common.EncryptionLib.Interfaces;
using DorriBex.Common.SQLiteLib.Interfaces;
using DorriBex.Common.TopicLib.Interfaces;
using DorriBex.CommonLib.DependencyInjection;
using DorriBex.Device.PeripheralLib.DorriBex;
using DorriBex.Device.Shared;
using DorriBex.Device.Zdu.Helpers;
using DorriBex.Device.Zdu.Interfaces;

namespace DorriBex.Device.Zdu.Services;

[RegisterSingleton]
public class MainService : IMainService
{
    private readonly IPeripheral _peripheral;
    /// <summary>
    /// Init_Dongle sets the door and beacon dongles at most once each, and only while they are
    /// null. If no fitting dongle is found, they stay null, which is why every handler checks them
    /// for null.
    /// </summary>
    private IDongleDevice _doorDevice;
    private IDongleDevice _beaconDevice;

    /// <summary>
    /// The SQLite settings key that holds the app version seen on the last start. A mismatch
    /// triggers the reset in InitialiseSettings.
    /// </summary>
    const string _dbSetting_AppVersion_Key = "_APPVERSION_";

    /// <summary>
    /// Volatile, so the loop in Run sees a Stop call made on another thread.
    /// </summary>
    private volatile bool _stop;

    private readonly ILogger _logger;
    private readonly IAppSettings _appSettings;
    private readonly ISettingsRepository _configRepository;
    private readonly IBusinessService _businessService;
    private readonly IServiceProvider _serviceProvider;
    private readonly IClock _clock;

    /// <summary>
    /// Starts true to match the beacon's initial BroadcastBeacon in Init_Dongle; each press of board
    /// input 1 flips it.
    /// </summary>
    private bool _isBeaconBroadcasting = true;

    private readonly IDoorBluetoothEncryption _bluetoothEncryption;
    private readonly IRsaKeyProvider _rsaKeyProvider;
    private readonly IOSCommandService _osCommandService;
    private readonly IProvisioningConfig _provisioningConfig;
    private readonly ITopicPublisher _topicPublisher;

    // Time from Connect till disconnect if no data received
    private System.Timers.Timer? _disconnectTimer;

    public MainService(IServiceProvider serviceProvider, ILogger logger, IAppSettings appSettings, ISettingsRepository configRepository,
        IBusinessService businessService, IClock clock, IPeripheral peripheral, IRsaKeyProvider rsaKeyProvider,
        IOSCommandService osCommandService, IProvisioningConfig provisioningConfig, ITopicPublisher topicPublisher,
        IDoorBluetoothEncryption bluetoothEncryption)
    {
        _serviceProvider = serviceProvider;
        _logger = logger;
        _appSettings = appSettings;
        _configRepository = configRepository;
        _businessService = businessService;
        _clock = clock;
        _peripheral = peripheral;

        _bluetoothEncryption = bluetoothEncryption;
        _rsaKeyProvider = rsaKeyProvider;
        _osCommandService = osCommandService;
        _provisioningConfig = provisioningConfig;
        _topicPublisher = topicPublisher;
    }

    /// <summary>
    /// Blocks the calling thread until Stop is called. Keys and the host hash are set up before any
    /// dongle is touched. Init_Board calls LoadConfig while _disconnectTimer is still null, so the
    /// timer's interval is set separately below.
    /// </summary>
    public void Run()
    {
        InitialiseSettings();

        _logger.LogDebug("Running");
        _logger.LogDebug("CloudHost: {cloudHost}", _appSettings.CloudHost);
        _logger.LogDebug("SiteCode: {siteCode}", _appSettings.SiteCode);
        _logger.LogDebug("DeviceCode: {doorCode}", _appSettings.DoorCode);
        _logger.LogDebug("Proxy: {proxy}", ((IProxyConfig)_appSettings).ProxyUri);
        _logger.LogDebug("Connection: {connection}", "Iot");

        Init_Dongle(Dongles.GetDongles());

        Init_Board();

        // The timer is created only after Init_Dongle has subscribed the door events. A client
        // that connects before this line finds the timer null, and the ?. calls skip it.
        _disconnectTimer = new System.Timers.Timer();
        _disconnectTimer.Interval = AutoDisconnectTimeOutMS;
        _disconnectTimer.Elapsed += _disconnectTimer_Elapsed;
        // AutoReset false makes the timer fire once per Start; every client connect arms it again.
        _disconnectTimer.AutoReset = false;

        OnStart();

        // Stop is polled once a second, so OnStop can run up to about a second after Stop is
        // called.
        while (!_stop)
            Thread.Sleep(1000);

        OnStop();

        _logger.LogDebug("Terminating");
    }

    public void Stop()
    {
        _stop = true;
    }

    /// <summary>
    /// Uses two separate service scopes, one to read the stored version and one to write it. Either
    /// scope is disposed when its block ends.
    /// </summary>
    private void InitialiseSettings()
    {
        // Check if the app version has changed, and update the database

        bool isReset = false;

        var appVersionSetting = "";

        using (IServiceScope serviceScope = _serviceProvider.CreateScope())
        {
            var settingsRepo = serviceScope.ServiceProvider.GetRequiredService<ISQLiteSettingsRepository>();
            appVersionSetting = settingsRepo.Value_Get(_dbSetting_AppVersion_Key, "");

            // CompareOrdinal is an exact, case-sensitive comparison. Any difference, upgrade or
            // downgrade, counts as a change.
            if (string.CompareOrdinal(appVersionSetting, _appSettings.AppVersion) != 0)
            {
                isReset = true;
                _logger.LogDebug("AppVersion Changed from {oldAppVersion} to {appVersion}", appVersionSetting, _appSettings.AppVersion);
            }
        }

        if (isReset)
        {
            using (IServiceScope serviceScope = _serviceProvider.CreateScope())
            {
                var settingsRepo = serviceScope.ServiceProvider.GetRequiredService<ISQLiteSettingsRepository>();
                // Stores the new version so that the next start with the same version skips this
                // block. AppVersionChangedTopic then tells subscribers about the change.
                settingsRepo.Value_Set(_dbSetting_AppVersion_Key, _appSettings.AppVersion);
                _topicPublisher.Publish(new AppVersionChangedTopic());
            }
            _logger.LogDebug("Settings Reset");
        }

        RsaPrivateCrtKeyParameters keyPair = default;

        // Keys are generated only when no host private key is stored. ServerPublicKey is cleared
        // at the same time, so a newly created host key is never left paired with a previously
        // stored server key.
        if (_provisioningConfig.HostPrivateKey is null)
        {
            _logger.LogDebug("Creating Keys, this will upto 2 minutes");
            _rsaKeyProvider.PrivateKeyCreate(out keyPair);
            _provisioningConfig.HostPrivateKey = keyPair;
            _provisioningConfig.ServerPublicKey = null;
            _logger.LogDebug("Creating Keys, completed");
        }

        // The host hash is refreshed from the SSH fingerprint on every start, whether or not the
        // device is provisioned.
        _provisioningConfig.HostHash = _osCommandService.SSH_Fingerprint();

        _logger.LogDebug("HostHash {hostHash}", _provisioningConfig.HostHash);
    }

    protected void OnStart()
    {
        _logger.LogDebug("MainService Started");

        if (_provisioningConfig.IsProvisioned)
        {
            _logger.LogDebug("Provisioned");
            // Only the masked form of the IoT connection is logged, and only when the device is
            // provisioned for IoT.
            if (_provisioningConfig.ProvisionedForIot)
            {
                _logger.LogDebug("IotConnection: {iotConnection}", _provisioningConfig.IotConnectionMasked);
            }
        }
        else
        {
            _logger.LogDebug("Not Provisioned");
        }

        _topicPublisher.Publish(new AppRunningTopic());
    }

    protected void OnStop()
    {
        _logger.LogDebug("MainService Stopped");
    }

    /// <summary>
    /// Each handler bound here returns at once unless the input reports true, so only the true
    /// state triggers an action.
    /// </summary>
    internal void Init_Board()
    {
        _peripheral.InputBind(1, Board_BeaconToggle);
        _peripheral.InputBind(2, Board_TestOpen);
        _peripheral.InputBind(3, Board_TestOpenUser);

        LoadConfig();
    }

    /// <summary>
    /// Public, so it can be run again after settings change. It applies the beacon power and the
    /// timeout interval only where the beacon dongle or the timer already exists, then publishes
    /// ConfigChangedTopic.
    /// </summary>
    public void LoadConfig()
    {
        _logger.LogDebug("Loading Config");

        _logger.LogDebug("Peripheral Device Type: {PeripheralType}", _appSettings.PeripheralType);
        _logger.LogDebug("OutputDoorPort {outputDoorPort}", _configRepository.OutputDoorPort);
        _logger.LogDebug("OutputDoorDurationMS {outputDoorDurationMS}", _configRepository.OutputDoorDurationMS);
        _logger.LogDebug("DoorAccessType {doorAccessType}", _configRepository.DoorAccessType);
        _logger.LogDebug("DoorPresenceType {doorAccessType}", _configRepository.DoorPresenceType);
        _logger.LogDebug("BeaconPower {beaconPower}", _configRepository.BeaconPower);

        if (_beaconDevice != null)
        {
            _beaconDevice.SetPower(_configRepository.BeaconPower);
        }

        _logger.LogDebug("AutoDisconnectTimer {autoDisconnectTimer}MS", AutoDisconnectTimeOutMS);
        if (_disconnectTimer != null)
        {
            _disconnectTimer.Interval = AutoDisconnectTimeOutMS;
        }
        _topicPublisher.Publish(new ConfigChangedTopic());
    }

    /// <summary>
    /// Falls back to 3000 ms when the configured value is zero or negative. For example, 0 gives
    /// 3000 and 5000 gives 5000.
    /// </summary>
    private int AutoDisconnectTimeOutMS
    {
        get
        {
            if (_configRepository.AutoDisconnectTimeOutMS > 0)
            {
                return _configRepository.AutoDisconnectTimeOutMS;
            }
            return 3000;
        }
    }

    private void Board_TestOpenUser(bool value)
    {
        if (value is false) return;
        // Sends a fixed ID, 1234, with zero credit through the same business call that a decoded
        // Bluetooth ID uses, but sends no dongle response.
        _businessService.DorriBexId_Received(1234, 0, "", "");
    }

    private void Board_TestOpen(bool value)
    {
        if (value is false) return;
        _peripheral.OutputPulse(_configRepository.OutputDoorPort, _configRepository.OutputDoorDurationMS);
    }

    private void Board_BeaconToggle(bool value)
    {
        if (value is false) return;

        // The flag flips even when there is no beacon dongle. Starting from true, the first press
        // gives false and switches the beacon to DorriBex broadcasting; the next press switches it
        // back to beacon broadcasting.
        _isBeaconBroadcasting = !_isBeaconBroadcasting;
        if (_isBeaconBroadcasting)
            _beaconDevice?.BroadcastBeacon();
        else
            _beaconDevice?.BroadcastDorriBex();

        // Pulses the door output as a visible sign that the press was handled.
        _peripheral.OutputPulse(_configRepository.OutputDoorPort, _configRepository.OutputDoorDurationMS);
    }

    /// <summary>
    /// A null list logs zero dongles and leaves both roles unassigned. Otherwise the method first
    /// polls every 10 ms until every dongle reports a MAC or DongleInitMaxWaitTimeMS has passed,
    /// and then assigns roles.
    /// </summary>
    internal void Init_Dongle(IList<IDongleDevice> dongleDevices)
    {
        if (dongleDevices == null)
        {
            _logger.LogDebug("Discovered {count} dongles", 0);
            return;
        }
        _logger.LogDebug("Discovered {count} dongles", dongleDevices.Count);

        Instant maxWaitTime = _clock.GetCurrentInstant().Plus(Duration.FromMilliseconds(_appSettings.DongleInitMaxWaitTimeMS));

        bool dongleMacAddressFound = false;
        while (_clock.GetCurrentInstant() < maxWaitTime)
        {
            // The flag is reset on each pass, so one dongle that still has an empty MAC keeps the
            // loop waiting.
            dongleMacAddressFound = true;
            foreach (var item in dongleDevices)
            {
                if (string.IsNullOrEmpty(item.MacAddress))
                    dongleMacAddressFound = false;
            }

            if (dongleMacAddressFound) break;
            Thread.Sleep(10);
        }

        if (dongleMacAddressFound)
        {
            _logger.LogDebug("Retrieved all Dongle MACAddresses");
        }
        else
        {
            _logger.LogDebug("Unable to retrieve all dongle MACAddresses after waiting {waitTime}MS", _appSettings.DongleInitMaxWaitTimeMS);
        }

        string appSetting_DoorMac = _appSettings.DoorDongleMac;
        string appSetting_BeaconMac = _appSettings.BeaconDongleMac;
        // Role rules. The door role goes to the dongle whose MAC matches DoorDongleMac. If no door
        // MAC is configured, it goes to the first dongle whose MAC is not the configured beacon
        // MAC. The first remaining dongle becomes the beacon even if its MAC differs from
        // BeaconDongleMac. For example, with dongles A and B and door MAC B configured, A becomes
        // the beacon and B the door. A third dongle is closed.
        foreach (var item in dongleDevices)
        {
            if (string.IsNullOrEmpty(item.MacAddress))
            {
                item.CloseConnection();
                _logger.LogDebug("Dongle with unknown macAddress '{port}'", item.Port);
                continue;
            }

            bool registerDoor = false;
            bool registerBeacon = false;

            if (_doorDevice is null)
            {
                if (item.MacAddress == appSetting_DoorMac)
                {
                    registerDoor = true;
                }
                else if (string.IsNullOrEmpty(appSetting_DoorMac) && item.MacAddress != appSetting_BeaconMac)
                {
                    registerDoor = true;
                }
            }
            if (registerDoor is false && _beaconDevice is null)
            {
                registerBeacon = true;
            }

            if (registerDoor)
            {
                _logger.LogDebug("Using Connecting Mac={macAddress} version:{version}", item.MacAddress, item.Version);
                _doorDevice = item;
                // The door dongle subscribes to all four events, while the beacon subscribes only
                // to BroadcastingDetails.
                _doorDevice.ClientConnected += new DongleDeviceConnectionEvent(Door_Connecting_ClientConnected);
                _doorDevice.ClientDorriBexId += new DongleDeviceDataEvent(Door_ClientDorriBexId);
                _doorDevice.ClientDisconnected += new DongleDeviceEvent(Door_Connecting_ClientDisconnected);
                _doorDevice.BroadcastingDetails += new DongleDeviceEvent(Door_BroadcastingDetails);

                DeviceDetails dongleDetails = new DeviceDetails
                {
                    DeviceMacAddress = _doorDevice.MacAddress,
                    MacAddress = _doorDevice.MacAddress,
                    SiteCode = _appSettings.SiteCode,
                    DeviceCode = _appSettings.DoorCode,
                    DeviceType = _appSettings.Device_Type,
                    Subtype = _appSettings.Device_SubType,
                    CustomerId = _appSettings.Device_CustomerId,
                    Modifier = _appSettings.Device_Modifier,
                };

                // The initial advertisement is built from app settings and sent as manufacturer
                // data, followed by DorriBex and fast broadcasting.
                _doorDevice.UpdateBroadcast(dongleDetails.ManufacturerData());
                _doorDevice.BroadcastDorriBex();
                _doorDevice.BroadcastFast();

                if (string.IsNullOrEmpty(_appSettings.DoorDongleMac))
                {
                    // Stores the discovered MAC in _appSettings only when none was configured, so
                    // a later assignment can match by MAC.
                    _appSettings.DoorDongleMac = item.MacAddress;
                }
            }
            else if (registerBeacon)
            {
                _logger.LogDebug("Using Beacon Mac={macAddress} version:{version}", item.MacAddress, item.Version);
                _beaconDevice = item;
                _beaconDevice.BroadcastingDetails += new DongleDeviceEvent(Door_BroadcastingDetails);
                _beaconDevice.BroadcastBeacon();
                // Beacon power comes from the config repository. LoadConfig applies it again when
                // config is reloaded.
                _beaconDevice.SetPower(_configRepository.BeaconPower);

                if (string.IsNullOrEmpty(_appSettings.BeaconDongleMac))
                {
                    _appSettings.BeaconDongleMac = item.MacAddress;
                }
            }
            else
            {
                item.CloseConnection();
                _logger.LogDebug("Unused Device Dongle={macAddress} version:{version}", item.MacAddress, item.Version);
                continue;
            }
        }
    }

    /// <summary>
    /// Both the door and the beacon dongle route this event here, and the handler always inspects
    /// _doorDevice, not the device argument. When the door MAC matches the setting, the advertised
    /// site, device code, type, subtype, customer and modifier are compared with the settings. A
    /// mismatch in any of them rebuilds and resends the advertisement.
    /// </summary>
    private void Door_BroadcastingDetails(IDongleDevice device)
    {
        _logger.LogDebug("Checking Dongle.");

        if (_doorDevice is null) return;

        if (_doorDevice.MacAddress == _appSettings.DoorDongleMac)
        {
            bool updateManufacturing = false;

            if (_doorDevice.DeviceDetails.SiteCode != _appSettings.SiteCode)
                updateManufacturing = true;

            if (_doorDevice.DeviceDetails.DeviceCode != _appSettings.DoorCode)
                updateManufacturing = true;

            if (_doorDevice.DeviceDetails.DeviceType != _appSettings.Device_Type)
                updateManufacturing = true;

            if (_doorDevice.DeviceDetails.Subtype != _appSettings.Device_SubType)
                updateManufacturing = true;

            if (_doorDevice.DeviceDetails.CustomerId != _appSettings.Device_CustomerId)
                updateManufacturing = true;

            if (_doorDevice.DeviceDetails.Modifier != _appSettings.Device_Modifier)
                updateManufacturing = true;

            if (updateManufacturing)
            {
                // Cloning keeps any other fields of the current details. Only the two MAC fields
                // and the six compared values are overwritten.
                DeviceDetails dongleDetails = _doorDevice.DeviceDetails.Clone();

                dongleDetails.DeviceMacAddress = _doorDevice.MacAddress;
                dongleDetails.MacAddress = _doorDevice.MacAddress;
                dongleDetails.SiteCode = _appSettings.SiteCode;
                dongleDetails.DeviceCode = _appSettings.DoorCode;
                dongleDetails.DeviceType = _appSettings.Device_Type;
                dongleDetails.Subtype = _appSettings.Device_SubType;
                dongleDetails.CustomerId = _appSettings.Device_CustomerId;
                dongleDetails.Modifier = _appSettings.Device_Modifier;

                _doorDevice.UpdateBroadcast(dongleDetails.ManufacturerData());
                _logger.LogDebug("Updated Dongle, {MACAddress}, {siteCode}, {deviceCode} {deviceType} {deviceSubType} {deviceCustomer}",
                    _doorDevice.MacAddress, dongleDetails.SiteCode, dongleDetails.DeviceCode, dongleDetails.DeviceType, dongleDetails.Subtype, dongleDetails.CustomerId);
                _doorDevice.BroadcastDorriBex();
            }
            else
            {
                _logger.LogDebug("Dongle Details FAST: {MACAddress}, {siteCode}, {deviceCode} {deviceType} {deviceSubType} {deviceCustomer}",
                    _doorDevice.MacAddress, _doorDevice.DeviceDetails.SiteCode, _doorDevice.DeviceDetails.DeviceCode, _doorDevice.DeviceDetails.DeviceType, _doorDevice.DeviceDetails.Subtype, _doorDevice.DeviceDetails.CustomerId);
            }
        }
        else if (_doorDevice.MacAddress == _appSettings.BeaconDongleMac)
        {
        }
        else
        {
            _logger.LogDebug("Unused Dongle: {MACAddress}, {siteCode}, {deviceCode} {deviceType} {deviceSubType} {deviceCustomer}",
                    _doorDevice.MacAddress, _doorDevice.DeviceDetails.SiteCode, _doorDevice.DeviceDetails.DeviceCode, _doorDevice.DeviceDetails.DeviceType, _doorDevice.DeviceDetails.Subtype, _doorDevice.DeviceDetails.CustomerId);
        }
    }

    /// <summary>
    /// Stopping the timer first keeps it from cutting off the exchange, which blocks this event
    /// thread for about a second plus the business call. The sequence is: an IdReceived
    /// acknowledgement, the business decision, a 500 ms pause, the response byte, and another 500
    /// ms. The client is disconnected at the end in every case, including a failed decrypt or an
    /// exception.
    /// </summary>
    private void Door_ClientDorriBexId(IDongleDevice device, byte[] data)
    {
        // Stop Timeout, as connection still setup .. but not on new DorriBexId data
        _disconnectTimer?.Stop();

        try
        {
            long dorriBexId;
            double credit;

            // Decode data - return decrypted_data
            if (!_bluetoothEncryption.Decrypt(data, device.MacAddress, _logger, out dorriBexId, out credit))
            {
                // The raw bytes are logged as hex. BitConverter gives "0A-FF" and removing the
                // dashes gives "0x0AFF".
                _logger.LogError("Received DorriBexId, unable to decode {bluetoothData} {macAddress} ",
                    "0x" + BitConverter.ToString(data).Replace("-", ""),
                    device.MacAddress);
            }
            else
            {
                _logger.LogDebug("received DorriBexId {dorriBexId}", dorriBexId);
                _doorDevice?.SendResponse((byte)DoorResponseEnum.IdReceived);

                // The cast to long truncates the credit, so 12.7 is passed as 12.
                var response = _businessService.DorriBexId_Received(dorriBexId, (long)credit, "", "");

                Thread.Sleep(500);
                // The business result is sent to the phone as a single byte.
                _doorDevice?.SendResponse((byte)response);

                Thread.Sleep(500);
                _logger.LogDebug("BLED DISCONNECT CALLED AFTER Respond {Response}", response);
            }
        }
        catch (Exception err)
        {
            _logger.LogError(err, "Error trying to open door");
        }

        _doorDevice?.DisconnectClient();
    }

    private void Door_Connecting_ClientDisconnected(IDongleDevice device)
    {
        _logger.LogDebug("BLEConnecting --Closed--");
        _disconnectTimer?.Stop();
    }

    private void Door_Connecting_ClientConnected(IDongleDevice device, ConnectionData client)
    {
        _logger.LogDebug("BLEConnecting --Open-- {MacAddress}", client.MacAddress);
        // Starts the countdown. If no ID data arrives within AutoDisconnectTimeOutMS, the elapsed
        // handler drops the client.
        _disconnectTimer?.Start();
    }

    /// <summary>
    /// System.Timers.Timer raises Elapsed on a thread-pool thread, so this can run at the same time
    /// as other dongle handlers.
    /// </summary>
    private void _disconnectTimer_Elapsed(object? sender, ElapsedEventArgs e)
    {
        _doorDevice?.DisconnectClient();
        _logger.LogDebug("BLEConnecting --DisconnectTimer--");
    }
}
