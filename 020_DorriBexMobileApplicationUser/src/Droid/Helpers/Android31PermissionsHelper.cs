/*
 * Turns Android runtime permission prompts for camera, two location uses and Bluetooth into
 * awaitable tasks. PermissionRequest returns a completed true task when every mapped Android
 * permission is granted. Otherwise it adds a TaskCompletionSource to that permission's list and,
 * on the UI thread, requests the permissions under a code from GetRequestCodeForPermission.
 * OnRequestPermissionsResult maps the code back, completes all waiters in that list with a fresh
 * IsGranted check, clears the list and publishes PermissionChangedTopic. Unlike
 * Android29PermissionsHelper, Bluetooth goes through the same Android checks as the others, with
 * its own list and request code 4.
 */
using System.Threading.Tasks;
using Android.App;
using Android.Content;
using Android.Content.PM;
using AndroidX.AppCompat.App;
using AndroidX.Core.App;
using AndroidX.Core.Content;
using DorriBex.Common.TopicLib.Interfaces;
using DorriBex.Mobile.Application.User.BusinessLib.Interfaces;
using DorriBex.Mobile.Application.User.CommonLib.Abstractions.Enumerations;
using DorriBex.Mobile.Application.User.CommonLib.Abstractions.Topics;
using DorriBex.Mobile.Application.User.Common;
using DorriBex.Mobile.Application.User.Droid.Extensions;
using DorriBex.Mobile.Application.User.Droid.Interfaces;
using DorriBex.Mobile.CommonLib.Abstractions.Interfaces;
using DorriBex.Mobile.CommonLib.Droid.Interfaces;
using DorriBex.Mobile.CommonLib.Interfaces;

namespace DorriBex.Mobile.Application.User.Droid.Helpers
{
    using System.Collections.Generic;

    public class Android31PermissionsHelper : IPermissionsHelper, IPermissionProvider
    {
        private readonly ITopicPublisher _topicPublisher;
        private readonly IAlertViewFactory _alertViewFactory;
        private readonly ILocalisationRepository _localisationRepository;
        private readonly INativeSettingsManager _nativeSettingsManager;
        private readonly Context _appContext;
        private readonly IThreadManager _threadManager;

        private readonly List<TaskCompletionSource<bool>> _locationPermissionMapTaskCS = new List<TaskCompletionSource<bool>>();
        private readonly List<TaskCompletionSource<bool>> _locationPermissionManualTaskCS = new List<TaskCompletionSource<bool>>();
        private readonly List<TaskCompletionSource<bool>> _cameraPermissionTaskCS = new List<TaskCompletionSource<bool>>();
        /// <summary>
        /// Waiters for the Bluetooth prompt. Each list holds every caller still waiting on an open
        /// prompt for its permission and is locked on itself.
        /// </summary>
        private readonly List<TaskCompletionSource<bool>> _bluetoothPermissionTaskCS = new List<TaskCompletionSource<bool>>();

        public Android31PermissionsHelper(IThreadManager threadManager, ITopicPublisher topicPublisher,
            IAlertViewFactory alertViewFactory, ILocalisationRepository localisationRepository,
            INativeSettingsManager nativeSettingsManager, Context appContext)
        {
            _threadManager = threadManager;
            _topicPublisher = topicPublisher;
            _alertViewFactory = alertViewFactory;
            _localisationRepository = localisationRepository;
            _nativeSettingsManager = nativeSettingsManager;
            _appContext = appContext;
        }

