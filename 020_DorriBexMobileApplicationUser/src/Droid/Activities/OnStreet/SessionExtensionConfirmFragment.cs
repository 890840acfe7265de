/*
 * Shows a confirmation screen for extending a session: the location, the new duration, the start
 * and finish times, the alarm type, and rows for rates and panels, all taken from an injected
 * SessionExtensionModel. OnCreateView inflates the layout, binds the widgets, and fills them from
 * the model once per created view. OnStart attaches the button handler and sets the toolbar, and
 * OnStop detaches the handler. Tapping the button does one of two things. When the payment model's
 * cost is zero or less, it runs the extension on a background thread behind a progress view.
 * Otherwise it registers that payment model and pushes SessionExtensionPaymentFragment.
 */
using System;
using Android.Graphics;
using Android.OS;
using Android.Runtime;
using Android.Views;
using Android.Widget;
using Microsoft.Extensions.DependencyInjection;
using NodaTime;
using DorriBex.Mobile.Application.User.Common.Enumerations;
using DorriBex.Mobile.Application.User.Common.Interfaces;
using DorriBex.Mobile.Application.User.Common.Models.OnStreet;
using DorriBex.Mobile.Application.User.Common.Models.Payment;
using DorriBex.Mobile.Application.User.Common.Models.Session;
using DorriBex.Mobile.Application.User.Droid.Activities.Base;
using DorriBex.Mobile.Application.User.Droid.Activities.Session.Views;
using DorriBex.Mobile.CommonLib.Abstractions.Interfaces;
using DorriBex.Mobile.CommonLib.Attributes;
using DorriBex.Mobile.CommonLib.Droid.Extensions;
using DorriBex.Mobile.CommonLib.Extensions;
using DorriBex.Mobile.CommonLib.Interfaces;

namespace DorriBex.Mobile.Application.User.Droid.Activities.OnStreet
{
    /// <summary>
    /// The injected fields must be filled before OnCreateView runs, because View_Initialise reads
    /// _model, _clock and _localResourceManager with no null checks.
    /// </summary>
    public class SessionExtensionConfirmFragment : FragmentBase
    {
        /// <summary>
        /// This is the layout inflated by LoadViews. It is a public static field, not a constant,
        /// so anything that assigns it changes the layout for every later instance.
        /// </summary>
        public static int LayoutResource = Resource.Layout.onstreet_session_extension_confirm;

        /// <summary>
        /// The button's title depends on the model's cost. Its click handler is attached only
        /// between OnStart and OnStop.
        /// </summary>
        private Button _button;

        /// <summary>
        /// These are handles to the layout's cards, labels and containers, bound by
        /// LoadViews(View). _rates and _panels receive child views built at runtime by LoadPanels.
        /// </summary>
        private AndroidX.CardView.Widget.CardView             _ratesCard;
        private TextView                                      _ratesIcon;
        private TextView                                      _ratesLine;
        private Android.Widget.LinearLayout                   _rates;
        private TextView                                      _locationHeadingLabel;
        private AndroidX.CardView.Widget.CardView             _locationCard;
        private TextView                                      _locationIcon;
        private TextView                                      _locationLine;
        private TextView                                      _locationTextField;
        private TextView                                      _timeHeadingLabel;
        private AndroidX.CardView.Widget.CardView             _timeCard;
        private TextView                                      _timeIcon;
        private TextView                                      _timeLine;
        private TextView                                      _timeStartFinishText;
        private TextView                                      _timeTextField;
        private TextView                                      _timeInfoText;
        private TextView                                      _alarmHeadingLabel;
        private AndroidX.CardView.Widget.CardView             _alarmCard;
        private TextView                                      _alarmIcon;
        private TextView                                      _alarmLine;
        private TextView                                      _alarmTextField;
        private Android.Widget.LinearLayout                   _panels;
        private TextView                                      _panelPadding;

        [Inject]
        private readonly IProgressViewFactory         _progressViewFactory;

        /// <summary>
        /// This supplies every displayed value and is passed whole to SessionExtend in the
        /// zero-cost path.
        /// </summary>
        [Inject]
        private SessionExtensionModel         _model;

