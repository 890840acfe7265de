
/*
 * Lists mobile device and detection events with no explicit values, so each member's number is its
 * position counted from zero.
 */
namespace DorriBex.Common.Mobile.Application.UserLib.Enumerations
{
	public enum MobileEventEnum
	{
		LocationEnabled,
		LocationDisabled,
		LocationUnknown,
		LocationNoIdeal,
		BluetoothEnabled,
		BluetoothDisabled,
		PedometerEnabled,
		PedometerDisabled,
		PedometerNotSupported,
		PedometerUnknown,
		PedometerNotIdeal,
		WalkingTrue,
		WalkingFalse,
		WalkingUnknown,
		ColumnDetected,
		BeaconRegionEntered,
		BeaconRegionExited,
		GeoRegionEntered,
		GeoRegionExited,
		DriverDevice,
		/// <summary>
		/// Adding a member anywhere but the end shifts the numbers of all members after it.
		/// </summary>
		InitialScanReceived
	}
}
