/*
 * Shows the payment type menu: two card buttons that both open the credit card list, one for the
 * user's own cards and one for site cards. Button labels are set once per view creation. The
 * toolbar is set on every resume, with the menu button on the left. The click handlers are
 * attached in OnStart and removed in OnStop.
 */
using Android.Views;
using AndroidX.CardView.Widget;
using AndroidX.ConstraintLayout.Widget;
using DorriBex.Mobile.Application.User.Common.Enumerations;
using DorriBex.Mobile.Application.User.Droid.Activities.Base;

namespace DorriBex.Mobile.Application.User.Droid.Activities.PaymentType
{
    public class PaymentTypeOptionsFragment : FragmentBase
    {
        public static int LayoutResource = Resource.Layout.payment_type_screen;

        //Components initialised in LoadViews()
        #region Components

        private CardView _paymentTypeButton = null!;
        private TextView _paymentTypeIcon = null!;
        private TextView _paymentTypeAccelerator = null!;
        private TextView _paymentTypeText = null!;

        private CardView _sitePaymentTypeButton = null!;
        private TextView _sitePaymentTypeIcon = null!;
        private TextView _sitePaymentTypeAccelerator = null!;
        private TextView _sitePaymentTypeText = null!;

        #endregion

        public override PageEnum TabSelected => PageEnum.Payment;

        #region Constructor
        public PaymentTypeOptionsFragment()
        {
            
        }
        #endregion

        #region Page life cycle
        /// <summary>
        /// Each button's label text comes from the localisation repository and is set once each
        /// time the view is created.
        /// </summary>
        public override View OnCreateView(LayoutInflater inflater, ViewGroup? container, Bundle? savedInstanceState)
        {
            //this is the visual representation
            View view = LoadViews(inflater, container);

            _paymentTypeText.Text = _localisationRepository.Payment_PaymentType_Button;
            _sitePaymentTypeText.Text = _localisationRepository.Payment_SitePaymentType_Button;

            return view;
        }

        public override void OnResume()
        {
            base.OnResume();
            View_InitialiseForDisplay();
        }

        public override void OnStart()
        {
            base.OnStart();

            // Attached in OnStart and detached in OnStop, so each handler is registered once while
            // the screen is started.
            _paymentTypeButton.Click += _paymentTypeButton_Click;
            _sitePaymentTypeButton.Click += _sitePaymentTypeButton_Click;
        }

        private void _sitePaymentTypeButton_Click(object sender, EventArgs e)
        {
            // Initialise(true) makes the list load site cards with their joined site names, and
            // use the site titles for the heading and add button.
            _navigationProvider?.PushView<CreditCardListFragment>(true, f => f.Initialise(true));
        }

        private void _paymentTypeButton_Click(object sender, EventArgs e)
        {
            // Initialise(false) makes the list load the user's own cards, with the plain list
            // heading and add button title.
            _navigationProvider?.PushView<CreditCardListFragment>(true, f => f.Initialise(false));
        }

        public override void OnStop()
        {
            base.OnStop();

            _paymentTypeButton.Click -= _paymentTypeButton_Click;
            _sitePaymentTypeButton.Click -= _sitePaymentTypeButton_Click;
        }

        #endregion

        #region View
        /// <summary>
        /// Inflates without attaching to the container, because the fragment system attaches the
        /// returned view, then binds the fields.
        /// </summary>
        private View LoadViews(LayoutInflater inflater, ViewGroup container)
        {
            View view = inflater.Inflate(LayoutResource, container, false);
            LoadViews(view);
            return view;
        }

        /// <summary>
        /// The two cards use parallel ids: the plain ids belong to the own-cards button, and the
        /// ids ending in 2 belong to the site-cards button.
        /// </summary>
        private void LoadViews(View rootView)
        {
            _paymentTypeButton = rootView.FindViewById<CardView>(Resource.Id.payment_type_screen_button)!;
            _paymentTypeIcon = rootView.FindViewById<TextView>(Resource.Id.payment_type_screen_button_icon)!;
            _paymentTypeAccelerator = rootView.FindViewById<TextView>(Resource.Id.payment_type_screen_text_1)!;
            _paymentTypeText = rootView.FindViewById<TextView>(Resource.Id.payment_type_screen_button_text)!;

            _sitePaymentTypeButton = rootView.FindViewById<CardView>(Resource.Id.payment_type_screen_button_2)!;
            _sitePaymentTypeIcon = rootView.FindViewById<TextView>(Resource.Id.payment_type_screen_button_icon_2)!;
            _sitePaymentTypeAccelerator = rootView.FindViewById<TextView>(Resource.Id.payment_type_screen_text_2)!;
            _sitePaymentTypeText = rootView.FindViewById<TextView>(Resource.Id.payment_type_screen_button_text_2)!;
        }

        #endregion 

        #region Initialisation And Shutdown

        private void View_InitialiseForDisplay()
        {
            //Toolbar
            _toolBarProvider?.Heading_Set(_localisationRepository.Payment_Option_Heading);
            _toolBarProvider?.HeadingSub_Set(string.Format(_localisationRepository.Main_SubHeading, _settingsRepository.User_DorriBexId_Formatted));
            // This screen uses the Menu left button, whereas the credit card list and site search
            // screens use Back.
            _toolBarProvider?.ToolBar_LeftButton(ButtonTypeEnum.Menu);
        }

        #endregion
    }
}
