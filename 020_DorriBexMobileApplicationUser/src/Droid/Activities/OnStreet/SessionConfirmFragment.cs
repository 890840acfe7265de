/*
 * Shows a read-only summary of a pending on-street parking session held in an injected
 * SessionCreateModel, then either creates that session directly or moves on to a payment screen.
 * OnCreateView inflates the layout, binds the widgets to fields, and fills them from the model
 * once. OnStart attaches the confirm button handler and sets the toolbar, and OnStop detaches the
 * handler, so it is attached only while the fragment is started. A tap runs OnNext, which does
 * nothing without a payment model, creates the session in the background when the payment total is
 * zero or less, and otherwise registers the payment model and pushes SessionPaymentFragment.
 */
namespace DorriBex.Mobile.Application.User.Droid.Activities.OnStreet {
  using System;
  using Android.OS;
  using Android.Runtime;
  using Android.Views;
  using Android.Widget;
  using Base;
  using DorriBex.Mobile.Application.User.Common.Models.OnStreet;
  using DorriBex.Mobile.Application.User.Common.Models.Payment;
  using DorriBex.Mobile.Application.User.Common.Models.Session;
  using DorriBex.Mobile.Application.User.Droid.Activities.Session.Views;
  using DorriBex.Mobile.CommonLib.Abstractions.Interfaces;
  using DorriBex.Mobile.CommonLib.Attributes;
  using DorriBex.Mobile.CommonLib.Contexts;
  using DorriBex.Mobile.CommonLib.Droid.Extensions;
  using DorriBex.Mobile.CommonLib.Extensions;
  using DorriBex.Mobile.CommonLib.Interfaces;
  using DorriBex.Mobile.Application.User.Common.Enumerations;
  using DorriBex.Mobile.Application.User.Common.Interfaces;
  using DorriBex.Mobile.Application.User.Droid.Activities.Session;
  using Microsoft.Extensions.DependencyInjection;

  public class SessionConfirmFragment : FragmentBase {
    #region Properties

    public override PageEnum TabSelected => PageEnum.Home;

    #endregion

    #region Fields

    /// <summary>
    /// Layout inflated by OnCreateView; being public, static and writable, any assignment to it
    /// changes the layout that every later instance inflates.
    /// </summary>
    public static int LayoutResource = 2131493059;

    private Button _button;

    private AndroidX.CardView.Widget.CardView _ratesCard;
    private TextView _ratesIcon;
    private TextView _ratesLine;
    private LinearLayout _rates;

    private TextView _bayHeadingLabel;
    private AndroidX.CardView.Widget.CardView _bayCard;
    private TextView _bayIcon;
    private TextView _bayLine;
    private TextView _bayTextField;
    private TextView _bayInfoTextField;

    private TextView _vehicleHeadingLabel;
    private AndroidX.CardView.Widget.CardView _vehicleCard;
    private TextView _vehicleIcon;
    private TextView _vehicleLine;
    private TextView _vehicleTextField;
    private TextView _vehicleStateTextField;

    private TextView _timeHeadingLabel;
    private AndroidX.CardView.Widget.CardView _timeCard;
    private TextView _timeIcon;
    private TextView _timeLine;
    private TextView _timeTextField;
    private TextView _timeInfoText;

    private TextView _alarmHeadingLabel;
    private AndroidX.CardView.Widget.CardView _alarmCard;
    private TextView _alarmIcon;
    private TextView _alarmLine;
    private TextView _alarmTextField;

    private LinearLayout _panels;

    [Inject]
    private readonly IProgressViewFactory _progressViewFactory;
    /// <summary>
    /// Source of every displayed value and of the payment model used by OnNext, so it must be
    /// filled in before the view is created.
    /// </summary>
    [Inject]
    private SessionCreateModel _model;
    [Inject]
    protected readonly ILocalResourceManager _localResourceManager;
    [Inject]
    protected readonly NodaTime.IClock _clock;
    private TextView _panelPadding;
    #endregion

    #region Constructors

    public SessionConfirmFragment() : base() {
    }

    #endregion

    #region Methods

