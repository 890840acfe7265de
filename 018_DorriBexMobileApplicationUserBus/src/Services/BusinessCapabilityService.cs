/*
 * Decides whether a Bluetooth scan may start or a device may be opened, by running guard checks
 * against the app state, the Bluetooth and location services state, and the granted permissions.
 * Each method tests its conditions in a fixed order, logs a debug reason at the first one that
 * fails and returns false there, and returns true only when every check passes.
 */
using Microsoft.Extensions.Logging;
using DorriBex.CommonLib.DependencyInjection;
using DorriBex.Mobile.Application.User.BusinessLib.Enumerations;
using DorriBex.Mobile.Application.User.BusinessLib.Interfaces;
using DorriBex.Mobile.Application.User.CommonLib.Abstractions.Enumerations;
using DorriBex.Mobile.Application.User.CommonLib.Abstractions.Logging;

namespace DorriBex.Mobile.Application.User.BusinessLib.Services
{
    /// <summary>
    /// Registered as one shared instance behind IBusinessCapabilityService.
    /// </summary>
    [RegisterSingleton<IBusinessCapabilityService>]
    internal class BusinessCapabilityService : IBusinessCapabilityService
    {
        private readonly IGeneralLogger _generalLogger;
        private readonly IAppState _appState;
        private readonly IBluetoothController _bluetoothController;
        private readonly ILocationServicesController _locationServicesController;
        private readonly IPermissionProvider _permissionsProvider;

        public BusinessCapabilityService(IGeneralLogger generalLogger, IAppState appState, IBluetoothController bluetoothController, ILocationServicesController locationServicesController,
            IPermissionProvider permissionsProvider)
        {
            _generalLogger = generalLogger;
            _appState = appState;
            _bluetoothController = bluetoothController;
            _locationServicesController = locationServicesController;
            _permissionsProvider = permissionsProvider;
        }
        /// <summary>
        /// The order is blacklisted version, login, Bluetooth on, location services on, location
        /// permission, then Bluetooth permission. Because the method returns at the first failure,
        /// the debug log names only the earliest unmet condition; a user who is logged out with
        /// Bluetooth off logs only NotLoggedIn.
        /// </summary>
        public bool BluetoothScan_CanStart()
        {
            if (_appState.CurrentAppVersionBlacklisted)
            {
                _generalLogger.LogDebug("TryStartMonitoring:BlackListed");
                return false;
            }

            if (!_appState.UserLoggedIn)
            {
                _generalLogger.LogDebug("TryStartMonitoring:NotLoggedIn");
                return false;
            }

            if (_bluetoothController.State_Get() != BluetoothStateEnum.TurnedOn)
            {
                _generalLogger.LogDebug("TryStartMonitoring:BluetoothOff");
                return false;
            }

            if (_locationServicesController.State_Get() != LocationServicesStateEnum.TurnedOn)
            {
                _generalLogger.LogDebug("TryStartMonitoring:LocationOff");
                return false;
            }

            if (!_permissionsProvider.IsGranted(BusinessPermissionEnum.LocationManual))
            {
                // The permission is queried again for the log arguments and written alongside
                // whether the app is in the foreground.
                _generalLogger.LogDebug("TryStartMonitoring:BadLocationPermissions {LocationPermissionGranted}, {AppInForeground}", _permissionsProvider.IsGranted(BusinessPermissionEnum.LocationManual),
                    _appState.AppInForeground);
                return false;
            }

            if (!_permissionsProvider.IsGranted(BusinessPermissionEnum.Bluetooth))
            {
                _generalLogger.LogDebug("TryStartMonitoring:BadBluetoothPermissions {BluetoothPermissionGranted}, {AppInForeground}", _permissionsProvider.IsGranted(BusinessPermissionEnum.Bluetooth),
                    _appState.AppInForeground);
                return false;
            }
            return true;
        }

        /// <summary>
        /// Opening needs only a logged-in user and a credit card not flagged invalid; Bluetooth,
        /// location and permission state are not checked here.
        /// </summary>
        public bool Device_CanOpen()
        {
            if (!_appState.UserLoggedIn)
            {
                _generalLogger.LogDebug("Not opening gate, User not logged in");
                return false;
            }

            if (_appState.CreditCardInvalid)
            {
                _generalLogger.LogDebug("Not opening gate, Credit Card Invalid");
                return false;
            }

            return true;
        }
    }
}
