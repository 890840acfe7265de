namespace DorriBex.Mobile.Application.User.CommonLib.Abstractions.Enumerations
{
    /// <summary>
    /// The value 3 is unassigned, so keep these numbers fixed when adding members.
    /// </summary>
    public enum BusinessPermissionEnum
    {
        None,
        Unknown = None,
        LocationMap,
        LocationMapApp = LocationMap,
        Location = LocationMap,
        Location_Foreground = LocationMap,
        Location_AccessFineAuto = LocationMap,
        LocationManual,
        LocationManualBooking = LocationManual,
        Camera = 4,
        CameraRead = Camera,
        Scanner = Camera,
        Bluetooth = 5,
        BluetoothScanning = Bluetooth,
        /// <summary>
        /// The map's and the manual open's location, as the Android permission mapping names them.
        /// </summary>
        CoarseLocation = LocationMap,
        FineLocation = LocationManual,
        LocationServices = FineLocation,
    }
}