    /// <summary>
    /// Widgets must be bound before View_Initialise runs, because it writes straight into those
    /// fields.
    /// </summary>
    public override View OnCreateView(LayoutInflater inflater, ViewGroup container, Bundle savedInstanceState) {
      View view = LoadViews(inflater, container);
      View_Initialise();
      return view;
    }

    public override void OnStart() {
      base.OnStart();
      // Paired with the removal in OnStop; without it, each restart would add another handler and
      // one tap would run OnNext several times.
      _button.Click += _nextButton_Click;
      // Runs on every start rather than once, so the heading and back button are set again
      // whenever the fragment starts.
      View_InitialiseForDisplay();
    }

    public override void OnStop() {
      base.OnStop();
      _button.Click -= _nextButton_Click;
    }

    private void _nextButton_Click(object sender, EventArgs e) {
      HideKeyboard();
      OnNext();
    }

    /// <summary>
    /// Appends views to the rate and panel containers without clearing them first; it is reached
    /// once per OnCreateView, on a freshly inflated layout, so rows are not duplicated.
    /// </summary>
    private void LoadPanels() {
      for (var i = 0; i < _model.Rates.Count; i++) {
        var model = _model.Rates[i];
        var view = new SessionRateView(LayoutInflater);
        // The flag is true only for the final rate: with three rates, i runs 0, 1, 2 and only i ==
        // 2 passes true. An empty Rates list adds no rows.
        view.Initialise(model, i == _model.Rates.Count - 1);
        _rates.AddView(view.View);
      }

      // Today's date is read once from the injected clock and handed to every panel, so all panels
      // are built against the same day.
      var dateTime = _clock.LocalDateTime();
      var date = dateTime.Date;

      foreach (var model in _model.Panels) {
        var view = new SessionPanelView(LayoutInflater);
        view.Initialise(model, date, _localisationRepository, _localResourceManager);
        _panels.AddView(view.View);
      }
    }

    /// <summary>
    /// Registration comes before the push. If there is no navigation provider, the model is still
    /// registered but nothing is pushed.
    /// </summary>
    private void Navigate_Payment() {
      if (_model.MakePaymentModel != null) {
        _diContext.RegisterContextualService(_model.MakePaymentModel);
        _navigationProvider?.PushView<SessionPaymentFragment>(true);
      }
    }

    #endregion

    #region Initialising Methods

    private View LoadViews(LayoutInflater inflater, ViewGroup container) {
      // attachToRoot is false because the fragment manager attaches the returned view itself; the
      // container only supplies layout parameters.
      View rootView = inflater.Inflate(LayoutResource, container, false);
      LoadViews(rootView);
      return rootView;
    }

