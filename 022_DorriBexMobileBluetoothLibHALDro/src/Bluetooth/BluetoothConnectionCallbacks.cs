/*
 * Adapts Android's GATT callback to the connection manager: it tracks connection flags, retries
 * connections that fail with status 133 or 62, and on connect hands itself to the internal and
 * then the external callback. PrepareService takes the wanted characteristics and starts service
 * discovery. The discovery callback pairs them with native characteristics by the high half of
 * their UUIDs. Notifications are then switched on one characteristic at a time, each descriptor
 * write completion driving the next, and the matched characteristics are finally published in
 * DeviceChars before ServicePrepared fires. A disconnect outside a retry closes the handle, clears
 * all characteristic state and fires the connection callbacks again.
 */
using System;
using System.Linq;
using System.Collections.Generic;
using System.Threading.Tasks;

using Android.Bluetooth;
using Android.Bluetooth.LE;
using Android.Content;
using Android.Runtime;
using DorriBex.Mobile.BluetoothLib.Abstractions.Interfaces;
using static DorriBex.Mobile.BluetoothLib.Abstractions.Locator;

namespace DorriBex.Mobile.BluetoothLib.HAL.Droid.Bluetooth
{
	// ==========================================
	// Reference BluetoothCallbacks
	// ==========================================
  internal class BluetoothConnectionCallbacks : BluetoothGattCallback, IConnectionManager
  {
    /// <summary>
    /// Reconnect attempts allowed for status 133 or 62. With 2, the first two such failures in a
    /// row reconnect (attempts 1 and 2), and the third finds 2 &lt; 2 false and ends in cleanup.
    /// </summary>
    private const int RETRY_LIMIT = 2;
    /// <summary>
    /// Milliseconds the callback thread is blocked between closing the failed handle and
    /// reconnecting.
    /// </summary>
    private const int RETRY_DELAY = 300;

    // Save the device object so we know what device to manipulate
    public BluetoothDevice ConnectingDevice;

    /// <summary>
    /// Set only when the Connected state arrives and cleared before closing on cleanup; while it is
    /// null, PrepareService starts no discovery and TerminateConnection does nothing.
    /// </summary>
    private BluetoothGatt _gatt;
    /// <summary>
    /// Null means no preparation is held: PrepareService throws while it is non-null, and
    /// CleanupOnDisconnection sets it back to null.
    /// </summary>
    private List<CharacteristicBase> _deviceChars = null;

    /// <summary>
    /// Both connection delegates are invoked with this object on Connected and again after cleanup;
    /// ServicePrepared is invoked when discovery completes.
    /// </summary>
    public Delegate_ConnectionManager ConnectionCallback;
    public Delegate_ConnectionManager ServicePrepared;
    public Delegate_ConnectionManager InternalConnectionCallback;

    /// <summary>
    /// While true, the cleanup at the end of OnConnectionStateChange is skipped so a pending
    /// reconnect can proceed; the attempt count is reset on connect, on giving up and after
    /// cleanup.
    /// </summary>
    private bool _retryActive = false;
    private int _retryAttempt = 0;

    // Should we want so, we can get access to the underlying implementation.
    public object Device { get { return ConnectingDevice; } }

    /// <summary>
    /// Filled only by CompleteDiscovery, keyed by Identity, with characteristics that were matched
    /// to a native one.
    /// </summary>
    public Dictionary<string, ICharacteristic> DeviceChars { get; set; }
		public string DeviceId { get; set; }

    /// <summary>
    /// All three flags are set from OnConnectionStateChange and reset to false together after
    /// cleanup.
    /// </summary>
    public bool IsConnected { get; set;}
    public bool IsConnecting { get; set;}
    public bool IsDisconnecting { get; set;}
    public object ConnectionRef { get; set; }

    /// <summary>
    /// Passed to ConnectGatt when a retry reconnects.
    /// </summary>
    internal Context Context;
    /// <summary>
    /// Only read here, as the start point for ConnectionTime in the logs.
    /// </summary>
    internal DateTime ConnectionRequestedAt;

