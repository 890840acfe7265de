/*
 * Shows a dialog with the localised active-sessions logout alert and a single OK button that
 * closes it. OnCreateView inflates the layout and fills in the texts. OnResume attaches the click
 * and layout handlers and OnPause detaches them. On each layout change, the layout handler sets
 * the window width to 95% of the display width.
 */
using Android.OS;
using Android.Views;
using Android.Widget;
using AndroidX.ConstraintLayout.Widget;
using System;
using DorriBex.Mobile.Application.User.BusinessLib.Interfaces;
using DorriBex.Mobile.Application.User.Droid.Activities.Base;
using DorriBex.Mobile.CommonLib.Attributes;

namespace DorriBex.Mobile.Application.User.Droid.Activities
{
    public class LogOutErrorDialogFragment : DialogFragmentBase
    {
        [Inject]
        protected readonly ILocationServicesController _locationServicesController;

        private View _rootView;
        private ConstraintLayout _iconpanel;
        private TextView _icon;
        private TextView _heading;
        private Button _cancelButton;

        public static int LayoutResource = Resource.Layout.logouterrordialog;
        public LogOutErrorDialogFragment() : base()
        {
        }

        public override View OnCreateView(LayoutInflater inflater, ViewGroup? container, Bundle? savedInstanceState)
        {
            _rootView = LoadViews(inflater, container);

            _heading.Text = _localisationRepository.Error_Setting_Heading;

            _cancelButton.Text = _localisationRepository.Ok;
            _icon.Text = "I";

            // This later assignment replaces the error-setting heading set above, so the heading
            // shows the logout alert message.
            _heading.Text = _localisationRepository.Logout_ActiveSessions_Alert_Message;

            return _rootView;
        }

        public override void OnResume()
        {
            // Paired with the removals in OnPause, so each resume adds one subscription per
            // handler.
            _cancelButton.Click += _cancelButton_Click;
            _rootView.LayoutChange += _rootView_LayoutChange;

            base.OnResume();
        }

        public override void OnPause()
        {
            base.OnPause();

            _cancelButton.Click -= _cancelButton_Click;
            _rootView.LayoutChange -= _rootView_LayoutChange;
        }

        /// <summary>
        /// Only the width changes; the height passed in is the decor view's current height, so the
        /// dialog keeps the height its content laid out to. A display 1080px wide gives a width of
        /// 1026.
        /// </summary>
        private void _rootView_LayoutChange(object? sender, View.LayoutChangeEventArgs e)
        {
            var window = Dialog?.Window;

            var displaySize = Display_GetSize();

            int width = (int)(displaySize.Width * 0.95f);

            if (window != null)
            {
                window.SetLayout(width, window.DecorView.Height);
            }
        }

        private void _cancelButton_Click(object sender, EventArgs e)
        {
            DismissAllowingStateLoss();
        }

        private View LoadViews(LayoutInflater inflater, ViewGroup container)
        {

            var rootView = inflater.Inflate(LayoutResource, container, false);
            LoadViews(rootView);

            return rootView;
        }

        private void LoadViews(View rootView)
        {
            _iconpanel = rootView.FindViewById<ConstraintLayout>(Resource.Id.iconpanel);
            _icon = rootView.FindViewById<TextView>(Resource.Id.icon);
            _heading = rootView.FindViewById<TextView>(Resource.Id.heading1);
            _cancelButton = rootView.FindViewById<Button>(Resource.Id.cancelButton);
        }
    }
}