    /// <summary>
    /// FindViewById returns null for an id that is absent from the layout, and View_Initialise
    /// would then fail when it writes to that field.
    /// </summary>
    private void LoadViews(View rootView) {
      this._button = rootView.FindViewById<Button>(Resource.Id.OnStreetView_Confirm_Button);
      this._ratesCard = rootView.FindViewById<AndroidX.CardView.Widget.CardView>(Resource.Id.OnStreetView_Confirm_Rates_CardView);
      this._ratesIcon = rootView.FindViewById<TextView>(Resource.Id.OnStreetView_Confirm_Rates_Icon_TextField);
      this._ratesLine = rootView.FindViewById<TextView>(Resource.Id.OnStreetView_Confirm_Rates_Line_TextField);
      this._rates = rootView.FindViewById<LinearLayout>(Resource.Id.OnStreetView_Confirm_Rate_LinearLayout);

      this._bayHeadingLabel = rootView.FindViewById<TextView>(Resource.Id.OnStreetView_Confirm_Bay_HeadingLabel);
      this._bayCard = rootView.FindViewById<AndroidX.CardView.Widget.CardView>(Resource.Id.OnStreetView_Confirm_Bay_CardView);
      this._bayIcon = rootView.FindViewById<TextView>(Resource.Id.OnStreetView_Confirm_Bay_Icon_TextField);
      this._bayLine = rootView.FindViewById<TextView>(Resource.Id.OnStreetView_Confirm_Bay_Line_TextField);
      this._bayTextField = rootView.FindViewById<TextView>(Resource.Id.OnStreetView_Confirm_Bay_TextField);
      this._bayInfoTextField = rootView.FindViewById<TextView>(Resource.Id.OnStreetView_Confirm_Bay_Info_TextField);

      this._vehicleHeadingLabel = rootView.FindViewById<TextView>(Resource.Id.OnStreetView_Confirm_Vehicle_HeadingLabel);
      this._vehicleCard = rootView.FindViewById<AndroidX.CardView.Widget.CardView>(Resource.Id.OnStreetView_Confirm_Vehicle_CardView);
      this._vehicleIcon = rootView.FindViewById<TextView>(Resource.Id.OnStreetView_Confirm_Vehicle_Icon_TextField);
      this._vehicleLine = rootView.FindViewById<TextView>(Resource.Id.OnStreetView_Confirm_Vehicle_Line_TextField);
      this._vehicleTextField = rootView.FindViewById<TextView>(Resource.Id.OnStreetView_Confirm_Vehicle_Text_TextField);
      this._vehicleStateTextField = rootView.FindViewById<TextView>(Resource.Id.OnStreetView_Confirm_Vehicle_State_TextField);

      this._timeHeadingLabel = rootView.FindViewById<TextView>(Resource.Id.OnStreetView_Confirm_Time_HeadingLabel);
      this._timeCard = rootView.FindViewById<AndroidX.CardView.Widget.CardView>(Resource.Id.OnStreetView_Confirm_Time_CardView);
      this._timeIcon = rootView.FindViewById<TextView>(Resource.Id.OnStreetView_Confirm_Time_Icon_TextField);
      this._timeLine = rootView.FindViewById<TextView>(Resource.Id.OnStreetView_Confirm_Time_Line_TextField);
      this._timeTextField = rootView.FindViewById<TextView>(Resource.Id.OnStreetView_Confirm_Time_TextField);
      this._timeInfoText = rootView.FindViewById<TextView>(Resource.Id.OnStreetView_Confirm_Time_Info_TextField);

      this._alarmHeadingLabel = rootView.FindViewById<TextView>(Resource.Id.OnStreetView_Confirm_Alarm_HeadingLabel);
      this._alarmCard = rootView.FindViewById<AndroidX.CardView.Widget.CardView>(Resource.Id.OnStreetView_Confirm_Alarm_CardView);
      this._alarmIcon = rootView.FindViewById<TextView>(Resource.Id.OnStreetView_Confirm_Alarm_Icon_TextField);
      this._alarmLine = rootView.FindViewById<TextView>(Resource.Id.OnStreetView_Confirm_Alarm_Line_TextField);
      this._alarmTextField = rootView.FindViewById<TextView>(Resource.Id.OnStreetView_Confirm_Alarm_TextField);

      this._panels = rootView.FindViewById<LinearLayout>(Resource.Id.OnStreetView_Confirm_Panel_LinearLayout);

      // Looked up by a numeric literal rather than a Resource.Id name.
      this._panelPadding = rootView.FindViewById<TextView>(2131296430);



    }

