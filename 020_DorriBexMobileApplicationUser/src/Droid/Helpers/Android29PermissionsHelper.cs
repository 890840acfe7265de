/*
 * Turns Android runtime permission prompts for camera and two location uses into awaitable tasks.
 * PermissionRequest returns a completed true task when IsGranted already holds. Otherwise it adds
 * a TaskCompletionSource to the list for that permission and, on the UI thread, requests the
 * Android permissions mapped from the enum under a code from GetRequestCodeForPermission.
 * OnRequestPermissionsResult maps the code back, completes every waiter in that list with a fresh
 * IsGranted check, clears the list and publishes PermissionChangedTopic. Each list is locked on
 * itself in both methods. Bluetooth is answered without any Android check: IsGranted always gives
 * true and IsDenied false.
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

    public class Android29PermissionsHelper : IPermissionsHelper, IPermissionProvider
    {
        private readonly ITopicPublisher _topicPublisher;
        private readonly IAlertViewFactory _alertViewFactory;
        private readonly ILocalisationRepository _localisationRepository;
        private readonly INativeSettingsManager _nativeSettingsManager;
        private readonly Context _appContext;
        private readonly IThreadManager _threadManager;

        /// <summary>
        /// One list per prompted permission, holding every caller still waiting on it. Several
        /// callers can share one open prompt, and the same reply completes them all.
        /// </summary>
        private readonly List<TaskCompletionSource<bool>> _locationPermissionMapTaskCS = new List<TaskCompletionSource<bool>>();
        private readonly List<TaskCompletionSource<bool>> _locationPermissionManualTaskCS = new List<TaskCompletionSource<bool>>();
        private readonly List<TaskCompletionSource<bool>> _cameraPermissionTaskCS = new List<TaskCompletionSource<bool>>();

        public Android29PermissionsHelper(IThreadManager threadManager, ITopicPublisher topicPublisher,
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
            // This is also the path for Bluetooth, since IsGranted answers true for it, so no
            // prompt is shown.
            if (IsGranted(permission))
            {
                return Task.FromResult(true);
            }

            // Stays null for a permission with no waiter list, such as Unknown. The request below
            // is still made, and the caller gets an already completed true task.
            TaskCompletionSource<bool> taskCompletionSource = null;

            if (permission == BusinessPermissionEnum.CameraRead)
            {
                // OnRequestPermissionsResult takes the same lock on the list, so adding a waiter
                // and draining the list cannot interleave.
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

            // The waiter is registered before the prompt is queued, so even a fast reply finds it
            // in the list.
            _threadManager.RunOnUiThread(() =>
            {
                ActivityCompat.RequestPermissions(activity, permission.AndroidPermissions_Get(), GetRequestCodeForPermission(permission));
            });

            return taskCompletionSource?.Task ?? Task.FromResult(true);
        }

        /// <summary>
        /// Must be called from the activity's permission-result callback. grantResults is only used
        /// to skip the empty reply to a request made while a prompt for the same permission is still
        /// open (more than one waiter); that prompt answers all waiters. The state is re-read through
        /// IsGranted, which needs every Android permission of the group and not just the ones in this
        /// reply.
        /// </summary>
        public void OnRequestPermissionsResult(int requestCode, string[] permissions, Permission[] grantResults)
        {
            // A code outside 1 to 3 maps to Unknown, which matches no branch below. The reply is
            // dropped and no topic is published.
            var permission = GetPermissionForRequestCode(requestCode);
            var interrupted = grantResults == null || grantResults.Length == 0;

            if (permission == BusinessPermissionEnum.CameraRead)
            {
                lock (_cameraPermissionTaskCS)
                {
                    // Example: two callers ask while one prompt is open, so the list holds two.
                    // The second request gets an empty reply, Count 2 > 1, and it returns, leaving
                    // both waiters to the first prompt's reply. With a single waiter, an empty
                    // reply still completes it from the current IsGranted state.
                    if (interrupted && _cameraPermissionTaskCS.Count > 1) return;

                    var granted = IsGranted(permission);
                    foreach (var taskCompletionSource in _cameraPermissionTaskCS)
                    {
                        taskCompletionSource.TrySetResult(granted);
                    }

                    // Clearing after completion makes the next request start a fresh prompt.
                    // TrySetResult does not throw on a source that is already completed.
                    _cameraPermissionTaskCS.Clear();
                }

                // Published outside the lock, so subscribers do not run while the list is held.
                // Publishing is also skipped when the early return above fires.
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
        }

        /// <summary>
        /// Inverse of GetRequestCodeForPermission. Both switches must use the same codes, or
        /// replies are routed to the wrong list or dropped.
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
                default:
                    // Returns -1 for any permission without a code, which
                    // GetPermissionForRequestCode maps back to Unknown.
                    return -1;
            }
        }

        /// <summary>
        /// Only CameraRead has rationale text. For any other permission the rationale stays empty
        /// and no dialog is shown. The Settings button calls LaunchSettingsApp with the activity,
        /// and Cancel has no action.
        /// </summary>
        private void ShowCustomPermissionDialog(BusinessPermissionEnum permission, Activity activity)
        {
            var permissionRationale = string.Empty;
            if (permission == BusinessPermissionEnum.CameraRead)
            {
                permissionRationale = _localisationRepository.Camera_Permission_RequiredMessage;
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
        /// True only when every mapped Android permission is Denied; a single one in any other
        /// state gives false. An empty mapping leaves the loop unrun and gives true.
        /// </summary>
        public bool IsDenied(BusinessPermissionEnum permission)
        {
            if (permission == BusinessPermissionEnum.Bluetooth)
            {
                return false;
            }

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
        /// only one granted gives false. An empty mapping gives true.
        /// </summary>
        public bool IsGranted(BusinessPermissionEnum permission)
        {
            if (permission == BusinessPermissionEnum.Bluetooth)
            {
                return true;
            }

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
        /// Always false here, whatever the permission; IsNotIdeal below is the same.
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
