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
        /// The device's location permissions themselves.
        /// </summary>
        CoarseLocation = 6,
        FineLocation = 7,
        LocationServices = FineLocation,
    }
}