    /// <summary>
    /// Every flag starts false and DeviceChars starts empty; _gatt stays null until the Connected
    /// state is reported.
    /// </summary>
    public BluetoothConnectionCallbacks(BluetoothDevice device)
    {
      ConnectingDevice = device;
      IsConnected = false;
      IsConnecting = false;
      IsDisconnecting = false;
      DeviceChars = new Dictionary<string, ICharacteristic>();
    }

    // Release connections.  We will need to reinitialize if connected again.
    public void Derez()
    {
      // Characteristic state is released first, then the delegates are dropped so no later GATT
      // event reaches the former owners.
      CleanupOnDisconnection();
      ConnectionCallback = null;
      ServicePrepared = null;
      InternalConnectionCallback = null;
      ConnectingDevice = null;
      ConnectionRef = null;
      Context = null;
    }

    /// <summary>
    /// Can run only once until a disconnect cleanup or Derez nulls _deviceChars again. If _gatt is
    /// not yet set, the list is stored but no discovery starts.
    /// </summary>
    public void PrepareService(List<ICharacteristic> newChars, Delegate_ConnectionManager callback)
    {
      if (_deviceChars != null)
      {
        throw new Exception("Service is being prepared and cannot be called again");
      }
      ServicePrepared = callback;

      // Local Copy is our own characteristics
      _deviceChars = new List<CharacteristicBase>(newChars.Count());

      // Make our own copy of the characteristics
			foreach (var nc in newChars)
      {
        // Each item must be a CharacteristicBase; any other ICharacteristic makes the cast throw.
        _deviceChars.Add((CharacteristicBase)nc);
      }

      // Discovery results arrive later in OnServicesDiscovered.
      _gatt?.DiscoverServices();
    }

    /// <summary>
    /// The status is logged but not checked; matching runs regardless.
    /// </summary>
    public override void OnServicesDiscovered(BluetoothGatt gatt, [GeneratedEnum] global::Android.Bluetooth.GattStatus status)
    {
      if (gatt?.Device == null) return;

      var device = gatt.Device;
      var callBack = "OnServicesDiscovered";
      var value = $"{status}";
			AppLogger.Debug("PER:{deviceId}{callBack}{value}{timeDelay}", device.Address, callBack, value, ConnectionTime());

      // Search for all our services / characteristics to attach to native chars.
      foreach (var c in _deviceChars.GroupBy(nc => nc.Service).Select(g => new { Service = CharacteristicBase.ExpandUUID(g.Key), Chars = g.ToList() }).ToList())
      {
        // Characteristics are grouped so each service is looked up once. If a service is absent,
        // its characteristics keep a null GattChar, so notification setup skips them and
        // CompleteDiscovery does not publish them.
        var service = gatt.GetService(c.Service);
        if (service != null)
        {
          // Only MostSignificantBits are compared. For UUIDs on the shared Bluetooth base, the
          // short value lies in that half. If one wanted characteristic joins several native ones,
          // the loop assigns them in turn and the last one stays.
          var nativeCharacteristics = c.Chars.Join(
						service.Characteristics,
            gc => gc.CharUUID.MostSignificantBits,
            sc => sc.Uuid.MostSignificantBits,
            (gc, sc) => new { GattChar = gc, NativeChar = sc });

          foreach (var j in nativeCharacteristics)
          {
            // Assign
            j.GattChar.GattChar = j.NativeChar;
            // The handle saved on Connected is stored so later reads and writes on the
            // characteristic can use it.
            j.GattChar.DeviceGatt = _gatt;
          }
        }
      }
      // Starts the notification chain only after all matching is done; the chain always ends in
      // CompleteDiscovery.
      DiscoverNotifications();
      base.OnServicesDiscovered(gatt, status);
    }

