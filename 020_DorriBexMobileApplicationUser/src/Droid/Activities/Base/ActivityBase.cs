/*
 * Shared base for the app's AppCompat activities, tying Android lifecycle callbacks to common
 * services. Each constructor builds a DiContext and a SubscriptionContext over the instance.
 * OnResume subscribes and OnPause unsubscribes, so topic subscriptions and the keyboard-hiding
 * touch handler are active only while the activity is in the foreground, which IsRunning mirrors.
 * Push-notification payloads are checked both on creation and in OnNewIntent, and activity results
 * for the location-settings request code are forwarded to the location services controller.
 * SetContentView has to run before OnResume for the touch handler to be attached.
 */
using System;
using System.Diagnostics.CodeAnalysis;
using Android.App;
using Android.Content;
using Android.Gms.Common.Apis;
using Android.OS;
using Android.Runtime;
using Android.Views;
using AndroidX.AppCompat.App;
using Microsoft.Extensions.DependencyInjection;
using Microsoft.Extensions.Logging;
using DorriBex.Mobile.Application.User.Common;
using DorriBex.Mobile.Application.User.Common.Enumerations;
using DorriBex.Mobile.Application.User.Common.Interfaces;
using DorriBex.Mobile.Application.User.Droid.Interfaces;
using DorriBex.Mobile.CommonLib.Abstractions.Interfaces;
using DorriBex.Mobile.CommonLib.Attributes;
using DorriBex.Mobile.CommonLib.Contexts;
using DorriBex.Mobile.CommonLib.Droid.Contexts;
using DorriBex.Mobile.CommonLib.Droid.Extensions;
using DorriBex.Mobile.CommonLib.Interfaces;