        [Inject]
        protected readonly ILocalResourceManager _localResourceManager;

        /// <summary>
        /// This provides today's local date, which is used to word finish dates and to initialise
        /// panel views.
        /// </summary>
        [Inject]
        protected readonly IClock _clock;

        #region IBaseFragmentMethods

        public override PageEnum TabSelected => PageEnum.Home;

        #endregion

        /// <summary>
        /// required empty constructor for Management Framework
        /// </summary>
        public SessionExtensionConfirmFragment()
        {
        }

        #region IFragmentMethods

        public override View OnCreateView(LayoutInflater inflater, ViewGroup container, Bundle savedInstanceState)
        {
            // Views must be bound before View_Initialise writes to them. The content is built
            // here, once per created view, not on each start.
            var rootView = LoadViews(inflater, container);
            View_Initialise();
            return rootView;
        }

        public override void OnStart()
        {
            base.OnStart();
            // Adding the handler in OnStart and removing it in OnStop keeps one subscription
            // across stop and start cycles. Without the removal in OnStop, each restart would add
            // another handler, and one tap would call OnNext several times.
            _button.Click += _nextButton_Click;
            // The toolbar is set on every start, not only at creation, so the heading and back
            // button are reapplied when the fragment becomes visible again.
            View_InitialiseForDisplay();
        }

        public override void OnStop()
        {
            base.OnStop();
            _button.Click -= _nextButton_Click;
        }

        #endregion

        #region LocalMethods

        private void _nextButton_Click(object sender, EventArgs e)
        {
            // The keyboard is hidden before the next step shows a progress view or pushes another
            // screen.
            HideKeyboard();
            OnNext();
        }

        private void Navigate_Payment()
        {
            // A null payment model makes this a no-op. Registering the model before the push makes
            // it available from the DI context when the payment fragment is created.
            if (_model.MakePaymentModel != null)
            {
                _diContext.RegisterContextualService(_model.MakePaymentModel);
                _navigationProvider?.PushView<SessionExtensionPaymentFragment>(true);
            }
        }

        /// <summary>
        /// New child views are appended without clearing _rates or _panels first. This is correct
        /// only because it runs once per inflated view, from View_Initialise. An empty Rates or
        /// Panels list simply adds no rows.
        /// </summary>
        private void LoadPanels()
        {
            // RATES
            for (int i = 0; i < _model.Rates.Count; i++)
            {
                var rate     = _model.Rates[i];
                var rateView = new SessionRateView(LayoutInflater);
                // Only the final rate is flagged. For example, with 3 rates only i == 2 passes
                // true.
                rateView.Initialise(rate, i == _model.Rates.Count - 1);
                _rates.AddView(rateView.View);
            }

            // Today's date is read once and shared by all panels, so they all compare against the
            // same day.
            var clock = _clock.LocalDateTime();
            var today = clock.Date;

            // PANELS
            foreach (var panel in _model.Panels)
            {
                var panelView = new SessionPanelView(LayoutInflater);
                panelView.Initialise(panel, today, _localisationRepository, _localResourceManager);
                _panels.AddView(panelView.View);
            }
        }

        private View LoadViews(LayoutInflater inflater, ViewGroup container)
        {
            // With attachToRoot false, the inflated view is returned unattached, and the container
            // supplies only layout parameters. The fragment framework adds the returned view to
            // the container itself.
            View rootView = inflater.Inflate(LayoutResource, container, false);
            LoadViews(rootView);
            return rootView;
        }

