/*
 * Shows three card buttons, for new, current and historical bookings, and routes each one to its
 * page. OnCreateView inflates the layout and sets the localised button texts. OnStart attaches the
 * click handlers and OnStop detaches them, so each start/stop cycle registers each handler once.
 * Current and historical both open BookingHistoryFragment, with the flag set to true or false,
 * while a new booking opens SiteMapFragment in booking search mode. Each OnResume resets the
 * toolbar heading, the subheading and a menu left button.
 */
using System;
using Android.OS;
using Android.Views;
using Android.Widget;
using AndroidX.CardView.Widget;
using DorriBex.Mobile.Application.User.Droid.Activities.Base;
using DorriBex.Mobile.Application.User.Droid.Activities.Site;
using DorriBex.Common.Mobile.Application.UserLib.Enumerations;
using DorriBex.Mobile.Application.User.Common.Enumerations;
using DorriBex.Mobile.CommonLib.Droid.Extensions;

namespace DorriBex.Mobile.Application.User.Droid.Activities.Booking
{
    public class BookingOptionsFragment : FragmentBase
    {
        public static int LayoutResource = Resource.Layout.fragment_booking_option;

        /// <summary>
        /// The card views act as the tappable buttons; the icon and accelerator text views are
        /// looked up alongside them.
        /// </summary>
        private CardView _bookingNewButton;
        private TextView _bookingNewIcon;
        private TextView _bookingNewAccelerator;
        private TextView _bookingNewText;

        private CardView _bookingCurrentButton;
        private TextView _bookingCurrentIcon;
        private TextView _bookingCurrentAccelerator;
        private TextView _bookingCurrentText;

        private CardView _bookingHistoricalButton;
        private TextView _bookingHistoricalIcon;
        private TextView _bookingHistoricalAccelerator;
        private TextView _bookingHistoricalText;

        /// <summary>
        /// Reports the Booking page, the same page BookingHistoryFragment reports.
        /// </summary>
        public override PageEnum TabSelected => PageEnum.Booking;

        public BookingOptionsFragment()
        {
        }

        public override void OnResume()
        {
            base.OnResume();
            this.View_InitialiseForDisplay();
        }

        public override View OnCreateView(LayoutInflater inflater, ViewGroup container, Bundle savedInstanceState)
        {
            var rootView = this.LoadViews(inflater, container);

            // Booking button 
            {
                // Button labels are read from the localisation repository when the view is
                // created, not on each resume.
                _bookingNewText.Text = _localisationRepository.Booking_BookingNew_Button;
            }

            {
                _bookingCurrentText.Text = _localisationRepository.Booking_BookingCurrent_Button;
            }

            {
                _bookingHistoricalText.Text = _localisationRepository.Booking_BookingHistorical_Button;
            }

            return rootView;
        }

        public override void OnStart()
        {
            // base.OnStart subscribes first, and the handlers are attached after it.
            base.OnStart();

            // The views already exist here because OnCreateView runs before OnStart.
            _bookingNewButton.Click += _bookingNewButton_Click;
            _bookingCurrentButton.Click += _bookingCurrentButton_Click;
            _bookingHistoricalButton.Click += _bookingHistoricalButton_Click;
        }

        private void _bookingHistoricalButton_Click(object sender, EventArgs e)
        {
            // false selects the historical list; with no navigation provider the tap does nothing.
            _navigationProvider?.PushView<BookingHistoryFragment>(true, f =>
            {
                f.Initialise(false);
            });
        }

        private void _bookingCurrentButton_Click(object sender, EventArgs e)
        {
            _navigationProvider?.PushView<BookingHistoryFragment>(true, f =>
            {
                // true selects the current bookings list.
                f.Initialise(true);
            });
        }

        private void _bookingNewButton_Click(object sender, EventArgs e)
        {
            _navigationProvider?.PushView<SiteMapFragment>(true, f =>
            {
                // Opens the site map in booking search mode.
                f.Initialise(SiteSearchTypeEnum.Booking);
            });
        }

        public override void OnStop()
        {
            base.OnStop();

            // Removing the same handlers that OnStart added stops a restarted fragment from firing
            // each click twice.
            _bookingNewButton.Click -= _bookingNewButton_Click;
            _bookingCurrentButton.Click -= _bookingCurrentButton_Click;
            _bookingHistoricalButton.Click -= _bookingHistoricalButton_Click;
        }

        private View LoadViews(LayoutInflater inflater, ViewGroup container)
        {
            // Passing false for attachToRoot leaves adding the view to the container to the
            // fragment manager.
            var rootView = inflater.Inflate(LayoutResource, container, false);

            LoadViews(rootView);

            return rootView;
        }

        private void LoadViews(View rootView)
        {
            _bookingNewButton = rootView.FindViewById<CardView>(Resource.Id.newBookingButton);
            _bookingNewIcon = rootView.FindViewById<TextView>(Resource.Id.newBookingIcon);
            _bookingNewAccelerator = rootView.FindViewById<TextView>(Resource.Id.newBookingAccelerator);
            _bookingNewText = rootView.FindViewById<TextView>(Resource.Id.newBookingText);

            _bookingCurrentButton = rootView.FindViewById<CardView>(Resource.Id.currentBookingButton);
            _bookingCurrentIcon = rootView.FindViewById<TextView>(Resource.Id.currentBookingIcon);
            _bookingCurrentAccelerator = rootView.FindViewById<TextView>(Resource.Id.currentBookingAccelerator);
            _bookingCurrentText = rootView.FindViewById<TextView>(Resource.Id.currentBookingText);

            _bookingHistoricalButton = rootView.FindViewById<CardView>(Resource.Id.historicalBookingButton);
            _bookingHistoricalIcon = rootView.FindViewById<TextView>(Resource.Id.historicalBookingIcon);
            _bookingHistoricalAccelerator = rootView.FindViewById<TextView>(Resource.Id.historicalBookingAccelerator);
            _bookingHistoricalText = rootView.FindViewById<TextView>(Resource.Id.historicalBookingText);
        }

        private void View_InitialiseForDisplay()
        {
            _toolBarProvider?.Heading_Set(_localisationRepository.Booking_Option_Heading);
            _toolBarProvider?.HeadingSub_Set(string.Format(_localisationRepository.Main_SubHeading, _settingsRepository.User_DorriBexId_Formatted));
            // Menu is used here, whereas the list page this opens shows Back.
            _toolBarProvider?.ToolBar_LeftButton(ButtonTypeEnum.Menu);
        }
    }
}
