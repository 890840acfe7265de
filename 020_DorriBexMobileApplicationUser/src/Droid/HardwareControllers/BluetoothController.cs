/*
 * Wraps the device's default Bluetooth adapter: it reports whether the radio is on, asks the
 * adapter to enable or disable, and turns adapter state-change broadcasts into
 * BluetoothStateChangeTopic messages. Initialise reads the adapter once and registers a
 * DynamicBroadcastReceiver for the state-changed action, with DynamicBroadcastReceiver_OnReceive
 * as the callback. State_Get, TurnOnAsync and TurnOffAsync each call RequireInitialised first and
 * throw until Initialise has succeeded. A null adapter is answered as Off or false rather than
 * throwing.
 */
using System;
using System.Runtime.CompilerServices;
using System.Threading.Tasks;
using Android.Bluetooth;
using Microsoft.Extensions.Logging;
using DorriBex.CommonLib.DependencyInjection;
using DorriBex.Common.TopicLib.Interfaces;
using DorriBex.Mobile.Application.User.BusinessLib.Interfaces;
using DorriBex.Mobile.Application.User.CommonLib.Abstractions.Enumerations;
using DorriBex.Mobile.Application.User.CommonLib.Abstractions.Logging;
using DorriBex.Mobile.Application.User.CommonLib.Abstractions.Topics;
using DorriBex.Mobile.CommonLib.Droid.BroadcastReceivers;

namespace DorriBex.Mobile.Application.User.Droid.HardwareControllers
{
    [RegisterSingleton]
    public class BluetoothController : IBluetoothController,  IAutoInitialise
    {
        private readonly IGeneralLogger _generalLogger;
        private readonly ITopicPublisher _topicPublisher;
        private BluetoothAdapter _bluetoothAdapter;
        private DynamicBroadcastReceiver _broadcastReceiver;
        /// <summary>
        /// Set only at the end of a successful Initialise. It makes later Initialise calls a no-op
        /// and gates the public methods through RequireInitialised.
        /// </summary>
        private bool _initialised;

        public BluetoothController(IGeneralLogger generalLogger, ITopicPublisher topicPublisher)
        {
            _generalLogger = generalLogger;
            _topicPublisher = topicPublisher;
        }

        private bool Initialise()
        {
            if (_initialised)
            {
                return true;
            }

            // If reading the adapter throws, the error is logged and false is returned with
            // _initialised still false. No receiver is registered, and a later call can try again.
            try
            {
                _bluetoothAdapter = BluetoothAdapter.DefaultAdapter;
            }
            catch (Exception e)
            {
                _generalLogger.LogError("Failed to init bluetooth controller with {Exception}", e.Message);
                return false;
            }

            _broadcastReceiver = new DynamicBroadcastReceiver(Android.App.Application.Context,  new Android.Content.IntentFilter(BluetoothAdapter.ActionStateChanged), DynamicBroadcastReceiver_OnReceive);
            return _initialised = true;
        }

        public BluetoothStateEnum State_Get()
        {
            RequireInitialised();

            // DefaultAdapter may be null on a device without Bluetooth, and that is reported as
            // Off.
            if (_bluetoothAdapter == null)
            {
                return BluetoothStateEnum.Off;
            }

            return _bluetoothAdapter.IsEnabled == false ? BluetoothStateEnum.Off : BluetoothStateEnum.On;
        }

        public Task<bool> TurnOffAsync()
        {
            RequireInitialised();

            // With a null adapter the ?. yields null, and null == true is false, so the task
            // completes with false. The result is what Disable returned; the finished state change
            // arrives later through the broadcast handler.
            return Task.FromResult(_bluetoothAdapter?.Disable() == true);
        }

        public Task<bool> TurnOnAsync()
        {
            RequireInitialised();

            return Task.FromResult(_bluetoothAdapter?.Enable() == true);
        }

        public void DynamicBroadcastReceiver_OnReceive(Android.Content.Context context, Android.Content.Intent intent)
        {
            if (intent == null)
            {
                return;
            }

            if (intent.Action == BluetoothAdapter.ActionStateChanged)
            {
                // A missing extra defaults to int.MinValue, which matches no case, so nothing is
                // published. Transitional states such as TurningOn also fall through the switch.
                var state = (Android.Bluetooth.State)intent.GetIntExtra(BluetoothAdapter.ExtraState, int.MinValue);
                switch (state)
                {
                    case Android.Bluetooth.State.Off:
                        _topicPublisher.Publish(new BluetoothStateChangeTopic(BluetoothStateEnum.Off));
                        return;
                    case Android.Bluetooth.State.On:
                        _topicPublisher.Publish(new BluetoothStateChangeTopic(BluetoothStateEnum.On));
                        return;
                }
            }
        }

        private void RequireInitialised([CallerMemberName] string callerMemberName = "", [CallerFilePath] string callerFilePath = "")
        {
            if (!_initialised)
            {
                // The file path is cut at its first dot, e.g. "BluetoothController.cs" becomes
                // "BluetoothController", and joined with the caller name the compiler supplies.
                throw new NullReferenceException(callerFilePath.Split('.')[0] + " not initialized. Call Initialise before calling " + callerMemberName);
            }
        }
    }
}