    /// <summary>
    /// Since Android is Asynchronous, we iterate notifications
    /// </summary>
    private void DiscoverNotifications()
    {
      // Takes the first characteristic that wants notifications, is matched and is not yet ready.
      // Each pass either waits for OnDescriptorWrite or marks it ready and recurses. With three
      // such characteristics and successful writes, three writes and three completions occur, and
      // the fourth pass finds none and completes.
      var gattChar = _deviceChars.Where(x => x.CallbackNotify != null && x.IsNotificationReady == false && x.GattChar != null).FirstOrDefault();

      if (gattChar == null)
      {
        CompleteDiscovery();
        return;
      }

      // The result of enabling notification locally is not used; only whether the descriptor write
      // is issued decides whether to wait.
      var notifySuccess = _gatt?.SetCharacteristicNotification(gattChar.GattChar, true);
      BluetoothGattDescriptor descriptor = gattChar.GattChar?.GetDescriptor(CharacteristicBase.ExpandUUID("2902"));
      // If the descriptor is absent or the write is not issued, no OnDescriptorWrite follows. The
      // characteristic is then marked ready and the chain moves on.
      if (descriptor != null)
      {
        // This writes the little-endian value 0x0001 to the configuration descriptor.
        descriptor.SetValue(new byte[] { 0x01, 0x00 });
        var descriptorSuccess = _gatt?.WriteDescriptor(descriptor);
        // A null result (no _gatt) counts as not issued, the same as false.
        if (descriptorSuccess == true) return;
      }
      gattChar.IsNotificationReady = true;
      DiscoverNotifications();
    }

    /// <summary>
    /// Every characteristic with a native match is published and flagged Ready, whether or not it
    /// uses notifications.
    /// </summary>
    private void CompleteDiscovery()
    {
      if (_deviceChars != null)
      {
        foreach (var nc in _deviceChars)
        {
          if (nc.GattChar != null)
          {
            // TryAdd keeps the first entry for a repeated Identity, though the later one is still
            // flagged Ready.
            DeviceChars.TryAdd(nc.Identity, nc);
            nc.Ready = true;
          }
        }
      }

			// From client perspective the discovery is complete.
      var callBack = "Completed Discovery";
			AppLogger.Debug("PER:{callBack}{timeDelay}", callBack, ConnectionTime());
      ServicePrepared?.Invoke(this);
    }

    /// <summary>
    /// The write status is ignored: the characteristic owning the descriptor is marked ready and
    /// the chain picks the next one.
    /// </summary>
    public override void OnDescriptorWrite(BluetoothGatt gatt, BluetoothGattDescriptor descriptor, [GeneratedEnum] GattStatus status)
    {
      if (gatt == null) return;
      if (gatt.Device == null) return;
      if (descriptor == null) return;

      var device = gatt.Device;
      var callBack = "OnDescriptorWrite";
      var value = "";
			AppLogger.Debug("PER:{deviceId}{callBack}{value}", device.Address, callBack, value);

      var ourChar = _deviceChars.Where(x => x.GattChar == descriptor.Characteristic).FirstOrDefault();
      if (ourChar != null)
      {
        ourChar.IsNotificationReady = true;
      }

      // Try Again
      DiscoverNotifications();
      base.OnDescriptorWrite(gatt, descriptor, status);
    }

    /// <summary>
    /// Empties the public map, calls Derez on each characteristic, then nulls the list so
    /// PrepareService may run again.
    /// </summary>
    private void CleanupOnDisconnection()
    {
      DeviceChars.Clear();

      if (_deviceChars != null)
      {
        foreach (var m in _deviceChars)
        {
          m.Derez();
        }
        _deviceChars.Clear();
      }
      _deviceChars = null;
    }

    /// <summary>
    /// Only requests the disconnect; state reset and cleanup follow when OnConnectionStateChange
    /// reports it.
    /// </summary>
    public void TerminateConnection()
    {
      _gatt?.Disconnect();
    }

