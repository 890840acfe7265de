/*
 * Holds one GATT characteristic: its short service and characteristic ids, the Android GATT
 * handles it acts on, and the callbacks and values for its results. Read and Write go through
 * DeviceGatt and GattChar and refuse to run until Ready is set, while Derez clears the handles and
 * callbacks and resets Ready so later calls throw.
 */
using System;
using Android.Bluetooth;
using Java.Util;
using DorriBex.Mobile.BluetoothLib.Abstractions.Interfaces;
using static DorriBex.Mobile.BluetoothLib.Abstractions.Locator;

namespace DorriBex.Mobile.BluetoothLib.HAL.Droid.Bluetooth
{
    public class CharacteristicBase : ICharacteristic
    {
        private string _char = "";
        public string Identity { get; set; } = "";
        public string Service { get; set; } = "";

        public string Characteristic
        {
            get => _char;
            set
            {
                // Setting the short id also recomputes CharUUID in its full 128-bit form.
                _char = value;
                CharUUID = ExpandUUID(_char);
            }
        }


        public BluetoothGatt DeviceGatt;
        public BluetoothGattCharacteristic GattChar;
        public bool IsNotificationReady;
        public bool Ready { get; set; }
        public byte[] Value { get; set; }
        public Delegate_ReadResult CallbackRead { get; set; }
        public Delegate_ReadResult CallbackWrite { get; set; }
        public Delegate_ReadResult CallbackNotify { get; set; }
        public byte[] WriteValue;
        public UUID CharUUID { get; private set; }
        
        public void Read()
        {
            // Throws when not Ready; when DeviceGatt is null the call does nothing.
            if (!Ready)
                throw (new Exception("Characteristic is not ready"));
            DeviceGatt?.ReadCharacteristic(GattChar);
        }

        public void Write(byte[] data, int maxLength, bool withCallback)
        {
            if (!Ready)
                throw(new Exception("Characteristic is not ready"));
            // The data is kept in WriteValue as well as set on GattChar before the write is
            // issued.
            WriteValue = data;
            GattChar?.SetValue(data);
            DeviceGatt?.WriteCharacteristic(GattChar);
            AppLogger.Debug("PER:{callBack} {gattService} {gattChar}", "GattWrite", Service, Characteristic);
        }

        public void Derez()
        {
            Ready = false;
            CallbackRead = null;
            CallbackWrite = null;
            CallbackNotify = null;
            CharUUID = null;
            GattChar = null;
            DeviceGatt = null;
        }

        // =================================================================
        #region Helper functions

        public static UUID ExpandUUID(string uuidString)
        {
            // Pads a 16-bit id into the Bluetooth base UUID; for example, "2A37" becomes
            // "00002a37-0000-1000-8000-00805f9b34fb".
            return UUID.FromString("0000" + uuidString.ToLower() + "-0000-1000-8000-00805f9b34fb");
        }

        #endregion
    }
}
