/*
 * Presents three card buttons that lead into the permit area. One starts a new permit from the
 * site map in permit search mode, and the other two open the permit list page in current or
 * historical mode. OnCreateView inflates the layout and fills the card captions from localisation.
 * OnStart attaches the click handlers and OnStop detaches them, so the handlers are wired only
 * while the fragment is started and are not added twice. Each resume resets the toolbar heading,
 * the subheading with the user's formatted id, and a menu button on the left.
 */
using System;
using Android.Views;
using Android.Widget;
using AndroidX.CardView.Widget;
using DorriBex.Common.Mobile.Application.UserLib.Enumerations;
using DorriBex.Mobile.Application.User.Droid.Activities.Site;
using DorriBex.Mobile.Application.User.Droid.Activities.Base;
using DorriBex.Mobile.Application.User.Common;
using DorriBex.Mobile.Application.User.Common.Enumerations;
using DorriBex.Mobile.CommonLib.Droid.Extensions;

namespace DorriBex.Mobile.Application.User.Droid.Activities.Permit
{
    public class PermitOptionsFragment : FragmentBase
    {
        public override PageEnum TabSelected => PageEnum.Permit;
        public static int LayoutResource = Resource.Layout.IA07_Permit_Options;

        #region Views

        /// <summary>
        /// The top card starts a new permit. Its icon text is the only one set in code, in
        /// OnCreateView.
        /// </summary>
        private CardView _permitNewButton;
        private TextView _permitNewIcon;
        private TextView _permitNewAccelerator;
        private TextView _permitNewText;

        /// <summary>
        /// The middle card opens the list of current permits.
        /// </summary>
        private CardView _permitCurrentButton;
        private TextView _permitCurrentIcon;
        private TextView _permitCurrentAccelerator;
        private TextView _permitCurrentText;

        /// <summary>
        /// The bottom card opens the list of historical permits.
        /// </summary>
        private CardView _permitHistoricalButton;
        private TextView _permitHistoricalIcon;
        private TextView _permitHistoricalAccelerator;
        private TextView _permitHistoricalText;

        #endregion

        public PermitOptionsFragment()
        {
        }

        public override void OnResume()
        {
            base.OnResume();
            View_InitialiseForDisplay();
        }

        public override View OnCreateView(LayoutInflater inflater, ViewGroup container, Android.OS.Bundle savedInstanceState)
        {
            var view = LoadViews(inflater, container);

            _permitNewText.Text = _localisationRepository.Permit_PermitNew_Button;
            _permitCurrentText.Text = _localisationRepository.Permit_PermitCurrent_Button;
            _permitHistoricalText.Text = _localisationRepository.Permit_PermitHistorical_Button;

            // Only the new-permit icon gets text here; the other two icons are not set in this
            // class.
            _permitNewIcon.Text = "q";

            return view;
        }

        public override void OnStart()
        {
            base.OnStart();

            // Subscribed here and removed in OnStop. Each += is matched by a -=, so a stop and
            // start cycle never leaves two handlers on one card.
            _permitNewButton.Click += _permitNewButton_Click;
            _permitCurrentButton.Click += _permitCurrentButton_Click;
            _permitHistoricalButton.Click += _permitHistoricalButton_Click;
        }

        private void _permitHistoricalButton_Click(object sender, EventArgs e)
        {
            // False selects the historical query in PermitHistoryFragment; Initialise stores the
            // flag before that fragment builds its view.
            _navigationProvider?.PushView<PermitHistoryFragment>(
                onInitialise: f => { f.Initialise(false); });
        }

        private void _permitCurrentButton_Click(object sender, EventArgs e)
        {
            // True selects the current-permit query and heading.
            _navigationProvider?.PushView<PermitHistoryFragment>(
                onInitialise: f => { f.Initialise(true); });
        }

        private void _permitNewButton_Click(object sender, EventArgs e)
        {
            // A new permit starts from the site map, opened in permit search mode.
            _navigationProvider?.PushView<SiteMapFragment>(
                onInitialise: f => { f.Initialise(SiteSearchTypeEnum.Permit); });
        }

        public override void OnStop()
        {
            base.OnStop();

            _permitNewButton.Click -= _permitNewButton_Click;
            _permitCurrentButton.Click -= _permitCurrentButton_Click;
            _permitHistoricalButton.Click -= _permitHistoricalButton_Click;
        }

        #region Load Layout

        View LoadViews(LayoutInflater inflater, ViewGroup container)
        {
            var view = inflater.Inflate(LayoutResource, container, false);

            LoadViews(view);

            return view;
        }

        private void LoadViews(View rootView)
        {
            _permitNewButton = rootView.FindViewById<CardView>(Resource.Id.IA07PermitOptions_TopCard);
            _permitNewIcon = rootView.FindViewById<TextView>(Resource.Id.IA07PermitOptions_TopCardIcon);
            _permitNewAccelerator = rootView.FindViewById<TextView>(Resource.Id.IA07PermitOptions_TopCardIconBackground);
            _permitNewText = rootView.FindViewById<TextView>(Resource.Id.IA07PermitOptions_TopCardText);

            _permitCurrentButton = rootView.FindViewById<CardView>(Resource.Id.IA07PermitOptions_MiddleCard);
            _permitCurrentIcon = rootView.FindViewById<TextView>(Resource.Id.IA07PermitOptions_MiddleCardIcon);
            _permitCurrentAccelerator = rootView.FindViewById<TextView>(Resource.Id.IA07PermitOptions_MiddleCardIconBackground);
            _permitCurrentText = rootView.FindViewById<TextView>(Resource.Id.IA07PermitOptions_MiddleCardText);

            _permitHistoricalButton = rootView.FindViewById<CardView>(Resource.Id.IA07PermitOptions_BottomCard);
            _permitHistoricalIcon = rootView.FindViewById<TextView>(Resource.Id.IA07PermitOptions_BottomCardIcon);
            _permitHistoricalAccelerator = rootView.FindViewById<TextView>(Resource.Id.IA07PermitOptions_BottomCardIconBackground);
            _permitHistoricalText = rootView.FindViewById<TextView>(Resource.Id.IA07PermitOptions_BottomCardText);
        }

        #endregion

        #region View

        private void View_InitialiseForDisplay()
        {
            _toolBarProvider?.Heading_Set(_localisationRepository.Permit_Option_Heading);
            _toolBarProvider?.HeadingSub_Set(string.Format(_localisationRepository.Main_SubHeading, _settingsRepository.User_DorriBexId_Formatted));
            // Puts Menu on the left, while the permit list page it opens puts Back there.
            _toolBarProvider?.ToolBar_LeftButton(ButtonTypeEnum.Menu);
        }

        #endregion
    }
}