    public override void OnConnectionStateChange(BluetoothGatt gatt, [GeneratedEnum] GattStatus gattStatus, [GeneratedEnum] ProfileState newState)
    {
      if (gatt == null) return;
      if (gatt.Device == null) return;

      // The numeric status is used for the cases below.
      var code = (int)gattStatus;

      var device = gatt.Device;
      var callBack = "OnConnectionStateChange";
      var value = $"{gattStatus}\t{newState}";
			AppLogger.Debug("PER:{deviceId}{callBack}{value}", device.Address, callBack, value);

      var cleanAfterDisconnect = false;
      // A non-success status first decides between retrying and cleaning up; the newState switch
      // below runs in either case.
      if (gattStatus != GattStatus.Success)
      {
        switch (code)
        {
          case 19:    // Remote Disconnect (GATT_CONN_TERMINATE_PEER_USER)
            cleanAfterDisconnect = true;
            value = "Remote Disconnected";
            break;

          // Retry path: the failed handle is closed and the thread blocks RETRY_DELAY ms before
          // reconnecting. _retryActive keeps the cleanup below from running for this event, even
          // when newState is Disconnected.
          case 133:
            if (_retryAttempt < RETRY_LIMIT)
            {
              _retryActive = true;
              _retryAttempt++;
              gatt.Close();
              Task.Delay(RETRY_DELAY).Wait();
              // Reconnects directly (autoConnect false) over LE with this same object as callback,
              // so the next state change arrives here; the returned handle is not kept, and _gatt
              // is taken from the Connected event.
              ConnectingDevice?.ConnectGatt(Context, false, this, BluetoothTransports.Le);
              value = $"Timeout for Direct Connection Retry {_retryAttempt}";
            }
            else
            {
              value = "Timeout for Direct Connection Failed";
              cleanAfterDisconnect = true;
              _retryActive = false;
              _retryAttempt = 0;
            }
            break;
          // Same retry and give-up steps as status 133, sharing the same attempt counter.
          case 62:    // Timeout
            if (_retryAttempt < RETRY_LIMIT)
            {
              _retryActive = true;
              _retryAttempt++;
              gatt.Close();
              Task.Delay(RETRY_DELAY).Wait();
              // Try connecting directly as early or direct not respecting timeout issues.
              ConnectingDevice?.ConnectGatt(Context, false, this, BluetoothTransports.Le);
              value = $"Timeout for Direct Connection Retry {_retryAttempt}";
              cleanAfterDisconnect = false;
            }
            else
            {
              value = "Timeout for Direct Connection Failed";
              cleanAfterDisconnect = true;
              _retryActive = false;
              _retryAttempt = 0;
            }
            break;

          // Other failures only change the log text; whether cleanup runs then depends on newState
          // alone.
          default:
            value = "Remote Disconnect NOT Status 19";
            break;
        }
				AppLogger.Debug("PER:{deviceId}{callBack}{value}", device.Address, callBack, value);
      }

      switch (newState)
      {
        case ProfileState.Connecting:
          IsConnecting = true;
          value = "Connecting";
          break;
        // A successful connect ends any retry sequence and stores the handle used by discovery,
        // notifications and TerminateConnection.
        case ProfileState.Connected:
          IsConnected = true;
          IsConnecting = false;
          _retryActive = false;
          _retryAttempt = 0;
          _gatt = gatt;
          value = "Connected";
          try
          {
            // Two 100 ms blocking pauses surround the priority request; an exception from the
            // request is caught and only appended to the log text.
            Task.Delay(100).Wait();
            var priority = gatt.RequestConnectionPriority(GattConnectionPriority.High);
            value += $"Priority {priority}";
          }
          catch (Exception)
          {
            value += " failed request Priority";
          }
          Task.Delay(100).Wait();

          // Internal callback to get the services from the bluetooth layer that manages discovery
          InternalConnectionCallback?.Invoke(this);
          // External Callback to be thrown up to the plugin
          ConnectionCallback?.Invoke(this);
          break;
        case ProfileState.Disconnecting:
          IsDisconnecting = true;
          IsConnecting = false;
          value = "Disconnecting";
          break;
        // A disconnect always asks for cleanup, but it is skipped while a retry is pending.
        case ProfileState.Disconnected:
          value = "Disconnected Self";
          cleanAfterDisconnect = true;
          break;
      }
			AppLogger.Debug("PER:{deviceId}{callBack}{value}{timeDelay}", device.Address, callBack, value, ConnectionTime());

      // _gatt is cleared before Close so no other method uses the closing handle. The finally
      // block resets state and fires both callbacks even if Close or Dispose throws, so owners see
      // IsConnected false.
      if (cleanAfterDisconnect && !_retryActive)
      {
        try
        {
          _gatt = null;
          gatt.Close();
          // Blocks the callback thread 250 ms between Close and Dispose.
          Task.Delay(250).Wait();
          gatt.Dispose();
        }
        catch (Exception)
        {
          value = "Error Closing Gatt";
					AppLogger.Error("PER:{deviceId}{callBack}{value}", device.Address, callBack, value);
        }
        finally
        {
          CleanupOnDisconnection();
          IsConnected = false;
          IsConnecting = false;
          IsDisconnecting = false;
          _retryActive = false;
          _retryAttempt = 0;
          InternalConnectionCallback?.Invoke(this);
          ConnectionCallback?.Invoke(this);
        }
      }

      base.OnConnectionStateChange(gatt, gattStatus, newState);
    }