        private void LoadViews(View rootView)
        {
            // A cast of the wrong widget type throws InvalidCastException here. An id missing from
            // the layout leaves the field null, which fails later when the field is used.
            _button = (Button)rootView.FindViewById(Resource.Id.button);

            _ratesCard                 = (AndroidX.CardView.Widget.CardView)rootView.FindViewById(Resource.Id.rates_card);
            _ratesIcon                 = (TextView)rootView.FindViewById(Resource.Id.rates_icon);
            _ratesLine                 = (TextView)rootView.FindViewById(Resource.Id.rates_line);
            _rates                     = (Android.Widget.LinearLayout)rootView.FindViewById(Resource.Id.rates);
            _locationHeadingLabel      = (TextView)rootView.FindViewById(Resource.Id.location_heading_label);
            _locationCard              = (AndroidX.CardView.Widget.CardView)rootView.FindViewById(Resource.Id.location_card);
            _locationIcon              = (TextView)rootView.FindViewById(Resource.Id.location_icon);
            _locationLine              = (TextView)rootView.FindViewById(Resource.Id.location_line);
            _locationTextField         = (TextView)rootView.FindViewById(Resource.Id.location_text_field);
            _timeHeadingLabel          = (TextView)rootView.FindViewById(Resource.Id.time_Heading_label);
            _timeCard                  = (AndroidX.CardView.Widget.CardView)rootView.FindViewById(Resource.Id.time_card);
            _timeIcon                  = (TextView)rootView.FindViewById(Resource.Id.time_icon);
            _timeLine                  = (TextView)rootView.FindViewById(Resource.Id.time_line);
            _timeStartFinishText       = (TextView)rootView.FindViewById(Resource.Id.time_start_finish_text);
            _timeTextField             = (TextView)rootView.FindViewById(Resource.Id.time_text_field);
            _timeInfoText              = (TextView)rootView.FindViewById(Resource.Id.time_info_text);
            _alarmHeadingLabel         = (TextView)rootView.FindViewById(Resource.Id.alarm_heading_label);
            _alarmCard                 = (AndroidX.CardView.Widget.CardView)rootView.FindViewById(Resource.Id.alarm_card);
            _alarmIcon                 = (TextView)rootView.FindViewById(Resource.Id.alarm_icon);
            _alarmLine                 = (TextView)rootView.FindViewById(Resource.Id.alarm_line);
            _alarmTextField            = (TextView)rootView.FindViewById(Resource.Id.alarm_text_field);
            _panels                    = (Android.Widget.LinearLayout)rootView.FindViewById(Resource.Id.panels);
            _panelPadding              = (TextView)rootView.FindViewById(Resource.Id.panel_padding);
        }