        public Task<bool> PermissionRequest(BusinessPermissionEnum permission, Activity activity)
        {
            // Bluetooth is checked like any other permission here, so it is prompted for when any
            // of its mapped Android permissions is missing.
            if (IsGranted(permission))
            {
                return Task.FromResult(true);
            }

            // Null for a permission with no list, such as Unknown. The prompt is still requested
            // below, and the caller gets an already completed true task.
            TaskCompletionSource<bool> taskCompletionSource = null;
            if (permission == BusinessPermissionEnum.CameraRead)
            {
                // OnRequestPermissionsResult takes the same lock, so a waiter is never added while
                // the list is being completed and cleared.
                lock (_cameraPermissionTaskCS)
                {
                    taskCompletionSource = new TaskCompletionSource<bool>();
                    _cameraPermissionTaskCS.Add(taskCompletionSource);
                }
            }
            else if (permission == BusinessPermissionEnum.LocationMapApp)
            {
                lock (_locationPermissionMapTaskCS)
                {
                    taskCompletionSource = new TaskCompletionSource<bool>();
                    _locationPermissionMapTaskCS.Add(taskCompletionSource);
                }
            } 
            else if (permission == BusinessPermissionEnum.LocationManualBooking)
            {
                lock (_locationPermissionManualTaskCS)
                {
                    taskCompletionSource = new TaskCompletionSource<bool>();
                    _locationPermissionManualTaskCS.Add(taskCompletionSource);
                }
            }
            else if (permission == BusinessPermissionEnum.Bluetooth)
            {
                lock (_bluetoothPermissionTaskCS)
                {
                    taskCompletionSource = new TaskCompletionSource<bool>();
                    _bluetoothPermissionTaskCS.Add(taskCompletionSource);
                }
            }

            // Queued only after the waiter is in its list, so even a quick reply can complete it.
            // RequestPermissions runs on the UI thread.
            _threadManager.RunOnUiThread(() =>
            {
                var permissions = permission.AndroidPermissions_Get();
                ActivityCompat.RequestPermissions(activity, permissions, GetRequestCodeForPermission(permission));
            });

            return taskCompletionSource?.Task ?? Task.FromResult(true);
        }

        public void OnRequestPermissionsResult(int requestCode, string[] permissions, Permission[] grantResults)
        {
            // Codes outside 1 to 4 map to Unknown, match no branch below and are ignored without
            // publishing.
            var permission = GetPermissionForRequestCode(requestCode);
            // An empty reply to a request made while a prompt for the same permission is still open
            // (more than one waiter) is skipped; that prompt answers all waiters.
            var interrupted = grantResults == null || grantResults.Length == 0;

            if (permission == BusinessPermissionEnum.CameraRead)
            {
                lock (_cameraPermissionTaskCS)
                {
                    // Example: three callers ask for the camera while one prompt is open. The
                    // later requests get empty replies with Count 3 > 1 and return, and the open
                    // prompt's answer completes all three.
                    if (interrupted && _cameraPermissionTaskCS.Count > 1) return;

                    // The state is re-read rather than taken from grantResults, so it covers every
                    // Android permission of the group.
                    var granted = IsGranted(permission);
                    foreach (var taskCompletionSource in _cameraPermissionTaskCS)
                    {
                        taskCompletionSource.TrySetResult(granted);
                    }

                    // Emptied after completion so the next request starts over. TrySetResult
                    // leaves any already completed source untouched.
                    _cameraPermissionTaskCS.Clear();
                }

                // Published outside the lock, so subscribers run without the list held. Publishing
                // is skipped when the early return above is taken.
                _topicPublisher.Publish(new PermissionChangedTopic(permission));
                return;
            }

            if (permission == BusinessPermissionEnum.LocationMapApp)
            {
                lock (_locationPermissionMapTaskCS)
                {
                    if (interrupted && _locationPermissionMapTaskCS.Count > 1) return;

                    var granted = IsGranted(permission);
                    foreach (var taskCompletionSource in _locationPermissionMapTaskCS)
                    {
                        taskCompletionSource.TrySetResult(granted);
                    }

                    _locationPermissionMapTaskCS.Clear();
                }

                _topicPublisher.Publish(new PermissionChangedTopic(permission));
                return;
            }

            if (permission == BusinessPermissionEnum.LocationManualBooking)
            {
                lock (_locationPermissionManualTaskCS)
                {
                    if (interrupted && _locationPermissionManualTaskCS.Count > 1) return;

                    var granted = IsGranted(permission);
                    foreach (var taskCompletionSource in _locationPermissionManualTaskCS)
                    {
                        taskCompletionSource.TrySetResult(granted);
                    }

                    _locationPermissionManualTaskCS.Clear();
                }

                _topicPublisher.Publish(new PermissionChangedTopic(permission));
                return;
            }

            if (permission == BusinessPermissionEnum.Bluetooth)
            {
                lock (_bluetoothPermissionTaskCS)
                {
                    // Bluetooth follows the same pattern with its own list, so a Bluetooth reply
                    // never completes camera or location waiters.
                    if (interrupted && _bluetoothPermissionTaskCS.Count > 1) return;

                    var granted = IsGranted(permission);
                    foreach (var taskCompletionSource in _bluetoothPermissionTaskCS)
                    {
                        taskCompletionSource.TrySetResult(granted);
                    }

                    _bluetoothPermissionTaskCS.Clear();
                }

                _topicPublisher.Publish(new PermissionChangedTopic(permission));
                return;
            }
        }