namespace DorriBex.Mobile.Application.User.Droid.Activities.Base
{
    public abstract class ActivityBase : AppCompatActivity
    //----------------------------------------------
    {
        /// <summary>
        /// Request code a caller passes to StartResolutionForResult when asking the user to fix
        /// location settings; OnActivityResult matches the returned code against this value.
        /// </summary>
        public const int REQUEST_CODE_RESOLUTION_FOR_LOCATION_RESULT = 5;
        /// <summary>
        /// OnActivityResult in this class does not handle this code, so any handling belongs to a
        /// subclass override.
        /// </summary>
        public const int REQUEST_CODE_GOOGLEPAY_RESULT               = 999;
        //
        protected Android.Views.View _contentView;
        //
        protected readonly DiContext          _diContext;
        /// <summary>
        /// Private, so subclasses reach it only through the OnResume/OnPause pairing below.
        /// </summary>
        private readonly   SubscriptionContext _subscriptionContext;
        //
        [Inject] protected readonly ILogger                           _logger;
        [Inject] protected readonly IAppContext                       _appContext;
        [Inject] protected readonly ISettingsRepository               _settingsRepository;
        [Inject] protected readonly ILocalisationRepository           _localisationRepository;
        [Inject] protected readonly INativeLocationServicesController _locationServicesController;
        [Inject] protected readonly IAlertViewFactory                 _alertViewFactory;
        [Inject] protected readonly IThreadManager                    _threadManager;
        //
        protected bool IsRunning { get; private set; }
        //
        //----------------------------------------------
        //
        protected ActivityBase(IntPtr javaReference, JniHandleOwnership transfer) : base(javaReference, transfer)
        //----------------------------------------------
        {
            // Both constructors build the same two contexts. This one runs when the Android
            // runtime wraps an existing Java object, and the parameterless one runs on normal
            // creation.
            _diContext           = new DiContext(this);
            _subscriptionContext = new SubscriptionContext(this);
        }
        //
        //----------------------------------------------
        //
        protected ActivityBase()
        //----------------------------------------------
        {
            _diContext           = new DiContext(this);
            _subscriptionContext = new SubscriptionContext(this);
        }
        //
        //----------------------------------------------
        //
        protected override void Dispose(bool disposing)
        //----------------------------------------------
        {
            // The injection context is disposed before base.Dispose releases the Java peer.
            _diContext.Dispose();

            base.Dispose(disposing);
        }

        //
        //----------------------------------------------
        //
        protected override void OnCreate(Bundle savedInstanceState)
        //----------------------------------------------
        {
            // Window features must be requested before any content is set, so this call comes
            // before base.OnCreate and before any SetContentView a subclass makes afterwards.
            this.RequestWindowFeature(WindowFeatures.NoTitle);

            base.OnCreate(savedInstanceState);

            // This covers an activity launched with a notification payload; OnNewIntent covers one
            // that was already running when the intent arrived.
            ProcessNotificationIfContained(this.Intent);
        }

        //
        //----------------------------------------------
        //
        private static void ProcessNotificationIfContained(Intent intent)
        //----------------------------------------------
        {
            // The null-conditional chain makes a null intent, missing extras or an absent key all
            // compare unequal to true, so nothing is processed.
            if (intent?.Extras?.ContainsKey("RemoteNotificationIntentKey") == true)
            {
                // The service is resolved from the app-wide provider because this method is static
                // and cannot reach the injected fields.
                var pushNotificationService = DorriBexApp.ServiceProvider.GetRequiredService<IPushNotificationService>();
                pushNotificationService.ProcessNotification(intent.Extras.GetString("RemoteNotificationIntentKey"));
            }
        }

        //
        //----------------------------------------------
        //
        [MemberNotNull(nameof(_contentView))]
        public override void SetContentView(int layoutResId)
        //----------------------------------------------
        {
            base.SetContentView(layoutResId);

            // Caches the platform content frame that holds the inflated layout, for OnResume and
            // OnPause to attach the touch handler to. MemberNotNull tells nullable analysis that
            // the field is set once this returns.
            _contentView = this.FindViewById(global::Android.Resource.Id.Content);
        }

        //
        //----------------------------------------------
        //
        protected override void OnPause()
        //----------------------------------------------
        {
            base.OnPause();

            // This mirrors OnResume, so each resume/pause cycle adds and removes the touch handler
            // once and handlers never stack up.
            _subscriptionContext.UnSubscribe();

            // _contentView stays null if a subclass never called this SetContentView overload, and
            // then no handler is attached or removed.
            if (_contentView != null)
            {
                _contentView.Touch -= View_Touch;
            }

            IsRunning = false;
        }

        //
        //----------------------------------------------
        //
        protected void LogMethod(string activityName, string methodName)
        //----------------------------------------------
        {
            // The named placeholders keep both values as structured properties; for activityName
            // "Main" and methodName "OnStart" the rendered message is "Main.OnStart".
            _logger.LogInformation("{ActivityName}.{MethodName}", activityName, methodName);
        }

        //
        //----------------------------------------------
        //
        protected override void OnResume()
        //----------------------------------------------
        {
            base.OnResume();

            _subscriptionContext.Subscribe();

            if (_contentView != null)
            {
                _contentView.Touch += View_Touch;
            }

            // IsRunning is true only from here until the next OnPause.
            IsRunning = true;
        }

        //
        //----------------------------------------------
        //
        private void View_Touch(object sender, Android.Views.View.TouchEventArgs e)
        //----------------------------------------------
        {
            // Runs for touches the content view receives, so tapping outside an input field
            // dismisses the soft keyboard.
            this.HideKeyboard();
        }

        //
        //----------------------------------------------
        //
        protected void ShowGenericError(int errorCode)
        //----------------------------------------------
        {
            // Delegates with no positive-button handler.
            this.ShowGenericError(errorCode, null);
        }

        public void StartResolutionForResult(ResolvableApiException resolvable, int requestCode)
        {
            // Launches the Google Play services resolution UI with this activity as host. The
            // outcome comes back through OnActivityResult with the same requestCode.
            resolvable.StartResolutionForResult(this, requestCode);
        }

        //
        //----------------------------------------------
        //
        protected void ShowGenericError(int errorCode, EventHandler<DialogClickEventArgs> positiveEventHandler)
        //----------------------------------------------
        {
            // The dialog is marshalled to the UI thread, so callers on background threads can use
            // this to report errors.
            _threadManager.RunOnUiThread(() =>
            {
                // X4 pads to at least four upper-case hex digits, so errorCode 255 shows "0x00FF"
                // and 74565 shows "0x12345".
                _alertViewFactory.CreateOk("Error Occurred", $"Unspecified Error (0x{errorCode:X4})")
                                      .Show();
            });
        }

        //
        //----------------------------------------------
        //
        protected override void OnActivityResult(int requestCode, [GeneratedEnum] Result resultCode,
                                                 Intent data)
        //----------------------------------------------
        {
            base.OnActivityResult(requestCode, resultCode, data);

            // Only the location-settings request is handled here; other request codes get only the
            // base handling.
            if (requestCode == REQUEST_CODE_RESOLUTION_FOR_LOCATION_RESULT)
            {
                // Any result other than Ok, including Canceled, reports false to the controller.
                if (resultCode == Result.Ok)
                {
                    _locationServicesController.OnLocationSettingsResolutionResult(true);
                    return;
                }

                _locationServicesController.OnLocationSettingsResolutionResult(false);
            }
        }

        //
        //----------------------------------------------
        //
        protected void FinishAll()
        //----------------------------------------------
        {
            // FinishAffinity closes this activity and the activities below it in the current task
            // that share its affinity.
            this.FinishAffinity();
        }

        //
        //----------------------------------------------
        //
        protected override void OnNewIntent(Android.Content.Intent intent)
        //----------------------------------------------
        {
            // Only the notification payload is acted on. SetIntent is not called, so this.Intent
            // keeps returning the original launching intent.
            ProcessNotificationIfContained(intent);
        }

        //
        //----------------------------------------------
        //
        protected virtual void UpdateLocalisableText()
        //----------------------------------------------
        {
        }
    }
}
