/*
 * Maps the app's business permissions to the Android manifest permissions requested at runtime,
 * and lists every permission the app may request.
 */
using System.Collections.Generic;
using DorriBex.Mobile.Application.User.CommonLib.Abstractions.Enumerations;

namespace DorriBex.Mobile.Application.User.Droid.Extensions
{
	public static class PermissionExtension
	{
		public static string[] AndroidPermissions_Get(this BusinessPermissionEnum permission)
		{
			switch (permission)
			{
				// Both location levels request fine location, so coarse and fine yield the same
				// single permission.
				case BusinessPermissionEnum.CoarseLocation: return new[] { Android.Manifest.Permission.AccessFineLocation };
				case BusinessPermissionEnum.FineLocation: return new[] { Android.Manifest.Permission.AccessFineLocation };
				case BusinessPermissionEnum.Camera: return new[] { Android.Manifest.Permission.Camera };
				// Bluetooth needs three runtime permissions: scan, connect and advertise.
				case BusinessPermissionEnum.Bluetooth: return new[] {
						Android.Manifest.Permission.BluetoothScan,
						Android.Manifest.Permission.BluetoothConnect,
						Android.Manifest.Permission.BluetoothAdvertise
					};
				// Unmapped values get an empty array, so nothing is requested.
				default: return new string[] { };
			}
		}

		/// <summary>
		/// Builds a new list on each call, holding the union of all non-empty results of
		/// AndroidPermissions_Get.
		/// </summary>
		public static List<string> AndroidPermissions_GetAll()
		{
			var permissions = new List<string>
			{
				Android.Manifest.Permission.AccessFineLocation,
				Android.Manifest.Permission.Camera,
				Android.Manifest.Permission.BluetoothScan,
				Android.Manifest.Permission.BluetoothConnect,
				Android.Manifest.Permission.BluetoothAdvertise
			};

			return permissions;
		}
	}
}
