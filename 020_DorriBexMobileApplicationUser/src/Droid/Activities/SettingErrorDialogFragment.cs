/*
 * Shows a dialog with one payment status row, marked good or in error, that opens the payment
 * screen when tapped. OnCreateView inflates the layout and sets the heading. Details_Load then
 * works out the flag from the settings registration state and, when that is unfinished, from the
 * database. Details_Update draws the row from the flag. The status is computed once per view
 * creation, not on each resume. While the dialog is resumed, a layout handler widens the window to
 * 95% of the screen, and the row's click handler navigates and dismisses.
 */
using System.Drawing;
using Android.Content.Res;
using Android.OS;
using Android.Views;
using Android.Widget;
using AndroidX.ConstraintLayout.Widget;
using Microsoft.Extensions.DependencyInjection;
using DorriBex.Common.Mobile.Application.UserLib.Enumerations;
using DorriBex.Mobile.Application.User.BusinessLib.Interfaces;
using DorriBex.Mobile.Application.User.Common.Interfaces;
using DorriBex.Mobile.Application.User.Droid.Activities.Base;
using DorriBex.Mobile.CommonLib.Attributes;
using DorriBex.Mobile.CommonLib.Droid.Extensions;
using DorriBex.Mobile.CommonLib.Droid.Interfaces;

namespace DorriBex.Mobile.Application.User.Droid.Activities
{
    public class SettingErrorDialogFragment : DialogFragmentBase
    {
        public static int LayoutResource = Resource.Layout.DialogFragmentSettingError;

        [Inject]
        protected readonly ILocationServicesController _locationServicesController;
        [Inject]
        protected readonly IPermissionProvider _permissionProvider;
        [Inject]
        protected readonly IBluetoothController _bluetoothController;
        [Inject]
        protected readonly INativeSettingsManager _nativeSettingsManager;
        [Inject]
        protected readonly IServiceScopeFactory _factory;

        private View _rootView;
        private ConstraintLayout _iconpanel;
        private TextView _icon;
        private TextView _heading;
        private ConstraintLayout _cell1;
        private TextView _cell1_icon;
        private TextView _cell1_text;
        private TextView _cell1_indicator;
        private TextView _cell1_accelerator;

        /// <summary>
        /// Starts true; Details_Load clears it for an unfinished registration and restores it when
        /// the database holds a card.
        /// </summary>
        private bool _creditCardGood = true;

        public SettingErrorDialogFragment()
        {
        }

        public override View OnCreateView(LayoutInflater inflater, ViewGroup container, Bundle savedInstanceState)
        {
            // The views must be found before the heading and details below write to them.
            _rootView = LoadViews(inflater, container);

            _heading.Text = _localisationRepository.Error_Setting_Heading;

            // Load data
            Details_Load();

            // Display data from Load
            Details_Update();

            return _rootView;
        }

        // Load from Setting values
        private void Details_Load()
        {
            // An unfinished registration marks payment as not good until the database is
            // checked.
            if (_settingsRepository.User_RegistrationState != UserRegistrationStateEnum.Finished)
            {
                _creditCardGood = false;
            }

            // If still invalid check Db as maybe updated but values not refreshed in Setting
            using (var scope = _factory.CreateScope())
            {
                // The repository comes from a scope created for this check and disposed with it.
                // GetRequiredService throws if IDBRepository is not registered. For example, a
                // Finished registration keeps the flag true, so the test below skips the query. An
                // unfinished registration with no stored card leaves the flag false.
                var dbRepository = scope.ServiceProvider.GetRequiredService<IDBRepository>();

                // The database can only restore the flag, never clear it.
                if (!_creditCardGood && dbRepository.CreditCard_Exists())
                    _creditCardGood = true;
            }
        }

        // Update UI with latest data
        private void Details_Update()
        {
            // The icon and indicator letters are set as given. Only the indicator colour and the
            // accelerator's visibility change with the flag.
            _cell1_icon.Text = "W";
            _cell1_text.Text = _localisationRepository.Error_Payment;

            if (_creditCardGood)
            {
                _cell1_indicator.Text = "G";
                _cell1_indicator.SetTextColor_FromResource(Resource.Color.goodState);
                // Invisible rather than Gone keeps the accelerator's space, so the row keeps the
                // same layout in both states.
                _cell1_accelerator.Visibility = ViewStates.Invisible;
            }
            else
            {
                _cell1_indicator.Text = "V";
                _cell1_indicator.SetTextColor_FromResource(Resource.Color.errorState);
                _cell1_accelerator.Visibility = ViewStates.Visible;
            }

        }

        public override void OnResume()
        {
            _rootView.LayoutChange += _rootView_LayoutChange;

            // Attached here and removed in OnPause, so repeated resumes keep a single handler.
            _cell1.Click += _cell1_Click;
            base.OnResume();
        }

        // Navigate based on which issues listed.
        private void _cell1_Click(object sender, System.EventArgs e)
        {
            // Credit Card
            _navigationProvider?.Navigate_Payment();
            // Navigation is requested before Dismiss, whatever the flag. With no navigation
            // provider, only the dismiss happens.
            Dismiss();
            return;
        }

        private void _rootView_LayoutChange(object sender, View.LayoutChangeEventArgs e)
        {
            var window = Dialog?.Window;
            var screen = Display_GetSize();
            // Only the width is forced: 95% of a 1080 px screen is 1026. The height stays at the
            // decor view's current height.
            int screenWidth = (int)(screen.Width * 0.95f);

            if (window != null)
                window.SetLayout(screenWidth, window.DecorView.Height);
        }

        public override void OnPause()
        {
            // Removes the handlers added in OnResume.
            base.OnPause();

            _rootView.LayoutChange -= _rootView_LayoutChange;

            _cell1.Click -= _cell1_Click;
        }

        private View LoadViews(LayoutInflater inflater, ViewGroup container)
        {
            var response = inflater.Inflate(LayoutResource,
                container, false);

            LoadViews(response);

            return response;
        }

        private void LoadViews(View rootView)
        {
            _iconpanel = rootView.FindViewById<ConstraintLayout>(Resource.Id.iconpanel);
            _icon = rootView.FindViewById<TextView>(Resource.Id.icon);
            _heading = rootView.FindViewById<TextView>(Resource.Id.heading);
            _cell1 = rootView.FindViewById<ConstraintLayout>(Resource.Id.cell1);
            _cell1_icon = rootView.FindViewById<TextView>(Resource.Id.cell1_icon);
            _cell1_text = rootView.FindViewById<TextView>(Resource.Id.cell1_text);
            _cell1_indicator = rootView.FindViewById<TextView>(Resource.Id.cell1_indicator);
            _cell1_accelerator = rootView.FindViewById<TextView>(Resource.Id.cell1_accelerator);
        }

    }
}