    private void View_Initialise() {
      // A total of zero or less picks the no-payment label. Otherwise the total is formatted into
      // the localised button string.
      if (_model.TotalCost <= 0) {
        _button.SetTitle(_localisationRepository.Session_Confirm_NoPayment_Next_Button);
      }
      else {
        _button.SetTitle(string.Format(_localisationRepository.Session_Confirm_Next_Button, _model.TotalCost));
      }

      // Label
      if (_model.HasBays) {
        // Models with bays get the bay heading; all others get the zone heading.
        _bayHeadingLabel.Text = _localisationRepository.Session_Confirm_BayHeading;
      }
      else {
        _bayHeadingLabel.Text = _localisationRepository.Session_Confirm_ZoneHeading;
      }

      // Bay
      _bayTextField.Text = _model.ZoneBay;
      _bayInfoTextField.Text = _model.BayInformation;

      // Vehicle
      _vehicleHeadingLabel.Text = _localisationRepository.Session_Confirm_VehicleHeading;
      _vehicleTextField.Text = _model.Vehicle?.DisplayName;
      // String concatenation treats null as empty, so a null Vehicle shows " ()" here and leaves
      // the name field empty.
      _vehicleStateTextField.Text = _model.Vehicle?.Plate + " (" + _model.Vehicle?.State + ")"; ;

      // Time
      _timeHeadingLabel.Text = _localisationRepository.Session_Confirm_TimeHeading;

      // ParkFor shows the duration followed by its unit's localised description. ParkUntil shows a
      // weekday and time, and any other park type falls to the specific date-time branch.
      if (_model.ParkType == SessionCreateModel.ParkTypeEnum.ParkFor) {
        _timeTextField.Text = $"{_model.ParkFor_Duration} {_model.ParkFor_DurationType.GetDescription(_localisationRepository)}";
      }
      else if (_model.ParkType == SessionCreateModel.ParkTypeEnum.ParkUntil) {
        NodaTime.LocalDateTime dateTime = _clock.LocalDateTime();
        // Moves forward to the next matching weekday. If today is Monday and the day is Wednesday,
        // the date moves two days ahead. When the weekdays match, today is kept whatever the time.
        if (dateTime.DayOfWeek != _model.ParkUntil_Day) {
          dateTime = dateTime.Next(_model.ParkUntil_Day);
        }
        // Only the date part of dateTime is used; the time of day comes from ParkUntil_Time, and
        // NiceDate is given today's date for comparison.
        _timeTextField.Text = _model.ParkUntil_Time.ToString(_localisationRepository.Time_Format, null) +
          " " + dateTime.Date.NiceDate(_clock.LocalDateTime().Date, _localisationRepository.Session_Date_Format, _localisationRepository);
      }
      else {
        // Here both the time and the date come from the stored specific value.
        _timeTextField.Text = "Park Until " + _model.ParkUntilSpecific_Time.ToString(_localisationRepository.Time_Format, null) +
          " " + _model.ParkUntilSpecific_Time.Date.NiceDate(_clock.LocalDateTime().Date, _localisationRepository.Session_Date_Format, _localisationRepository);
      }

      // Joins the two notes with a newline only when both exist: "Max 2h" and "Event" become "Max
      // 2h", a newline, then "Event". With no event note, DurationInformation is shown as is, even
      // if empty. With an event note alone, a newline comes before it.
      if (string.IsNullOrEmpty(_model.SpecialEventInfo)) {
        _timeInfoText.Text = _model.DurationInformation;
      }
      else if (string.IsNullOrEmpty(_model.DurationInformation)) {
        _timeInfoText.Text = Environment.NewLine + _model.SpecialEventInfo;
      }
      else {
        _timeInfoText.Text = _model.DurationInformation + Environment.NewLine + _model.SpecialEventInfo;
      }

      // Alarm
      _alarmHeadingLabel.Text = _localisationRepository.Session_Confirm_AlarmHeading;
      // Shows the localised description of the chosen alarm type.
      _alarmTextField.Text = _model.AlarmType.GetDescription(_localisationRepository);

      // Runs last, after every fixed field has been filled.
      LoadPanels();
    }

    private void View_InitialiseForDisplay() {
      // Null-conditional calls: without a toolbar provider, heading and back button are simply not
      // set.
      _toolBarProvider?.Heading_Set(_localisationRepository.Session_Confirm_Heading);
      _toolBarProvider?.ToolBar_LeftButton(ButtonTypeEnum.Back);
    }

    #endregion

    #region Methods

    /// <summary>
    /// Reached only through the confirm button, after the keyboard has been hidden.
    /// </summary>
    private void OnNext() {
      if (_model.MakePaymentModel == null) {
        return;
      }

      // The choice rests on the payment model's own total, while the button label was chosen from
      // _model.TotalCost.
      if (_model.MakePaymentModel.TotalCost <= 0) {
        IProgressView progress = _progressViewFactory.Create(_localisationRepository.Session_Confirm_PleaseWait);
        progress.Show();
        // Session creation runs off the UI thread. The finally block dismisses the progress view
        // even when SessionCreate throws, and the exception still leaves the lambda afterwards.
        _threadManager.RunOnBackgroundThread(async () => {
          try {
            await _serviceProvider.GetRequiredService<ISessionPaymentHelper>().SessionCreate(_model, null);
          }
          finally { progress.Dismiss(); }
        });
        // Returning here means a zero-cost session never reaches the payment screen.
        return;
      }

      // Only a positive payment total gets this far, and it is handed to the payment screen.
      Navigate_Payment();
    }

    #endregion
  }
}