        /// <summary>
        /// Must mirror GetRequestCodeForPermission; e.g. Bluetooth goes out as 4 and comes back
        /// from 4, so its reply reaches _bluetoothPermissionTaskCS.
        /// </summary>
        private BusinessPermissionEnum GetPermissionForRequestCode(int requestCode)
        {
            switch (requestCode)
            {
                case 1:
                    return BusinessPermissionEnum.LocationMapApp;
                case 2:
                    return BusinessPermissionEnum.LocationManualBooking;
                case 3:
                    return BusinessPermissionEnum.CameraRead;
                case 4:
                    return BusinessPermissionEnum.Bluetooth;
                default:
                    return BusinessPermissionEnum.Unknown;
            }
        }

        private int GetRequestCodeForPermission(BusinessPermissionEnum permission)
        {
            switch (permission)
            {
                case BusinessPermissionEnum.LocationMapApp:
                    return 1;
                case BusinessPermissionEnum.LocationManualBooking:
                    return 2;
                case BusinessPermissionEnum.CameraRead:
                    return 3;
                case BusinessPermissionEnum.Bluetooth:
                    return 4;
                default:
                    // Returns -1 for any other permission; a reply carrying it maps back to
                    // Unknown and is ignored.
                    return -1;
            }
        }

        /// <summary>
        /// Only CameraRead has rationale text, so for any other permission the rationale stays
        /// empty and it returns without a dialog. Settings calls LaunchSettingsApp with the
        /// activity, and Cancel has no action.
        /// </summary>
        private void ShowCustomPermissionDialog(BusinessPermissionEnum permission, Activity activity)
        {
            var permissionRationale = string.Empty;
            switch (permission)
            {
                case BusinessPermissionEnum.CameraRead:
                    permissionRationale = _localisationRepository.Camera_Permission_RequiredMessage;
                    break;
            }

            if (string.IsNullOrWhiteSpace(permissionRationale))
            {
                return;
            }

            var alert = _alertViewFactory.Create(
                _localisationRepository.Permission_RequiredTitle,
                permissionRationale,
                _localisationRepository.Settings_Button, () => { _nativeSettingsManager.LaunchSettingsApp(activity); },
                _localisationRepository.Cancel_Button, null
            );

            alert.Show();
        }

        /// <summary>
        /// True only when every mapped Android permission is Denied, and true for an empty mapping.
        /// There is no Bluetooth shortcut, so Bluetooth is checked too.
        /// </summary>
        public bool IsDenied(BusinessPermissionEnum permission)
        {
            foreach (var androidPermission in permission.AndroidPermissions_Get())
            {
                if (ContextCompat.CheckSelfPermission(_appContext, androidPermission) != Permission.Denied)
                {
                    return false;
                }
            }

            return true;
        }

        /// <summary>
        /// True only when every mapped Android permission is Granted; e.g. a mapping of two with
        /// one denied gives false, and an empty mapping gives true.
        /// </summary>
        public bool IsGranted(BusinessPermissionEnum permission)
        {
            foreach (var androidPermission in permission.AndroidPermissions_Get())
            {
                if (ContextCompat.CheckSelfPermission(_appContext, androidPermission) != Permission.Granted)
                {
                    return false;
                }
            }

            return true;
        }

        /// <summary>
        /// Always false for every permission here, as is IsNotIdeal below.
        /// </summary>
        public bool IsNotDetermined(BusinessPermissionEnum permission)
        {
            return false;
        }

        public bool IsNotIdeal(BusinessPermissionEnum permission)
        {
            return false;
        }
    }
}
