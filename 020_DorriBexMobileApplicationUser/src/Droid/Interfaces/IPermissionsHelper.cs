/*
 * Internal helper for runtime permissions. PermissionRequest runs against a given activity, and
 * OnRequestPermissionsResult takes Android's permission callback arguments. GeneratedEnum marks
 * the array as a bound Android enum.
 */
using System.Threading.Tasks;
using Android.App;
using Android.Content.PM;
using Android.Runtime;
using DorriBex.Mobile.Application.User.CommonLib.Abstractions.Enumerations;

namespace DorriBex.Mobile.Application.User.Droid.Interfaces
{
    internal interface IPermissionsHelper
    {
        Task<bool> PermissionRequest(BusinessPermissionEnum permission, Activity activity);
        void OnRequestPermissionsResult(int requestCode, string[] permissions, [GeneratedEnum] Permission[] grantResults);
    }
}