        /// <summary>
        /// The button title uses the no-payment text when _model.TotalCost is zero or negative, and
        /// the paid text otherwise. Both texts get TotalCost as argument {0}. Note that OnNext
        /// chooses its path from MakePaymentModel.TotalCost, not from this value.
        /// </summary>
        private void View_Initialise()
        {
            // BUTTONS
            if (_model.TotalCost <= 0) _button.SetTitle(string.Format(_localisationRepository.Session_Extension_ConfirmV2_NoPayment_Next_Button, _model.TotalCost));
            else _button.SetTitle(string.Format(_localisationRepository.Session_Extension_ConfirmV2_Next_Button, _model.TotalCost));

            // LABELS
            _locationHeadingLabel.Text                      = _localisationRepository.Session_Extension_Confirm_LocationHeading;
            // The location is shown exactly as the model holds it.
            _locationTextField.Text                         = _model.Location;

            _timeHeadingLabel.Text                          = _localisationRepository.Session_Extension_Confirm_TimeHeading;

            // The duration is worded from its day, hour and minute components, and seconds are
            // never shown. For example, 2 days 3 hours 15 minutes gives "2 days, 3 hours and 15
            // minutes". 2 days 3 hours gives "2 days and 3 hours". 5 hours gives "5 hours". 45
            // minutes falls through both checks and gives "45 minutes".
            if (_model.NewDuration.TotalDays >= 1)
            {
                if (_model.NewDuration.TotalHours >= 1)
                {
                    if (_model.NewDuration.Minutes == 0) _timeTextField.Text = $"{_model.NewDuration.Days} days and {_model.NewDuration.Hours} hours";
                    else _timeTextField.Text = $"{_model.NewDuration.Days} days, {_model.NewDuration.Hours} hours and {_model.NewDuration.Minutes} minutes";
                }
                else _timeTextField.Text = $"{_model.NewDuration.Days} days and {_model.NewDuration.Minutes} minutes";
            }
            else
            {
                if (_model.NewDuration.TotalHours >= 1)
                {
                    if (_model.NewDuration.Minutes == 0) _timeTextField.Text = $"{_model.NewDuration.Hours} hours";
                    else _timeTextField.Text = $"{_model.NewDuration.Hours} hours and {_model.NewDuration.Minutes} minutes";
                }
                else _timeTextField.Text = $"{_model.NewDuration.Minutes} minutes";
            }

            // When start and finish fall on the same date, only the two times are shown, joined by
            // " - ". Otherwise each time is followed by its date worded by NiceDate relative to
            // today. Passing a null format provider to ToString uses the current culture with the
            // localised time pattern.
            if (_model.StartDateTime.Date == _model.FinishDateTime.Date)
            {
                _timeStartFinishText.Text = _model.StartDateTime.TimeOfDay.ToString(_localisationRepository.Time_Format, null) + " - " +
                                            _model.FinishDateTime.TimeOfDay.ToString(_localisationRepository.Time_Format, null);
            }
            else
            {
                var today = _clock.LocalDateTime().Date;
                var startDate = _model.StartDateTime.TimeOfDay.ToString(_localisationRepository.Time_Format, null) + " " +
                                _model.StartDateTime.Date.NiceDate(today, _localisationRepository.Session_Date_Format, _localisationRepository);
                var finishDate = _model.FinishDateTime.TimeOfDay.ToString(_localisationRepository.Time_Format, null) + " " +
                                 _model.FinishDateTime.Date.NiceDate(today, _localisationRepository.Session_Date_Format, _localisationRepository);
                _timeStartFinishText.Text = $"{startDate} - {finishDate}";
            }

            // There are three cases. With no special-event info, only DurationInformation is
            // shown. With only event info, that info is shown after a leading newline, so it still
            // appears on the second line. With both, they are joined by a newline.
            if (string.IsNullOrEmpty(_model.SpecialEventInfo)) _timeInfoText.Text = _model.DurationInformation;
            else if (string.IsNullOrEmpty(_model.DurationInformation)) _timeInfoText.Text = Environment.NewLine + _model.SpecialEventInfo;
            else _timeInfoText.Text = _model.DurationInformation + Environment.NewLine + _model.SpecialEventInfo;

            _alarmHeadingLabel.Text                         = _localisationRepository.Session_Extension_Confirm_AlarmHeading;
            // The alarm's text comes from AlarmTypeGuid.GetDescription, with the localisation
            // repository passed in.
            _alarmTextField.Text                            =AlarmTypeGuid.GetDescription(_model.AlarmType, _localisationRepository);

            // Rates and panels are built last, after the fixed labels are set.
            LoadPanels();
        }

        private void View_InitialiseForDisplay()
        {
            // TOOLBAR
            _toolBarProvider?.Heading_Set(_localisationRepository.Session_Extension_Confirm_Heading);
            // The left toolbar button is set to Back on each start, together with the heading.
            _toolBarProvider?.ToolBar_LeftButton(ButtonTypeEnum.Back);
        }

        private void OnNext()
        {
            // Without a payment model, a tap does nothing. Neither the direct extension nor the
            // payment screen can run.
            if (_model.MakePaymentModel == null) return;

            // A cost of zero or less skips the payment screen and extends the session directly.
            // The progress view is shown before the background work starts, so it covers the whole
            // request.
            if (_model.MakePaymentModel.TotalCost <= 0)
            {
                // SESSION EXTEND
                var progress = _progressViewFactory.Create(_localisationRepository.Session_Confirm_PleaseWait);
                progress.Show();
                _threadManager.RunOnBackgroundThread(async () =>
                {
                    try
                    {
                        // The helper is resolved inside the background delegate, at the moment the
                        // work runs. SessionExtend receives the whole model.
                        var sessionPaymentHelper = _serviceProvider.GetRequiredService<ISessionPaymentHelper>();
                        await sessionPaymentHelper.SessionExtend(_model, null);
                    }
                    finally
                    {
                        // Dismissing in finally removes the progress view whether SessionExtend
                        // completes or throws. Without it, a failed extension would leave the view
                        // shown indefinitely.
                        progress.Dismiss();
                    }
                });
            }
            else Navigate_Payment();
        }

        #endregion
    }
}
