/*
 * Static service locator holding one hardware instance and one logger instance, set through the
 * Register methods and readable anywhere through the public getters.
 */
namespace DorriBex.Mobile.BluetoothLib.Abstractions
{
    using DorriBex.Mobile.BluetoothLib.Abstractions.Interfaces;

    public static class Locator
    {
        #region Static Declarations

        /// <summary>
        /// Stays null until Register_BluetoothHardware runs, and each later call replaces the
        /// earlier instance.
        /// </summary>
        public static IBluetoothHardware BluetoothHardware { get; private set; }
        public static IAppLogger AppLogger { get; private set; }

        public static void Register_BluetoothHardware(IBluetoothHardware bluetoothHardware)
        {
            BluetoothHardware = bluetoothHardware;
        }

        public static void Register_AppLogger(IAppLogger appLogger)
        {
            AppLogger = appLogger;
        }

        #endregion Static Declarations
    }
}
