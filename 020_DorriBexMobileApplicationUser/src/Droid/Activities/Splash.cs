/*
 * Serves as the launcher activity. It writes the incoming intent's action, categories, flags and
 * extras to the log, then chooses a destination: the main activity if the app context reports a
 * logged-in user, otherwise the login root activity. In both cases it copies the
 * remote-notification extra onto the destination intent, starts that activity and finishes itself,
 * so the splash screen does not stay on the back stack.
 */
using Android.App;
using Android.Content;
using Android.OS;
using Microsoft.Extensions.Logging;
using System.Collections.Generic;
using DorriBex.Mobile.Application.User.Droid.Activities.Base;
using DorriBex.Mobile.Application.User.Droid.Activities.Login;
using Intent = Android.Content.Intent;
#pragma warning disable CA1416 // Platform support is defined by the referenced binding, NativeAPI or other methods.
namespace DorriBex.Mobile.Application.User.Droid.Activities
{
    /// <summary>
    /// MainLauncher = true makes this the activity Android starts from the launcher icon, and the
    /// splash theme is applied while it shows.
    /// </summary>
    [Activity(Theme = "@style/Theme.Splash", Icon = "@drawable/appicon",
        MainLauncher = true)]
    public class Splash : ActivityBase
    {
        protected override void OnCreate(Bundle bundle)
        {
            base.OnCreate(bundle);
            _logger.LogDebug("Splash.OnCreate");

            // The launching intent can be null, so all of the intent logging below is guarded and
            // only diagnostic. Routing still happens on a null intent.
            if (Intent == null)
            {
                _logger.LogInformation("Splash.OnCreate NULL INTENT");
            }
            else
            {
                _logger.LogInformation("Splash.OnCreate {IntentAction}", Intent.Action);
                if (Intent.Categories == null)
                {
                    _logger.LogInformation("Splash.OnCreate NULL Categories");
                }
                else
                {
                    foreach (var category in Intent.Categories)
                    {
                        _logger.LogInformation("Splash.OnCreate Category '{Category}'", category);
                    }
                }

                _logger.LogInformation("Splash.OnCreate Flags '{Flags}'", Intent.Flags);

                if (Intent.Extras == null)
                {
                    _logger.LogInformation("Splash.OnCreate NULL Extras");
                }
                else
                {
                    // KeySet may come back null even when Extras exists, so that case is logged
                    // separately instead of being enumerated.
                    ICollection<string> keySet = Intent.Extras.KeySet();
                    if (keySet == null)
                    {
                        _logger.LogInformation("Splash.OnCreate NULL Extras.KeySet");
                    }
                    else
                    {
                        foreach (var key in keySet)
                        {
                            // Get returns an untyped object, so the value is logged through
                            // ToString. Null values get their own message.
                            var objVal = Intent.Extras.Get(key);
                            if (objVal == null)
                            {
                                _logger.LogInformation("Splash.OnCreate Extras.KeySet[{Key}]=NULL", key);
                            }
                            else
                            {
                                _logger.LogInformation("Splash.OnCreate Extras.KeySet[{Key}]='{Val}'", key, objVal.ToString());
                            }
                        }
                    }
                }
            }

            // Android requires window features to be requested before any content is set. Here the
            // title bar is turned off.
            RequestWindowFeature(Android.Views.WindowFeatures.NoTitle);

            // Both branches follow the same three steps and differ only in which activity the
            // intent targets.
            if (_appContext.UserLoggedIn)
            {
                Intent destinationIntent = MainActivity.Intent_Get(this);
                PutNotificationDataIfAvailable(Intent, destinationIntent);
                StartActivity(destinationIntent);
            }
            else
            {
                Intent destinationIntent = LoginRootActivity.Intent_Get(this);
                PutNotificationDataIfAvailable(Intent, destinationIntent);
                StartActivity(destinationIntent);
            }

            // Finishing here means Back from the destination leaves the app instead of returning
            // to the splash screen.
            Finish();
        }


        /// <summary>
        /// Carries over only the "RemoteNotificationIntentKey" extra, read as a string. Every other
        /// extra on the launching intent is dropped.
        /// </summary>
        private static void PutNotificationDataIfAvailable(Intent? intent, Intent destinationIntent)
        {
            // The null-conditional chain returns false for a null intent or null extras, so
            // nothing is copied in those cases. GetString falls back to an empty string if the
            // value is null.
            if (intent?.Extras?.ContainsKey("RemoteNotificationIntentKey") ?? false)
            {
                destinationIntent.PutExtra("RemoteNotificationIntentKey", intent.Extras.GetString("RemoteNotificationIntentKey", string.Empty));
            }
        }
    }
}