    /// <summary>
    /// This handler and the ones after it up to OnReliableWriteCompleted only log the device
    /// address and call the base class; their statuses and values are not examined.
    /// </summary>
    public override void OnDescriptorRead(BluetoothGatt gatt, BluetoothGattDescriptor descriptor, [GeneratedEnum] GattStatus status)
    {
      if (gatt?.Device == null) return;

      var device = gatt.Device;
      var callBack = "OnDescriptorRead";
      var value = "";
			AppLogger.Debug("PER:{deviceId}{callBack}{value}", device.Address, callBack, value);
      base.OnDescriptorRead(gatt, descriptor, status);
    }

    /// <summary>
    /// The new mtu is not recorded; the logged value stays empty.
    /// </summary>
    public override void OnMtuChanged(BluetoothGatt gatt, int mtu, [GeneratedEnum] GattStatus status)
    {
      if (gatt?.Device == null) return;

      var device = gatt.Device;
      var callBack = "OnMtuChanged";
      var value = "";
			AppLogger.Debug("PER:{deviceId}{callBack}{value}", device.Address, callBack, value);
      base.OnMtuChanged(gatt, mtu, status);
    }

    public override void OnPhyRead(BluetoothGatt gatt, [GeneratedEnum] ScanSettingsPhy txPhy, [GeneratedEnum] ScanSettingsPhy rxPhy, [GeneratedEnum] GattStatus status)
    {
      if (gatt?.Device == null) return;

      var device = gatt.Device;
      var callBack = "OnPhyRead";
      var value = "";
			AppLogger.Debug("PER:{deviceId}{callBack}{value}", device.Address, callBack, value);
      base.OnPhyRead(gatt, txPhy, rxPhy, status);
    }

    public override void OnPhyUpdate(BluetoothGatt gatt, [GeneratedEnum] ScanSettingsPhy txPhy, [GeneratedEnum] ScanSettingsPhy rxPhy, [GeneratedEnum] GattStatus status)
    {
      if (gatt?.Device == null) return;

      var device = gatt.Device;
      var callBack = "OnPhyUpdate";
      var value = "";
			AppLogger.Debug("PER:{deviceId}{callBack}{value}", device.Address, callBack, value);
      base.OnPhyUpdate(gatt, txPhy, rxPhy, status);
    }

    public override void OnReadRemoteRssi(BluetoothGatt gatt, int rssi, [GeneratedEnum] GattStatus status)
    {
      if (gatt?.Device == null) return;

      var device = gatt.Device;
      var callBack = "OnReadRemoteRssi";
      var value = "";
			AppLogger.Debug("PER:{deviceId}{callBack}{value}", device.Address, callBack, value);
      base.OnReadRemoteRssi(gatt, rssi, status);
    }

