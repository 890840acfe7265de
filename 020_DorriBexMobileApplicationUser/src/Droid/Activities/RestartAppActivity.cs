/*
 * Shows a portrait-only screen with a localised restart message and holds the user there, because
 * every key press is swallowed. Callers open it through Intent_Get.
 */
using Android.App;
using Android.Content;
using Android.OS;
using Android.Runtime;
using Android.Views;
using Android.Widget;
using DorriBex.Mobile.Application.User.Droid.Activities.Base;

namespace DorriBex.Mobile.Application.User.Droid.Activities
{
    [Activity(Label = "DisplayRestartAppActivity", ScreenOrientation = Android.Content.PM.ScreenOrientation.Portrait)]
    public class RestartAppActivity : ActivityBase
    {
        public static int LayoutResource = Resource.Layout.RestartApp;

        private TextView _text;

        protected override void OnCreate(Bundle savedInstanceState)
        {
            base.OnCreate(savedInstanceState);
            SetContentView(LayoutResource);
            LoadViews();
            _text.Text = _localisationRepository.Logout_Restart_Message;

        }

        public override bool OnKeyDown([GeneratedEnum] Keycode keyCode, KeyEvent e)
        {
            // Returning true marks each key event as handled, so the default back navigation never
            // runs.
            return true;
        }

        public static Intent Intent_Get(Context context)
            => new Intent(context, typeof(RestartAppActivity));

        private void LoadViews()
        {
            // Must run after SetContentView, because FindViewById searches the layout set there.
            _text = FindViewById<TextView>(Resource.Id.text);
        }

    }
}