    public override void OnReliableWriteCompleted(BluetoothGatt gatt, [GeneratedEnum] GattStatus status)
    {
      if (gatt?.Device == null) return;

      var device = gatt.Device;
      var callBack = "OnReliableWriteCompleted";
      var value = "";
			AppLogger.Debug("PER:{deviceId}{callBack}{value}", device.Address, callBack, value);
      base.OnReliableWriteCompleted(gatt, status);
    }

    // Characteristics and the like

    public override void OnCharacteristicChanged(BluetoothGatt gatt, BluetoothGattCharacteristic characteristic)
    {
      if (gatt?.Device == null) return;
      if (characteristic == null) return;

      var device = gatt.Device;
      var callBack = "OnCharacteristicChanged";
      AppLogger.Debug("PER:{deviceId}{callBack}", device.Address, callBack);

      // The native object is matched by reference, so only characteristics paired during discovery
      // are found; other events just reach the base class.
      var ourChar = _deviceChars.Where(c => c.GattChar == characteristic).FirstOrDefault();
      if (ourChar != null)
      {
        var value = characteristic.GetValue();
        // With no value on the native characteristic, the last WriteValue is reported instead.
        if (value == null)
        {
          ourChar.Value = ourChar.WriteValue;
        }
        else
        {
          ourChar.Value = value;
        }
        // Subscribers get this manager, the characteristic's Identity and the updated Value.
        ourChar.CallbackNotify?.Invoke(this, ourChar.Identity, ourChar.Value);
      }
      base.OnCharacteristicChanged(gatt, characteristic);
    }

    public override void OnCharacteristicRead(BluetoothGatt gatt, BluetoothGattCharacteristic characteristic, [GeneratedEnum] GattStatus status)
    {
      if (gatt?.Device == null) return;
      if (characteristic == null) return;

      var device = gatt.Device;
      var callBack = "OnCharacteristicRead";
      AppLogger.Debug("PER:{deviceId}{callBack}", device.Address, callBack);

      // Same lookup and value fallback as for changes, but CallbackRead is raised; the read status
      // is not checked.
      var ourChar = _deviceChars.Where(x => x.GattChar == characteristic).FirstOrDefault();
      if (ourChar != null)
      {
        var value = characteristic.GetValue();
        if (value == null)
        {
          ourChar.Value = ourChar.WriteValue;
        }
        else
        {
          ourChar.Value = value;
        }
        ourChar.CallbackRead?.Invoke(this, ourChar.Identity, ourChar.Value);
      }
      base.OnCharacteristicRead(gatt, characteristic, status);
    }

    /// <summary>
    /// Same lookup and value fallback as for reads, raising CallbackWrite; the write status is not
    /// checked.
    /// </summary>
    public override void OnCharacteristicWrite(BluetoothGatt gatt, BluetoothGattCharacteristic characteristic, [GeneratedEnum] GattStatus status)
    {
      if (gatt?.Device == null) return;
      if (characteristic == null) return;

      var device = gatt.Device;
      var callBack = "OnCharacteristicWrite";
      AppLogger.Debug("PER:{deviceId}{callBack}", device.Address, callBack);

      var ourChar = _deviceChars.Where(c => c.GattChar == characteristic).FirstOrDefault();
      if (ourChar != null)
      {
        var value = characteristic.GetValue();
        if (value == null)
        {
          ourChar.Value = ourChar.WriteValue;
        }
        else
        {
          ourChar.Value = value;
        }
        ourChar.CallbackWrite?.Invoke(this, ourChar.Identity, ourChar.Value);
      }
      base.OnCharacteristicWrite(gatt, characteristic, status);
    }

    /// <summary>
    /// Elapsed milliseconds since ConnectionRequestedAt, measured against UtcNow, so that field
    /// must hold a UTC time: one requested 1.5 s earlier gives 1500.
    /// </summary>
    internal double ConnectionTime()
    {
      return DateTime.UtcNow.Subtract(ConnectionRequestedAt).TotalMilliseconds;
    }

  }
}
