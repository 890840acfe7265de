/*
 * Runs the screen where a user sets up an on-street parking session for one zone. It binds the
 * layout's views, fills a SessionCreateModel from the injected zone data, the stored vehicles and
 * a server zone-info call, and keeps that model in step with the user's edits. OnCreateView loads
 * the views and runs View_Initialise. OnStart attaches the event handlers and OnStop detaches the
 * same ones. Each edit handler writes into _model and then calls ErrorsUpdate, which recomputes
 * validity and enables or disables the next button. Changing the park mode runs ParkType_Set and
 * then ParkButtons_Update. The next button posts the model to the API, copies the provisional
 * response back into the model and pushes SessionConfirmFragment.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;

using Android.App;
using Android.OS;
using Android.Text;
using Android.Views;
using Android.Widget;
using AndroidX.CardView.Widget;
using Microsoft.Extensions.DependencyInjection;
using NodaTime;
using DorriBex.Common.Mobile.Application.UserLib.Messages.Zone;
using DorriBex.Mobile.Application.User.Common;
using DorriBex.Mobile.Application.User.Common.DAL.DO;
using DorriBex.Mobile.Application.User.Common.Enumerations;
using DorriBex.Mobile.Application.User.Common.Interfaces;
using DorriBex.Mobile.Application.User.Common.Models.OnStreet;
using DorriBex.Mobile.Application.User.Common.Utilities;
using DorriBex.Mobile.Application.User.Droid.Activities.Base;
using DorriBex.Mobile.Application.User.Droid.Extensions;
using DorriBex.Mobile.Application.User.Droid.Interfaces;
using DorriBex.Mobile.CommonLib.Abstractions.Interfaces;
using DorriBex.Mobile.CommonLib.Abstractions.Results;
using DorriBex.Mobile.CommonLib.Attributes;
using DorriBex.Mobile.CommonLib.Contexts;
using DorriBex.Mobile.CommonLib.Droid.Extensions;
using DorriBex.Mobile.CommonLib.Extensions;
using DorriBex.Mobile.CommonLib.Interfaces;
using View = Android.Views.View;

namespace DorriBex.Mobile.Application.User.Droid.Activities.OnStreet
{
    /// <summary>
    /// Implementing TimePickerDialog.IOnTimeSetListener lets the fragment pass itself to the picker
    /// opened in _timeParkUntilButton_Click. The time the user chooses then arrives in OnTimeSet.
    /// </summary>
    public class SessionCreateFragment : FragmentBase, TimePickerDialog.IOnTimeSetListener
    {
        //---------------------------------------------------------------------

        public static int LayoutResource = Resource.Layout.Session_Create_Fragment;

        //---------------------------------------------------------------------

        private static Guid _addRentalVehicleGuid = new Guid("BAA10030-8A8E-457F-A81E-A87A654CFBAB");
        /// <summary>
        /// These two fixed GUIDs, together with _addRentalVehicleGuid above, are the keys of the
        /// two extra "Add New" entries in the vehicle chooser. Vehicle_Selected compares the chosen
        /// key against them to tell an add request from a stored vehicle, so no stored vehicle may
        /// share either value.
        /// </summary>
        private static Guid _addVehicleGuid = new Guid("FD3E1AD8-946A-4C1E-A62D-AB6ED6630256");

        //---------------------------------------------------------------------

        [Inject] private readonly IServiceScopeFactory _factory;
        [Inject] private readonly IProgressViewFactory _progressViewFactory;
        [Inject] private readonly IApiService _apiService;
        [Inject] private readonly IClock _clock;
        [Inject] private readonly IResultProcessorProvider _resultProcessorProvider;
        [Inject] private readonly IUserNotificationService _userNotificationService;
        /// <summary>
        /// When a model is already supplied it is reused as is: View_Initialise skips the defaults
        /// and _modelCanBeInitialised stays false, so LoadData leaves its park settings alone. When
        /// it is null, View_Initialise creates it and registers it with _diContext.
        /// </summary>
        [InjectNotRequired] private SessionCreateModel _model = null;
        /// <summary>
        /// Supplies the zone's guid, name, id, bay flag, zone-info flag and discount heading.
        /// View_Initialise copies these into the model on every call, including when the model is
        /// reused.
        /// </summary>
        [Inject] private readonly ZoneInfoModel _zoneInfo;

        //---------------------------------------------------------------------

        private TextView _zoneHeadingLabel;
        private CardView _zoneCard;
        private TextView _zoneIcon;
        private TextView _zoneLine;
        private TextView _zoneIdTextField;
        private TextView _zoneNameTextField;
        private TextView _zoneErrorLabel;

        private TextView _bayHeadingLabel;
        private CardView _bayCard;
        private TextView _bayIcon;
        private TextView _bayLine;
        private EditText _bayTextField;
        private TextView _bayErrorLabel;

        private TextView _vehicleHeadingLabel;
        private CardView _vehicleCard;
        private TextView _vehicleIcon;
        private TextView _vehicleLine;
        private TextView _vehicleTextField;
        private TextView _vehicleStateTextField;
        private TextView _vehicleButtonIcon;
        private TextView _vehicleErrorLabel;

        private ToggleButton _zoneButton1;
        private ToggleButton _zoneButton2;
        private ToggleButton _zoneButton3;
        private ToggleButton _zoneButton4;
        private ToggleButton _parkForButton;
        private ToggleButton _parkUntilButton;

        private TextView _timeHeadingLabel;
        private CardView _timeCard;
        private TextView _timeIcon;
        private TextView _timeLine;
        private EditText _timeParkForTextField;
        private TextView _timeParkUntilButton;
        private TextView _timeParkUntilButtonIcon;
        private TextView _timeLine2;
        private TextView _timeDurationButton;
        private TextView _timeDurationLabel;
        private TextView _timeButtonIcon;
        private TextView _timeErrorLabel;

        private TextView _discountHeadingLabel;
        private CardView _discountCard;
        private TextView _discountIcon;
        private TextView _discountLine;
        private EditText _discountTextField;
        private TextView _discountErrorLabel;

        private TextView _alarmHeadingLabel;
        private CardView _alarmCard;
        private TextView _alarmIcon;
        private TextView _alarmLine;
        private TextView _alarmButton;
        private TextView _alarmButtonIcon;
        private TextView _alarmErrorLabel;

        private Button _button;

        private TextView _panelPadding;

        /// <summary>
        /// The value starts as null so that the first ErrorsUpdate always differs from it and sets
        /// the button state. After that, UpdateButton runs only when validity actually flips.
        /// </summary>
        private bool? _isValid;
        /// <summary>
        /// The bay, discount, vehicle and time flags below record whether the user has touched each
        /// field. ErrorsUpdate still treats a missing value as invalid, but it shows the message
        /// for bay, vehicle and typed duration only once the matching flag is set, so an untouched
        /// form shows no red text.
        /// </summary>
        private bool _bayHasEdited;
        private bool _discountHasEdited;
        private bool _vehicleHasEdited;
        private bool _timeHasEdited;

        //---------------------------------------------------------------------

        public override PageEnum TabSelected => PageEnum.Home;

        //---------------------------------------------------------------------

        private Dictionary<ToggleButton, ZoneButtonDetail> _zoneButtonMaps = new Dictionary<ToggleButton, ZoneButtonDetail>();
        /// <summary>
        /// The four zone toggles are kept here in layout order so OnLoadData can hide or show them
        /// in one loop. _zoneButtonMaps above links each toggle to the server button it currently
        /// shows; a toggle without an entry is hidden, and ParkType_Set returns early for it.
        /// </summary>
        private List<ToggleButton> _zoneButtons = new List<ToggleButton>();

        //---------------------------------------------------------------------

        private bool _modelCanBeInitialised = false;

        //---------------------------------------------------------------------

        public SessionCreateFragment()
        {
        }

        //---------------------------------------------------------------------

        public override View OnCreateView(LayoutInflater inflater, ViewGroup container, Bundle savedInstanceState)
        {
            // The views must be bound before anything else runs, because View_Initialise and
            // everything it calls write straight into these fields.
            View rootView = LoadViews(inflater, container);

            // This list has to be filled before View_Initialise, because View_Initialise calls
            // OnLoadData(null), and that method loops over _zoneButtons to hide them.
            _zoneButtons.Add(_zoneButton1);
            _zoneButtons.Add(_zoneButton2);
            _zoneButtons.Add(_zoneButton3);
            _zoneButtons.Add(_zoneButton4);

            View_Initialise();

            // Number-with-decimal input lets the user type values such as 1.5. The text handler
            // accepts either the invariant or the current culture's decimal separator.
            _timeParkForTextField.InputType = InputTypes.ClassNumber | InputTypes.NumberFlagDecimal;

            // The bay heading, card and error label are hidden or shown together from
            // _model.HasBays. ErrorsUpdate checks the bay number only when HasBays is true, so a
            // hidden bay field never blocks the next button.
            if (_model.HasBays == false)
            {
                _bayHeadingLabel.Visibility = ViewStates.Gone;
                _bayCard.Visibility         = ViewStates.Gone;
                _bayErrorLabel.Visibility   = ViewStates.Gone;
            }
            else
            {
                _bayHeadingLabel.Visibility = ViewStates.Visible;
                _bayCard.Visibility         = ViewStates.Visible;
                _bayErrorLabel.Visibility   = ViewStates.Visible;
            }

            // The discount section appears only when the zone supplied a non-empty discount
            // heading. ErrorsUpdate clears the discount error in every case, so the discount text
            // never affects validity.
            if (string.IsNullOrEmpty(_model.DiscountHeading))
            {
                _discountHeadingLabel.Visibility = ViewStates.Gone;
                _discountCard.Visibility         = ViewStates.Gone;
                _discountErrorLabel.Visibility   = ViewStates.Gone;
            }
            else
            {
                _discountHeadingLabel.Visibility = ViewStates.Visible;
                _discountCard.Visibility         = ViewStates.Visible;
                _discountErrorLabel.Visibility   = ViewStates.Visible;
            }

            return rootView;
        }

        //---------------------------------------------------------------------

        public override void OnStart()
        {
            base.OnStart();

            // Every handler attached here is detached in OnStop. The two lists must stay paired,
            // otherwise a stop and restart would attach a handler twice and each event would run
            // its work twice.
            _button.Click += _nextButton_Click;

            _bayTextField.FocusChange     += _bayTextField_FocusChange;
            _bayTextField.TextChanged     += _bayTextField_TextChanged;

            _discountTextField.FocusChange += _discountTextField_FocusChange;
            _discountTextField.TextChanged += _discountTextField_TextChanged;

            _vehicleCard.Click       += _vehicle_Click;
            _vehicleTextField.Click  += _vehicle_Click;

            _timeParkForTextField.FocusChange += _timeParkForTextField_FocusChange;
            _timeParkForTextField.TextChanged += _timeParkForTextField_TextChanged;
            _timeDurationButton.Click += _timeDurationButton_Click;

            _alarmButton.Click += _alarmButton_Click;

            _timeParkUntilButton.Click += _timeParkUntilButton_Click;

            _parkForButton.Click       += _parkForButton_Click;
            _parkUntilButton.Click     += _parkUntilButton_Click;

            _zoneButton1.Click += _zoneButton1_Click;
            _zoneButton2.Click += _zoneButton2_Click;
            _zoneButton3.Click += _zoneButton3_Click;
            _zoneButton4.Click += _zoneButton4_Click;

            View_InitialiseForDisplay();

            // The handlers are already attached at this point, so setting the text fires
            // _timeParkForTextField_TextChanged. In ParkFor mode that parses the text back into
            // ParkFor_Duration. A duration of 0 shows an empty field rather than "0".
            if (_model.ParkFor_Duration == 0)
            {
                _timeParkForTextField.Text = "";
            }
            else
            {
                _timeParkForTextField.Text = _model.ParkFor_Duration.ToString(CultureInfo.InvariantCulture);
            }
            // The toggles, time row and heading are refreshed from the model after the text is
            // restored, so they match whatever mode the model held before the fragment stopped.
            ParkButtons_Update();
        }

        //---------------------------------------------------------------------

        private void _zoneButton1_Click(object sender, EventArgs e)
        {
            // All six park-mode click handlers follow the same pattern: record which button was
            // pressed, derive ParkType from it in ParkType_Set, then redraw the toggles and time
            // row in ParkButtons_Update, which also revalidates.
            _model.ParkButtonType = SessionCreateModel.ParkButtonTypeEnum.ZoneButton1;
            ParkType_Set();
            ParkButtons_Update();
        }

        //---------------------------------------------------------------------

        private void _zoneButton2_Click(object sender, EventArgs e)
        {
            _model.ParkButtonType = SessionCreateModel.ParkButtonTypeEnum.ZoneButton2;
            ParkType_Set();
            ParkButtons_Update();
        }

        //---------------------------------------------------------------------

        private void _zoneButton3_Click(object sender, EventArgs e)
        {
            _model.ParkButtonType = SessionCreateModel.ParkButtonTypeEnum.ZoneButton3;
            ParkType_Set();
            ParkButtons_Update();
        }

        //---------------------------------------------------------------------

        private void _zoneButton4_Click(object sender, EventArgs e)
        {
            _model.ParkButtonType = SessionCreateModel.ParkButtonTypeEnum.ZoneButton4;
            ParkType_Set();
            ParkButtons_Update();
        }

        //---------------------------------------------------------------------

        private void _parkUntilButton_Click(object sender, EventArgs e)
        {
            _model.ParkButtonType = SessionCreateModel.ParkButtonTypeEnum.ParkUntil;
            ParkType_Set();
            ParkButtons_Update();
        }

        //---------------------------------------------------------------------

        private void _parkForButton_Click(object sender, EventArgs e)
        {
            _model.ParkButtonType = SessionCreateModel.ParkButtonTypeEnum.ParkFor;
            ParkType_Set();
            ParkButtons_Update();
        }

        //---------------------------------------------------------------------

        private void ParkType_Set()
        {
            // Converts the pressed button into the model's ParkType. The ParkFor and ParkUntil
            // buttons map straight across. A zone button copies its server detail into the model:
            // a detail with a Duration becomes ParkFor in minutes, and one without becomes
            // ParkUntilSpecific at its FinishDateTime.
            if (_model.ParkButtonType == SessionCreateModel.ParkButtonTypeEnum.ParkFor)
            {
                _model.ParkType = SessionCreateModel.ParkTypeEnum.ParkFor;
            }
            else if (_model.ParkButtonType == SessionCreateModel.ParkButtonTypeEnum.ParkUntil)
            {
                _model.ParkType = SessionCreateModel.ParkTypeEnum.ParkUntil;
            }
            else
            {
                // Any button type other than the first three zone buttons falls through to
                // _zoneButton4, so the last branch covers ZoneButton4.
                ToggleButton toggleButton = null;
                if(_model.ParkButtonType == SessionCreateModel.ParkButtonTypeEnum.ZoneButton1)
                {
                    toggleButton = _zoneButton1;
                }
                else if (_model.ParkButtonType == SessionCreateModel.ParkButtonTypeEnum.ZoneButton2)
                {
                    toggleButton = _zoneButton2;
                }
                else if (_model.ParkButtonType == SessionCreateModel.ParkButtonTypeEnum.ZoneButton3)
                {
                    toggleButton = _zoneButton3;
                }
                else
                {
                    toggleButton = _zoneButton4;
                }
                ZoneButtonDetail detail;
                // A toggle with no server detail leaves ParkType exactly as it was. This happens
                // when a zone button is selected before LoadData has filled _zoneButtonMaps.
                if (!_zoneButtonMaps.TryGetValue(toggleButton, out detail))
                {
                    return;
                }
                // A zone duration is always stored as minutes. For example, a detail with Duration
                // 90 gives ParkFor_Duration 90 with DurationTypeEnum.Minutes, whatever unit the
                // user had chosen before. It replaces the typed duration in the model.
                if(detail.Duration.HasValue)
                {
                    _model.ParkFor_Duration     = detail.Duration.Value;
                    _model.ParkFor_DurationType = DurationTypeEnum.Minutes;
                    _model.ParkType             = SessionCreateModel.ParkTypeEnum.ParkFor;
                }
                else
                {
                    _model.ParkUntilSpecific_Time = detail.FinishDateTime.Value;
                    _model.ParkType = SessionCreateModel.ParkTypeEnum.ParkUntilSpecific;
                }
            }
        }

        //---------------------------------------------------------------------

        private void _timeParkUntilButton_Click(object sender, EventArgs e)
        {
            // The picker opens at the model's current ParkUntil_Time, with the 24-hour flag set to
            // false. It reports the result back through this fragment's OnTimeSet.
            TimePickerDialog timePickerDialog = new TimePickerDialog(Context, this, _model.ParkUntil_Time.Hour, _model.ParkUntil_Time.Minute, false);
            timePickerDialog.Show();
        }

        //---------------------------------------------------------------------

        private void _alarmButton_Click(object sender, EventArgs e)
        {
            OnAlarmClicked();
        }

        //---------------------------------------------------------------------

        private void _timeDurationButton_Click(object sender, EventArgs e)
        {
            OnTimeDurationClicked();
        }

        //---------------------------------------------------------------------

        private void _timeParkForTextField_FocusChange(object sender, View.FocusChangeEventArgs e)
        {
            // Only gaining focus marks the duration as edited. From then on, ErrorsUpdate shows
            // the invalid-time message when the ParkFor duration is zero or less.
            if(e.HasFocus)
            {
                _timeHasEdited = true;
            }
        }

        //---------------------------------------------------------------------

        private void ParkButtons_Update()
        {
            // Exactly one of the six toggles ends up checked, the one matching ParkButtonType.
            // This undoes Android's own toggle on click, so pressing a toggle that is already
            // checked leaves it checked.
            _zoneButton1.Checked = _model.ParkButtonType == SessionCreateModel.ParkButtonTypeEnum.ZoneButton1;
            _zoneButton2.Checked = _model.ParkButtonType == SessionCreateModel.ParkButtonTypeEnum.ZoneButton2;
            _zoneButton3.Checked = _model.ParkButtonType == SessionCreateModel.ParkButtonTypeEnum.ZoneButton3;
            _zoneButton4.Checked = _model.ParkButtonType == SessionCreateModel.ParkButtonTypeEnum.ZoneButton4;
            _parkForButton.Checked = _model.ParkButtonType == SessionCreateModel.ParkButtonTypeEnum.ParkFor;
            _parkUntilButton.Checked = _model.ParkButtonType == SessionCreateModel.ParkButtonTypeEnum.ParkUntil;

            // Invisible is used instead of Gone so the time row keeps its layout space while the
            // controls swap between the typed duration, the until-time button and the read-only
            // zone label.
            if(_model.ParkButtonType == SessionCreateModel.ParkButtonTypeEnum.ParkFor)
            {
                _timeParkForTextField.Visibility       = ViewStates.Visible;
                _timeParkUntilButton.Visibility        = ViewStates.Invisible;
                _timeParkUntilButtonIcon.Visibility    = ViewStates.Invisible;
                _timeLine2.Visibility                  = ViewStates.Visible;
                _timeButtonIcon.Visibility             = ViewStates.Visible;
                _timeDurationButton.Visibility         = ViewStates.Visible;
                _timeDurationLabel.Visibility          = ViewStates.Invisible;
            }
            else if (_model.ParkButtonType == SessionCreateModel.ParkButtonTypeEnum.ParkUntil)
            {
                _timeParkForTextField.Visibility       = ViewStates.Invisible;
                _timeParkUntilButton.Visibility        = ViewStates.Visible;
                _timeParkUntilButtonIcon.Visibility    = ViewStates.Visible;
                _timeLine2.Visibility                  = ViewStates.Visible;
                _timeButtonIcon.Visibility             = ViewStates.Visible;
                _timeDurationButton.Visibility         = ViewStates.Visible;
                _timeDurationLabel.Visibility          = ViewStates.Invisible;
            }
            else
            {
                // For zone buttons the editable controls are hidden and a fixed summary label
                // takes their place. Its text comes from ParkType, which ParkType_Set has already
                // derived from the zone detail.
                _timeParkForTextField.Visibility       = ViewStates.Invisible;
                _timeParkUntilButton.Visibility        = ViewStates.Invisible;
                _timeParkUntilButtonIcon.Visibility    = ViewStates.Invisible;
                _timeLine2.Visibility                  = ViewStates.Invisible;
                _timeButtonIcon.Visibility             = ViewStates.Invisible;
                _timeDurationButton.Visibility         = ViewStates.Invisible;
                _timeDurationLabel.Visibility          = ViewStates.Visible;
                // For a specific finish time the label shows the time in the localised time
                // format, followed by a friendly date that NiceDate builds relative to today's
                // local date.
                if (_model.ParkType == SessionCreateModel.ParkTypeEnum.ParkUntilSpecific)
                {
                    _timeDurationLabel.Text = "Park Until " 
                                            + _model.ParkUntilSpecific_Time.ToString(_localisationRepository.Time_Format, null)
                                            + " "
                                            + _model.ParkUntilSpecific_Time.Date.NiceDate(_clock.LocalDateTime().Date, _localisationRepository.Session_Date_Format, _localisationRepository);
                }
                else if(_model.ParkType == SessionCreateModel.ParkTypeEnum.ParkFor)
                {
                    // The label shows the raw enum name, so ParkFor with 30 minutes reads "Park
                    // For 30 Minutes". Writing the text field fires TextChanged, but the model is
                    // not touched because ParkButtonType is a zone button, not ParkFor.
                    _timeDurationLabel.Text = $"Park For {_model.ParkFor_Duration} {_model.ParkFor_DurationType}";
                    _timeParkForTextField.Text = _model.ParkFor_Duration.ToString(CultureInfo.InvariantCulture);
                }
            }
            DurationText_Update();
            TimeText_Update();

            if (_model.ParkButtonType == SessionCreateModel.ParkButtonTypeEnum.ParkFor)
            {
                _timeHeadingLabel.Text = _localisationRepository.Session_Create_ParkForTimeHeading;
            }
            else if(_model.ParkButtonType == SessionCreateModel.ParkButtonTypeEnum.ParkUntil)
            {
                _timeHeadingLabel.Text = _localisationRepository.Session_Create_ParkUntilTimeHeading;
            }
            else
            {
                _timeHeadingLabel.Text = _localisationRepository.Session_Create_ZonedButtonHeading;
            }

            // Every mode change ends by revalidating, because switching mode changes which
            // duration EffectiveDurationInMinutes uses.
            ErrorsUpdate();
        }

        //---------------------------------------------------------------------

        private void _timeParkForTextField_TextChanged(object sender, Android.Text.TextChangedEventArgs e)
        {
            // The typed text feeds the model only in ParkFor mode. Invariant parsing with a
            // decimal point is tried first, then the current culture. For example, "1.5" parses on
            // the first try, and "1,5" fails there but gives 1.5 under a comma-decimal culture.
            if (_model.ParkButtonType == SessionCreateModel.ParkButtonTypeEnum.ParkFor)
            {
                if (decimal.TryParse(_timeParkForTextField.Text, NumberStyles.AllowDecimalPoint, CultureInfo.InvariantCulture, out decimal duration)
                    || decimal.TryParse(_timeParkForTextField.Text, out duration))
                {
                    _model.ParkFor_Duration = duration;
                }
                else
                {
                    // Empty or unparseable text stores 0. ErrorsUpdate then treats the duration as
                    // invalid, and shows the message once the field has had focus.
                    _model.ParkFor_Duration = 0.0m;
                }
                TimeText_Update();
            }
            ErrorsUpdate();
        }

        //---------------------------------------------------------------------

        private void _vehicle_Click(object sender, EventArgs e)
        {
            // A vehicle click counts as an edit even if the user cancels the chooser. A missing
            // vehicle therefore shows its error from then on.
            _vehicleHasEdited = true;
            OnVehicleClicked();
        }

        //---------------------------------------------------------------------

        private void _bayTextField_TextChanged(object sender, Android.Text.TextChangedEventArgs e)
        {
            // A null Text is turned into an empty string, so ErrorsUpdate's comparison with ""
            // catches a cleared field.
            _model.BayNumber = _bayTextField.Text ?? "";
            ErrorsUpdate();
        }

        //---------------------------------------------------------------------

        private void _bayTextField_FocusChange(object sender, View.FocusChangeEventArgs e)
        {
            if (e.HasFocus)
            {
                _bayHasEdited = true;
            }
        }

        //---------------------------------------------------------------------

        private void _discountTextField_TextChanged(object sender, Android.Text.TextChangedEventArgs e)
        {
            // An empty discount is stored as null rather than "". This matches View_Initialise,
            // which writes _model.Discount back into the field.
            if(string.IsNullOrEmpty(_discountTextField.Text))
            {
                _model.Discount = null;
            }
            else
            {
                _model.Discount = _discountTextField.Text;
            }
            ErrorsUpdate();
        }

        //---------------------------------------------------------------------

        private void _discountTextField_FocusChange(object sender, View.FocusChangeEventArgs e)
        {
            if (e.HasFocus)
            {
                _discountHasEdited = true;
            }
        }

        //---------------------------------------------------------------------

        public override void OnStop()
        {
            base.OnStop();

            // These removals mirror OnStart one for one, so the handlers never fire while the
            // fragment is stopped and are not doubled when it starts again.
            _button.Click -= _nextButton_Click;

            _bayTextField.FocusChange -= _bayTextField_FocusChange;
            _bayTextField.TextChanged -= _bayTextField_TextChanged;

            _discountTextField.FocusChange -= _discountTextField_FocusChange;
            _discountTextField.TextChanged -= _discountTextField_TextChanged;

            _vehicleCard.Click -= _vehicle_Click;
            _vehicleTextField.Click -= _vehicle_Click;

            _timeParkForTextField.FocusChange -= _timeParkForTextField_FocusChange;
            _timeParkForTextField.TextChanged -= _timeParkForTextField_TextChanged;
            _timeDurationButton.Click -= _timeDurationButton_Click;

            _alarmButton.Click -= _alarmButton_Click;

            _timeParkUntilButton.Click -= _timeParkUntilButton_Click;

            _parkForButton.Click -= _parkForButton_Click;
            _parkUntilButton.Click -= _parkUntilButton_Click;

            _zoneButton1.Click -= _zoneButton1_Click;
            _zoneButton2.Click -= _zoneButton2_Click;
            _zoneButton3.Click -= _zoneButton3_Click;
            _zoneButton4.Click -= _zoneButton4_Click;
        }

        //---------------------------------------------------------------------

        private void _nextButton_Click(object sender, EventArgs e)
        {
            // The keyboard is hidden before the API call so the progress view and any alert are
            // not covered by it.
            HideKeyboard();
            OnNext();
        }

        //---------------------------------------------------------------------

        private void UpdateButton()
        {
            // A null validity, which means ErrorsUpdate has not run yet, counts as invalid and
            // leaves the button disabled.
            _button.Enabled = _isValid ?? false;
        }

        //---------------------------------------------------------------------

        private void NavigateNext()
        {
            // The confirm screen is pushed only from ContinueNext, after the model holds the
            // provisional session data from the server.
            _navigationProvider?.PushView<SessionConfirmFragment>(true);
        }

        //---------------------------------------------------------------------

        private bool NotificationsEnabled()
        {
            return _userNotificationService.AlarmNotificationsEnabled(Context);
        }

        //---------------------------------------------------------------------

        public void OnTimeSet(TimePicker view, int hourOfDay, int minute)
        {
            // Only the time of day changes here. ParkUntil_Day keeps the day chosen in
            // Day_Selected, or the default set up in View_Initialise or LoadData.
            _model.ParkUntil_Time = new LocalTime(hourOfDay, minute);
            TimeText_Update();
            ErrorsUpdate();
        }

        //---------------------------------------------------------------------

        private void TimeText_Update()
        {
            // The until-time text is refreshed only in ParkUntil mode. In the other modes the
            // button is invisible and its stale text does not matter.
            if (_model.ParkButtonType == SessionCreateModel.ParkButtonTypeEnum.ParkUntil)
            {
                _timeParkUntilButton.Text = _model.ParkUntil_Time.ToString(_localisationRepository.Time_Format, null);
            }
        }

        //---------------------------------------------------------------------

        private void OnLoadData(List<ZoneButtonDetail> buttons)
        {
            // Applies the zone's button list, or null for none. It hides or shows the zone
            // toggles, keeps or repairs the current selection, and then reruns ParkType_Set and
            // ParkButtons_Update. It is called once with null from View_Initialise, and again
            // after LoadData with the server buttons.
            if (_model.ParkFor_Duration == 0)
            {
                _timeParkForTextField.Text = "";
            }
            else
            {
                _timeParkForTextField.Text = _model.ParkFor_Duration.ToString(CultureInfo.InvariantCulture);
            }

            // The map is rebuilt from scratch on every call. Toggles that are not mapped this time
            // are hidden in the loop below.
            _zoneButtonMaps.Clear();
            // With no zone buttons, a zone-button selection is no longer reachable, so the mode
            // falls back to ParkFor. For example, a model that was left on ZoneButton2 becomes
            // ParkFor, while ParkUntil is kept.
            if(buttons == null || buttons.Any() == false)
            {
                foreach (ToggleButton toggleButton in _zoneButtons)
                {
                    toggleButton.Visibility = ViewStates.Gone;
                }

                if(_model.ParkButtonType != SessionCreateModel.ParkButtonTypeEnum.ParkFor
                && _model.ParkButtonType != SessionCreateModel.ParkButtonTypeEnum.ParkUntil)
                {
                    _model.ParkButtonType = SessionCreateModel.ParkButtonTypeEnum.ParkFor;
                }

                ParkType_Set();
                ParkButtons_Update();

                return;
            }

            // Details are placed on the toggles in order, starting at button 1. An Expand detail
            // on button 1 skips button 2 and moves on to button 3, and an Expand detail on button
            // 3 stops the loop. For example, [Expand, plain, plain] maps to buttons 1, 3 and 4,
            // and button 2 is hidden.
            ToggleButton currentToggle = _zoneButton1;
            foreach (ZoneButtonDetail detail in buttons)
            {
                _model.ZoneButtons.Add(detail);

                currentToggle.SetTitle(detail.Title);
                _zoneButtonMaps[currentToggle] = detail;
                if (detail.Expand==true)
                {
                    if (currentToggle==_zoneButton1)
                    {
                        currentToggle = _zoneButton3;
                    }
                    else if (currentToggle==_zoneButton3)
                    {
                        break;
                    }
                }
                else
                {
                    // Plain details step 1 → 2 → 3 → 4 and then stay on button 4. For example,
                    // four plain details fill buttons 1 to 4, and a fifth would replace the
                    // fourth's entry in _zoneButtonMaps.
                    if (currentToggle == _zoneButton1)
                    {
                        currentToggle = _zoneButton2;
                    }
                    else if (currentToggle == _zoneButton2)
                    {
                        currentToggle = _zoneButton3;
                    }
                    else
                    {
                        currentToggle = _zoneButton4;
                    }
                }
            }

            // Visibility follows the map exactly. The selection check below reads these
            // visibilities, so this loop has to run first.
            foreach (ToggleButton toggleButton in _zoneButtons)
            {
                if (_zoneButtonMaps.ContainsKey(toggleButton)==false)
                {
                    toggleButton.Visibility = ViewStates.Gone;
                }
                else
                {
                    toggleButton.Visibility = ViewStates.Visible;
                }
            }

            // The current choice is kept if it is ParkFor, ParkUntil, or a zone toggle that is
            // still visible. For example, ZoneButton4 selected with only two plain details leaves
            // button 4 hidden, so the choice is not kept.
            bool changedSelected = false;
            if (_model.ParkButtonType == SessionCreateModel.ParkButtonTypeEnum.ZoneButton1 && _zoneButton1.Visibility == ViewStates.Visible)
            {
                changedSelected = true;
            }
            if (_model.ParkButtonType == SessionCreateModel.ParkButtonTypeEnum.ZoneButton2 && _zoneButton2.Visibility == ViewStates.Visible)
            {
                changedSelected = true;
            }
            if (_model.ParkButtonType == SessionCreateModel.ParkButtonTypeEnum.ZoneButton3 && _zoneButton3.Visibility == ViewStates.Visible)
            {
                changedSelected = true;
            }
            if (_model.ParkButtonType == SessionCreateModel.ParkButtonTypeEnum.ZoneButton4 && _zoneButton4.Visibility == ViewStates.Visible)
            {
                changedSelected = true;
            }
            if (_model.ParkButtonType == SessionCreateModel.ParkButtonTypeEnum.ParkFor)
            {
                changedSelected = true;
            }
            if (_model.ParkButtonType == SessionCreateModel.ParkButtonTypeEnum.ParkUntil)
            {
                changedSelected = true;
            }
            // The first visible toggle wins. The first detail always maps to button 1, so in
            // practice this picks ZoneButton1, and the earlier ZoneButton4 example becomes
            // ZoneButton1.
            if (changedSelected == false)
            {
                if (_zoneButton1.Visibility == ViewStates.Visible)
                {
                    _model.ParkButtonType = SessionCreateModel.ParkButtonTypeEnum.ZoneButton1;
                }
                else if (_zoneButton2.Visibility == ViewStates.Visible)
                {
                    _model.ParkButtonType = SessionCreateModel.ParkButtonTypeEnum.ZoneButton2;
                }
                else if (_zoneButton3.Visibility == ViewStates.Visible)
                {
                    _model.ParkButtonType = SessionCreateModel.ParkButtonTypeEnum.ZoneButton3;
                }
                else
                {
                    _model.ParkButtonType = SessionCreateModel.ParkButtonTypeEnum.ZoneButton4;
                }
            }

            // ParkType is derived again from the possibly new selection and detail, because a zone
            // detail's duration or finish time may differ from the last load.
            ParkType_Set();
            ParkButtons_Update();
        }

        //---------------------------------------------------------------------

        private View LoadViews(LayoutInflater inflater, ViewGroup container)
        {
            // attachToRoot is false because the fragment manager adds the returned view to the
            // container itself.
            View rootView = inflater.Inflate(LayoutResource, container, false);
            LoadViews(rootView);

            return rootView;
        }

        //---------------------------------------------------------------------

        private void LoadViews(View rootView)
        {
            // Each field is looked up by its resource id in the inflated layout. An id missing
            // from Session_Create_Fragment leaves its field null, and the first use of that field
            // then fails.
            _zoneHeadingLabel = rootView.FindViewById<TextView>(Resource.Id.Session_Create_Fragment_ZoneHeadingLabel);
            _zoneCard = rootView.FindViewById<CardView>(Resource.Id.Session_Create_Fragment_ZoneCard);
            _zoneIcon = rootView.FindViewById<TextView>(Resource.Id.Session_Create_Fragment_ZoneIcon);
            _zoneLine = rootView.FindViewById<TextView>(Resource.Id.Session_Create_Fragment_ZoneLine);
            _zoneIdTextField = rootView.FindViewById<TextView>(Resource.Id.Session_Create_Fragment_ZoneIdTextField);
            _zoneNameTextField = rootView.FindViewById<TextView>(Resource.Id.Session_Create_Fragment_ZoneNameTextField);
            _zoneErrorLabel = rootView.FindViewById<TextView>(Resource.Id.Session_Create_Fragment_ZoneErrorLabel);

            _bayHeadingLabel = rootView.FindViewById<TextView>(Resource.Id.Session_Create_Fragment_BayHeadingLabel);
            _bayCard = rootView.FindViewById<CardView>(Resource.Id.Session_Create_Fragment_BayCard);
            _bayIcon = rootView.FindViewById<TextView>(Resource.Id.Session_Create_Fragment_BayIcon);
            _bayLine = rootView.FindViewById<TextView>(Resource.Id.Session_Create_Fragment_BayLine);
            _bayTextField = rootView.FindViewById<EditText>(Resource.Id.Session_Create_Fragment_BayTextField);
            _bayErrorLabel = rootView.FindViewById<TextView>(Resource.Id.Session_Create_Fragment_BayErrorLabel);

            _vehicleHeadingLabel = rootView.FindViewById<TextView>(Resource.Id.Session_Create_Fragment_VehicleHeadingLabel);
            _vehicleCard = rootView.FindViewById<CardView>(Resource.Id.Session_Create_Fragment_VehicleCard);
            _vehicleIcon = rootView.FindViewById<TextView>(Resource.Id.Session_Create_Fragment_VehicleIcon);
            _vehicleLine = rootView.FindViewById<TextView>(Resource.Id.Session_Create_Fragment_VehicleLine);
            _vehicleTextField = rootView.FindViewById<TextView>(Resource.Id.Session_Create_Fragment_VehicleTextField);
            _vehicleStateTextField = rootView.FindViewById<TextView>(Resource.Id.Session_Create_Fragment_VehicleStateTextField);
            _vehicleButtonIcon = rootView.FindViewById<TextView>(Resource.Id.Session_Create_Fragment_VehicleButtonIcon);
            _vehicleErrorLabel = rootView.FindViewById<TextView>(Resource.Id.Session_Create_Fragment_VehicleErrorLabel);

            _zoneButton1 = rootView.FindViewById<ToggleButton>(Resource.Id.Session_Create_Fragment_ZoneButton1);
            _zoneButton2 = rootView.FindViewById<ToggleButton>(Resource.Id.Session_Create_Fragment_ZoneButton2);
            _zoneButton3 = rootView.FindViewById<ToggleButton>(Resource.Id.Session_Create_Fragment_ZoneButton3);
            _zoneButton4 = rootView.FindViewById<ToggleButton>(Resource.Id.Session_Create_Fragment_ZoneButton4);
            _parkForButton = rootView.FindViewById<ToggleButton>(Resource.Id.Session_Create_Fragment_ParkForButton);
            _parkUntilButton = rootView.FindViewById<ToggleButton>(Resource.Id.Session_Create_Fragment_ParkUntilButton);

            _timeHeadingLabel = rootView.FindViewById<TextView>(Resource.Id.Session_Create_Fragment_TimeHeadingLabel);
            _timeCard = rootView.FindViewById<CardView>(Resource.Id.Session_Create_Fragment_TimeCard);
            _timeIcon = rootView.FindViewById<TextView>(Resource.Id.Session_Create_Fragment_TimeIcon);
            _timeLine = rootView.FindViewById<TextView>(Resource.Id.Session_Create_Fragment_TimeLine);
            _timeParkForTextField = rootView.FindViewById<EditText>(Resource.Id.Session_Create_Fragment_TimeParkForTextField);
            _timeParkUntilButton = rootView.FindViewById<TextView>(Resource.Id.Session_Create_Fragment_TimeParkUntilButton);
            _timeParkUntilButtonIcon = rootView.FindViewById<TextView>(Resource.Id.Session_Create_Fragment_TimeParkUntilButtonIcon);
            _timeLine2 = rootView.FindViewById<TextView>(Resource.Id.Session_Create_Fragment_TimeLine2);
            _timeDurationButton = rootView.FindViewById<TextView>(Resource.Id.Session_Create_Fragment_TimeDurationButton);
            _timeDurationLabel = rootView.FindViewById<TextView>(Resource.Id.Session_Create_Fragment_TimeDurationLabel);
            _timeButtonIcon = rootView.FindViewById<TextView>(Resource.Id.Session_Create_Fragment_TimeButtonIcon);
            _timeErrorLabel = rootView.FindViewById<TextView>(Resource.Id.Session_Create_Fragment_TimeErrorLabel);

            _discountHeadingLabel = rootView.FindViewById<TextView>(Resource.Id.Session_Create_Fragment_DiscountHeadingLabel);
            _discountCard = rootView.FindViewById<CardView>(Resource.Id.Session_Create_Fragment_DiscountCard);
            _discountIcon = rootView.FindViewById<TextView>(Resource.Id.Session_Create_Fragment_DiscountIcon);
            _discountLine = rootView.FindViewById<TextView>(Resource.Id.Session_Create_Fragment_DiscountLine);
            _discountTextField = rootView.FindViewById<EditText>(Resource.Id.Session_Create_Fragment_DiscountTextField);
            _discountErrorLabel = rootView.FindViewById<TextView>(Resource.Id.Session_Create_Fragment_DiscountErrorLabel);

            _alarmHeadingLabel = rootView.FindViewById<TextView>(Resource.Id.Session_Create_Fragment_AlarmHeadingLabel);
            _alarmCard = rootView.FindViewById<CardView>(Resource.Id.Session_Create_Fragment_AlarmCard);
            _alarmIcon = rootView.FindViewById<TextView>(Resource.Id.Session_Create_Fragment_AlarmIcon);
            _alarmLine = rootView.FindViewById<TextView>(Resource.Id.Session_Create_Fragment_AlarmLine);
            _alarmButton = rootView.FindViewById<TextView>(Resource.Id.Session_Create_Fragment_AlarmButton);
            _alarmButtonIcon = rootView.FindViewById<TextView>(Resource.Id.Session_Create_Fragment_AlarmButtonIcon);
            _alarmErrorLabel = rootView.FindViewById<TextView>(Resource.Id.Session_Create_Fragment_AlarmErrorLabel);

            _button = rootView.FindViewById<Button>(Resource.Id.Session_Create_Fragment_Button);

            _panelPadding = rootView.FindViewById<TextView>(Resource.Id.Session_Create_Fragment_PanelPaddingLabel);
        }

        //---------------------------------------------------------------------

        private void View_Initialise()
        {
            // A new model gets defaults: a duration measured in hours, a ParkUntil time one hour
            // from now, and the ParkFor mode. It is registered with _diContext, and
            // _modelCanBeInitialised is set so the server defaults from LoadData are applied
            // exactly once.
            if(_model == null)
            {
                _model = new SessionCreateModel();

                // The one-hour offset can roll over to the next day. For example, 23:30 gives a
                // ParkUntil time of 00:30 and ParkUntil_Day set to tomorrow's day of week. Seconds
                // are dropped when the LocalTime is built.
                LocalDateTime time = _clock.LocalDateTime().PlusHours(1);
                _model.ParkFor_DurationType  = DurationTypeEnum.Hours;
                _model.ParkUntil_Time        = new LocalTime(time.TimeOfDay.Hour, time.TimeOfDay.Minute);
                _model.ParkUntil_Day         = time.DayOfWeek;
                _model.ParkButtonType        = SessionCreateModel.ParkButtonTypeEnum.ParkFor;

                _diContext.RegisterContextualService(_model);
                _modelCanBeInitialised = true;
            }

            // The zone fields are copied on every call, so a reused model picks up the zone
            // currently injected into the fragment.
            _model.ZoneGuid   = _zoneInfo.Guid;
            _model.ZoneName   = _zoneInfo.Name;
            _model.ZoneId     = _zoneInfo.Id;

            _model.HasBays         = _zoneInfo.HasBays;
            _model.HasZoneInfo     = _zoneInfo.HasZoneInfo;
            _model.DiscountHeading = _zoneInfo.Discount;

            // A new service scope supplies a fresh IDBRepository, and the using block disposes it
            // as soon as the lookup ends. The same pattern is used wherever this fragment reads
            // vehicles.
            using(IServiceScope serviceScope = _factory.CreateScope())
            {
                IDBRepository dbProvider = serviceScope.ServiceProvider.GetRequiredService<IDBRepository>();
                // With exactly one stored vehicle it is preselected. With none, or with two or
                // more, the user has to pick one, and any vehicle already on the model is left as
                // it was.
                if (dbProvider.Vehicles_Get_Count() == 1)
                {
                    VehicleDO vehicle = dbProvider.Vehicles_GetAll()[0];
                    _model.Vehicle = VehicleModel.FromVehicleDO(vehicle);
                }
            }

            _button.SetTitle(_localisationRepository.Session_Create_Next_Button);

            _zoneHeadingLabel.Text            = _localisationRepository.Session_Create_ZoneHeading;
            _zoneErrorLabel.Text        = "";

            _bayHeadingLabel.Text       = _localisationRepository.Session_Create_BayHeading;

            _zoneIdTextField.Text       = _model.ZoneId;
            _zoneNameTextField.Text     = _model.ZoneName;

            _discountTextField.Text     = _model.Discount;

            _zoneIcon.Text     = "\x004D";
            _bayIcon.Text      = "\x006C";
            _vehicleIcon.Text  = "\x0045";
            _timeIcon.Text     = "\x0048";
            _alarmIcon.Text    = "\x006B";
            _discountIcon.Text = "\x0063";

            _discountHeadingLabel.Text  = _model.DiscountHeading??"";

            _parkForButton.SetTitle(_localisationRepository.Session_Create_ParkFor_Button);
            _parkUntilButton.SetTitle(_localisationRepository.Session_Create_ParkUntil_Button);

            // A stored VehicleGuid, when that vehicle still exists, overrides the preselection
            // above and marks the vehicle as edited. If the vehicle later turns out missing, its
            // error then shows straight away.
            if (_model.VehicleGuid != null)
            {
                using (IServiceScope serviceScope = _factory.CreateScope())
                {
                    IDBRepository dbProvider = serviceScope.ServiceProvider.GetRequiredService<IDBRepository>();
                    VehicleDO vehicle = dbProvider.Vehicle_Get(_model.VehicleGuid.Value);
                    if (vehicle != null)
                    {
                        _model.Vehicle = VehicleModel.FromVehicleDO(vehicle);
                        _vehicleHasEdited = true;
                    }
                }
            }
            _vehicleHeadingLabel.Text       = _localisationRepository.Session_Create_VehicleHeading;

            // The labels are filled before validation, and OnLoadData(null) then sets a mode that
            // works without zone data. LoadData runs last, only for zones with zone info, and may
            // replace both the buttons and the mode.
            VehicleText_Update();
            DurationText_Update();
            TimeText_Update();
            
            _alarmHeadingLabel.Text = _localisationRepository.Session_Create_AlarmHeading;
            AlarmText_Update();
            ErrorsUpdate();
            OnLoadData(null);
            if (_model.HasZoneInfo)
            {
                LoadData();
            }
        }

        //---------------------------------------------------------------------

        private void View_InitialiseForDisplay()
        {
            // The toolbar is set in OnStart rather than OnCreateView, so returning to this
            // fragment restores its heading and back button.
            _toolBarProvider?.Heading_Set(_localisationRepository.Session_Create_Heading);
            _toolBarProvider?.ToolBar_LeftButton(ButtonTypeEnum.Back);
        }

        //---------------------------------------------------------------------

        private void DurationText_Update()
        {
            // The duration button has two roles. In ParkFor mode it shows the unit. In every other
            // mode it shows the ParkUntil day as a friendly date.
            if(_model.ParkType == SessionCreateModel.ParkTypeEnum.ParkFor)
            {
                _timeDurationButton.SetTitle(DurationTypeGuid.GetDescription(_model.ParkFor_DurationType, _localisationRepository));
            }
            else
            {
                // If today is not the chosen day, NodaTime's Next moves to the next occurrence of
                // that weekday. For example, on a Monday with Wednesday chosen, the date shown is
                // two days ahead, and with Monday chosen it stays today.
                LocalDateTime date = _clock.LocalDateTime();
                if(date.DayOfWeek != _model.ParkUntil_Day)
                {
                    date = date.Next(_model.ParkUntil_Day);
                }
                _timeDurationButton.SetTitle(date.Date.NiceDate(_clock.LocalDateTime().Date, _localisationRepository.Session_Date_Format, _localisationRepository));
            }
        }

        //---------------------------------------------------------------------

        private void AlarmText_Update()
        {
            _alarmButton.SetTitle(AlarmTypeGuid.GetDescription(_model.AlarmType, _localisationRepository));
        }

        //---------------------------------------------------------------------

        private void VehicleText_Update()
        {
            // The second line reads plate then state in brackets, for example "ABC123 (VIC)". With
            // no vehicle, both lines are emptied.
            if(_model.Vehicle==null)
            {
                _vehicleTextField.Text = "";
                _vehicleStateTextField.Text = "";
            }
            else
            {
                _vehicleTextField.Text = _model.Vehicle.DisplayName;
                _vehicleStateTextField.Text = _model.Vehicle.Plate + " (" + _model.Vehicle.State + ")";
            }
        }

        //---------------------------------------------------------------------

        private void ErrorsUpdate()
        {
            // Recomputes validity from scratch on every call, covering bay, vehicle, duration and
            // alarm, and sets each error label on the way. The button is touched only when the
            // overall result changes.
            bool isValid = true;

            // bay number
            if(_model.HasBays)
            {
                // An empty bay number always makes the form invalid. The message itself appears
                // only after the bay field has had focus.
                if (_model.BayNumber == "")
                {
                    if (_bayHasEdited)
                    {
                        _bayErrorLabel.Text = _localisationRepository.Session_Create_Bay_Invalid;
                    }
                    else
                    {
                        _bayErrorLabel.Text = "";
                    }
                    isValid = false;
                }
                else
                {
                    _bayErrorLabel.Text = "";
                }
            }

            _discountErrorLabel.Text = "";

            // vehicle
            if (_model.Vehicle==null)
            {
                // A missing vehicle always makes the form invalid. The message is shown only after
                // a vehicle click, or when a stored VehicleGuid was found and then cleared.
                if(_vehicleHasEdited)
                {
                    _vehicleErrorLabel.Text = _localisationRepository.Session_Create_Vehicle_Invalid;
                }
                else
                {
                    _vehicleErrorLabel.Text = "";
                }
                isValid = false;
            }
            else
            {
                _vehicleErrorLabel.Text = "";
            }

            // duration
            int duration = _model.EffectiveDurationInMinutes(_clock);
            // A non-positive effective duration makes the form invalid. In ParkFor mode the
            // message waits until the duration field has had focus.
            if (duration<=0)
            {
                if(_model.ParkType == SessionCreateModel.ParkTypeEnum.ParkFor)
                {
                    if (_timeHasEdited)
                    {
                        _timeErrorLabel.Text = _localisationRepository.Session_Create_Time_Invalid;
                    }
                    else
                    {
                        _timeErrorLabel.Text = "";
                    }
                }
                else
                {
                    // In the ParkUntil and zone modes the message shows at once, without waiting
                    // for an edit flag.
                    _timeErrorLabel.Text = _localisationRepository.Session_Create_Time_Invalid;
                }
                isValid = false;
            }
            else
            {
                _timeErrorLabel.Text = "";
            }

            // alarm
            _alarmErrorLabel.Text = "";
            // The alarm is checked only against a positive duration, so a bad duration yields a
            // single error rather than two.
            if (duration > 0)
            {
                // The alarm enum's integer value is compared with the duration in minutes. For
                // example, a value of 15 against a 10-minute session fails validation, while 5
                // against 10 passes.
                int alarm = (int)_model.AlarmType;
                if (alarm >= duration)
                {
                    _alarmErrorLabel.Text = _localisationRepository.Session_Create_Alarm_Invalid;
                    isValid = false;
                }
                else if (alarm > 0)
                {
                    // A valid, non-zero alarm never blocks the button. It only sets an
                    // informational message, which depends on whether alarm notifications are
                    // enabled for this context.
                    if(!NotificationsEnabled())
                    {
                        _alarmErrorLabel.Text = _localisationRepository.Alarm_Notifications_Disabled;
                    }
                    else
                    {
                        _alarmErrorLabel.Text = _localisationRepository.Alarm_Notifications_Warning;
                    }
                }
            }

            // Validity is cached so the button is updated only when it actually changes from valid
            // to invalid or back.
            if(_isValid != isValid)
            {
                _isValid = isValid;
                UpdateButton();
            }
        }

        //---------------------------------------------------------------------

        private void OnVehicleClicked()
        {
            // With no stored vehicles the chooser is skipped and the add-vehicle screen opens
            // straight away. Its scope is disposed before navigation.
            using (IServiceScope serviceScope = _factory.CreateScope())
            {
                IDBRepository dbProvider = serviceScope.ServiceProvider.GetRequiredService<IDBRepository>();
                if(dbProvider.Vehicles_Get_Count()==0)
                {
                    HideKeyboard();
                    _navigationProvider?.PushView<VehicleAddFragment>(true);
                    return;
                }
            }

            HideKeyboard();
            // The chooser is filled inside the popup callback, so it lists the vehicles stored at
            // the moment it opens. The choice comes back in Vehicle_Selected.
            _navigationProvider?.PopupView<SelectDictionaryDialogFragment>(true, selectDict => 
            {
                using (IServiceScope serviceScope = _factory.CreateScope())
                {
                    IDBRepository dbProvider = serviceScope.ServiceProvider.GetRequiredService<IDBRepository>();
                    // Vehicles are sorted by display name and listed as "name (plate)". Each one
                    // is keyed by its GUID, which Vehicle_Selected uses to load it again.
                    foreach(VehicleDO vehicle in dbProvider.Vehicles_GetAll().OrderBy(x => x.DisplayName))
                    {
                        selectDict.AddItem(vehicle.Guid.ToGuid(), vehicle.DisplayName +" (" + vehicle.Plate +")");
                    }
                    // The two add entries are appended after the vehicles and keyed by the fixed
                    // sentinel GUIDs, so Vehicle_Selected can send them to the add screen.
                    selectDict.AddItem(_addRentalVehicleGuid, "Add New Rental Vehicle");
                    selectDict.AddItem(_addVehicleGuid,  "Add New Vehicle");
                }

                selectDict.Initialise(_localisationRepository.Session_Create_Vehicle_Choose_Heading,
                                      _localisationRepository.Session_Create_Vehicle_Choose_Cancel, Vehicle_Selected);
            });
        }

        //---------------------------------------------------------------------

        private void Vehicle_Selected(Guid guid, string name)
        {
            // A sentinel key opens VehicleAddFragment instead of selecting a vehicle. The rental
            // entry also calls Initialise_Rental on it before it is shown.
            if (guid == _addRentalVehicleGuid || guid == _addVehicleGuid)
            {
                HideKeyboard();
                _navigationProvider?.PushView<VehicleAddFragment>(true, v =>
                {
                    if (guid==_addRentalVehicleGuid)
                    {
                        v.Initialise_Rental();
                    }
                    // When a vehicle is added, this method is called again with the new vehicle's
                    // GUID to select it, and the add screen is then popped, returning to this
                    // form.
                    v.AddCallBack = (g) =>
                    {
                        Vehicle_Selected(g.ToGuid(), "");
                        _navigationProvider?.Pop();
                    };
                });
                return;
            }

            // A real key is looked up by its GUID, and the vehicle labels are refreshed inside the
            // scope while the repository is still open.
            using (IServiceScope serviceScope = _factory.CreateScope())
            {
                IDBRepository dbProvider = serviceScope.ServiceProvider.GetRequiredService<IDBRepository>();
                _model.Vehicle = VehicleModel.FromVehicleDO(dbProvider.Vehicle_Get(new DorriBex.Common.Mobile.Application.UserLib.Guids.VehicleGuid(guid)));
                VehicleText_Update();
            }
            ErrorsUpdate();
        }

        //---------------------------------------------------------------------

        private void OnTimeDurationClicked()
        {
            HideKeyboard();

            // ParkFor mode offers a choice of unit: minutes, hours or days. Every other mode
            // offers a day for the ParkUntil time instead.
            if (_model.ParkType == SessionCreateModel.ParkTypeEnum.ParkFor)
            {
                _navigationProvider?.PopupView<SelectDictionaryDialogFragment>(true, selectDict =>
                {
                    selectDict.AddItem(DurationTypeGuid.Minutes, DurationTypeGuid.GetDescription(DurationTypeEnum.Minutes, _localisationRepository));
                    selectDict.AddItem(DurationTypeGuid.Hours, DurationTypeGuid.GetDescription(DurationTypeEnum.Hours, _localisationRepository));
                    selectDict.AddItem(DurationTypeGuid.Days, DurationTypeGuid.GetDescription(DurationTypeEnum.Days, _localisationRepository));

                    selectDict.Initialise(_localisationRepository.Session_Create_Duration_Choose_Heading,
                                          _localisationRepository.Session_Create_Duration_Choose_Cancel, Duration_Selected);
                });
            }
            else
            {
                _navigationProvider?.PopupView<SelectDictionaryDialogFragment>(true, selectDict =>
                {
                    LocalDate date = _clock.LocalDateTime().Date;
                    // Six days are offered, starting with today. Each is keyed by a GUID whose
                    // last hex digit is the IsoDayOfWeek number, from 1 to 7. For example, a
                    // Wednesday is keyed as "...000000000003".
                    for (int i = 0; i < 6; i++)
                    {
                        LocalDate matchedDate = date.PlusDays(i);
                        int guidSecond = (int)matchedDate.DayOfWeek;
                        selectDict.AddItem(new Guid($"00000000-0000-0000-0000-00000000000{guidSecond}"), matchedDate.NiceDate(date, _localisationRepository.Session_Date_Format, _localisationRepository));
                    }

                    selectDict.Initialise(_localisationRepository.Session_Create_Duration_Choose_Heading,
                                          _localisationRepository.Session_Create_Duration_Choose_Cancel, Day_Selected);
                });
            }
        }

        //---------------------------------------------------------------------

        private void Duration_Selected(Guid guid, string name)
        {
            // Only the unit changes. The number in ParkFor_Duration stays the same, so 2 hours
            // becomes 2 minutes or 2 days.
            _model.ParkFor_DurationType = DurationTypeGuid.GetEnum(guid);
            DurationText_Update();
            ErrorsUpdate();
        }

        //---------------------------------------------------------------------

        private void Day_Selected(Guid guid, string name)
        {
            // Reads the day back from the GUID built in OnTimeDurationClicked. The "N" format
            // gives 32 hex digits with no dashes, so index 31 is the last digit. For example,
            // "...0003" gives 3, which is IsoDayOfWeek.Wednesday.
            int dayOfWeek = int.Parse(guid.ToString("N").Substring(31, 1));
            _model.ParkUntil_Day = (IsoDayOfWeek)dayOfWeek;

            DurationText_Update();
            ErrorsUpdate();
        }

        //---------------------------------------------------------------------

        private void OnAlarmClicked()
        {
            HideKeyboard();
            _navigationProvider?.PopupView<SelectDictionaryDialogFragment>(true, selectDict =>
            {
                // The options are based on the duration at the moment the popup opens. Each lead
                // time is offered only when the session is strictly longer than it. For example, a
                // 10-minute session offers None and 5 minutes.
                int duration = _model.EffectiveDurationInMinutes(_clock);

                selectDict.AddItem(AlarmTypeGuid.None, AlarmTypeGuid.GetDescription(AlarmTypeGuid.None, _localisationRepository));
                if(duration > 5)
                {
                    selectDict.AddItem(AlarmTypeGuid.Minutes5, AlarmTypeGuid.GetDescription(AlarmTypeGuid.Minutes5, _localisationRepository));
                }
                if(duration > 10)
                {
                    selectDict.AddItem(AlarmTypeGuid.Minutes10, AlarmTypeGuid.GetDescription(AlarmTypeGuid.Minutes10, _localisationRepository));
                }
                if(duration > 15)
                {
                    selectDict.AddItem(AlarmTypeGuid.Minutes15, AlarmTypeGuid.GetDescription(AlarmTypeGuid.Minutes15, _localisationRepository));
                }
                if(duration > 30)
                {
                    selectDict.AddItem(AlarmTypeGuid.Minutes30, AlarmTypeGuid.GetDescription(AlarmTypeGuid.Minutes30, _localisationRepository));
                }
                if(duration > 60)
                {
                    selectDict.AddItem(AlarmTypeGuid.Minutes60, AlarmTypeGuid.GetDescription(AlarmTypeGuid.Minutes60, _localisationRepository));
                }

                selectDict.Initialise(_localisationRepository.Session_Create_Alarm_Choose_Heading, 
                        _localisationRepository.Session_Create_Alarm_Choose_Cancel, Alarm_Selected);
            });
        }

        //---------------------------------------------------------------------

        private void Alarm_Selected(Guid guid, string name)
        {
            // After a new alarm is picked, validation runs again, since an alarm can become
            // invalid when the duration later shrinks.
            _model.AlarmType = AlarmTypeGuid.GetEnum(guid);
            AlarmText_Update();
            ErrorsUpdate();
        }

        //---------------------------------------------------------------------

        private void OnNext()
        {
            // The progress view is shown on the UI thread before the background work starts. The
            // finally block below dismisses it on every path, including early returns and
            // exceptions.
            IProgressView progress = _progressViewFactory.Create(_localisationRepository.Session_Create_PleaseWait);
            progress.Show();
            _threadManager.RunOnBackgroundThread(async () =>
            {
                try
                {
                    HttpCallMobileResult<DorriBex.Common.Mobile.Application.UserLib.Messages.SessionZoned.SessionZonedProvisionalResponse> result = null;
                    using (new AppMinExecTime(RelativeTimesMs._1Second))
                    {
                        result = await _apiService.SessionAddAsync(_model, _clock);
                        // When the processor rejects the result, the method returns without
                        // touching the form, and the user stays on this screen.
                        if (!_resultProcessorProvider.ProcessApiServiceResponseResult(result))
                        {
                            return;
                        }
                    }

                    // The response is handled on the UI thread because it writes error labels and
                    // opens alerts.
                    await _threadManager.RunOnUiThreadAsync(() =>
                    {
                        bool ok = false;
                        // Bay and duration errors from the server are both shown inline and stop
                        // the flow. These labels are overwritten the next time ErrorsUpdate runs.
                        if (!string.IsNullOrEmpty(result.Response.BayError))
                        {
                            _bayErrorLabel.Text = result.Response.BayError;
                            ok = true;
                        }
                        if (!string.IsNullOrEmpty(result.Response.DurationError))
                        {
                            _timeErrorLabel.Text = result.Response.DurationError;
                            ok = true;
                        }
                        if (ok)
                        {
                            return;
                        }
                        // A generic error is shown in a single OK alert, and the user stays on the
                        // form.
                        if (!string.IsNullOrEmpty(result.Response.GenericError))
                        {
                            _alertViewFactory.CreateOk(((ICommonLocalisationProvider)_localisationRepository).Error_Title, result.Response.GenericError).Show();
                            return;
                        }

                        // A conflict message asks for confirmation. Only the yes action continues,
                        // and the no action is null, so the user simply stays on the form.
                        if (!string.IsNullOrEmpty(result.Response.ConflictMessage))
                        {
                            _alertViewFactory.CreateYesNo(((ICommonLocalisationProvider)_localisationRepository).Error_Title, result.Response.ConflictMessage, () => 
                            {
                                ContinueNext(result.Response);
                            }, null).Show();
                            return;
                        }
                        ContinueNext(result.Response);
                    });

                }
                finally
                {
                    // The dismiss runs whether the call succeeded, was rejected by the result
                    // processor, or threw.
                    progress.Dismiss();
                }
            });
        }

        //---------------------------------------------------------------------

        private void LoadData()
        {
            IProgressView progress = _progressViewFactory.Create(_localisationRepository.Session_Create_PleaseWait);
            progress.Show();
            _threadManager.RunOnBackgroundThread(async () =>
            {
                try
                {
                    HttpCallMobileResult<ZoneInfoResponse> result = null;
                    using (new AppMinExecTime(RelativeTimesMs._1Second))
                    {
                        result = await _apiService.ZoneInfoGet(_model.ZoneGuid);
                        if (!_resultProcessorProvider.ProcessApiServiceResponseResult(result))
                        {
                            return;
                        }
                    }

                    await _threadManager.RunOnUiThreadAsync(() =>
                    {
                        ZoneInfoResponse response = result.Response;
                        // Server defaults are applied only to a model this fragment created, and
                        // only on the first successful load, because the flag is cleared after
                        // use. A reused or already loaded model keeps the user's settings, while
                        // the zone buttons are still refreshed.
                        if (_modelCanBeInitialised)
                        {
                            if (response.DefaultDuration != null)
                            {
                                _model.ParkFor_Duration = response.DefaultDuration.Value;
                            }
                            if (response.DefaultHours ?? false)
                            {
                                _model.ParkFor_DurationType = DurationTypeEnum.Hours;
                            }
                            // DefaultMinutes is checked after DefaultHours, so when both are true
                            // the unit ends up as minutes.
                            if (response.DefaultMinutes ?? false)
                            {
                                _model.ParkFor_DurationType = DurationTypeEnum.Minutes;
                            }
                            if (response.DefaultParkUntilTime != null)
                            {
                                _model.ParkUntil_Time = new LocalTime(response.DefaultParkUntilTime.Value.Hour, response.DefaultParkUntilTime.Value.Minute);
                            }
                            if (response.DefaultDayOfWeek != null)
                            {
                                _model.ParkUntil_Day = response.DefaultDayOfWeek.Value;
                            }
                            if (response.DefaultButton != null)
                            {
                                // The server's integer is cast straight to ParkButtonTypeEnum, so
                                // both sides must use the same numbering. OnLoadData then replaces
                                // a zone choice whose toggle is hidden.
                                _model.ParkButtonType = (SessionCreateModel.ParkButtonTypeEnum)response.DefaultButton.Value;
                            }
                            _modelCanBeInitialised = false;
                        }
                        // The buttons are applied after the defaults, so OnLoadData can check and,
                        // if needed, correct the default button against the toggles that are
                        // actually visible.
                        OnLoadData(result.Response?.Buttons);
                    });
                }
                finally
                {
                    progress.Dismiss();
                }
            });
        }

        //---------------------------------------------------------------------

        private void ContinueNext(DorriBex.Common.Mobile.Application.UserLib.Messages.SessionZoned.SessionZonedProvisionalResponse response)
        {
             // The model is registered again with _diContext before it is filled in, so the
             // registered instance is the one holding the provisional data.
             _diContext.RegisterContextualService(_model);

            // TotalCost is read from PaymentDetails here and again for MakePaymentModel below, so
            // PaymentDetails must be present in a successful response.
            _model.BayInformation        = response.BayInformation;
            _model.DurationInformation   = response.DurationInformation;
            _model.TotalCost             = response.PaymentDetails.TotalCost;
            _model.SpecialEventInfo      = response.SpecialEventInfo;
            _model.ExpireInstant         = response.ExpireInstant;
            _model.SessionProvisionalGuid = response.SessionProvisionalGuid;
            _model.FinishInstant         = response.FinishInstant;
            _model.ZoneBay               = response.ZoneDetails;

            // Panels and Rates are cleared first, so retrying the next button after a conflict or
            // error does not add duplicate entries.
            _model.Panels.Clear();
            _model.Rates.Clear();
            foreach (DorriBex.Common.Mobile.Application.UserLib.Messages.Session.SessionPanelMessage panel in response.Panels)
            {
                DorriBex.Mobile.Application.User.Common.Models.Session.SessionPanelModel sessionPanel = new DorriBex.Mobile.Application.User.Common.Models.Session.SessionPanelModel();
                sessionPanel.Heading = panel.Heading;
                sessionPanel.Color   = panel.Color;
                sessionPanel.Icon    = panel.Icon;
                sessionPanel.Message = new DorriBex.Mobile.Application.User.Common.Models.Localisation.LocalisedMessageModel(panel.Message);
                _model.Panels.Add(sessionPanel);
            }
            // Rates may be null in the response, and then the list is simply left empty.
            if (response.Rates!=null)
            {
                foreach (DorriBex.Common.Mobile.Application.UserLib.Messages.Session.SessionRateMessage rate in response.Rates)
                {
                    DorriBex.Mobile.Application.User.Common.Models.Session.SessionRateModel sessionRate = new DorriBex.Mobile.Application.User.Common.Models.Session.SessionRateModel();
                    sessionRate.Text = rate.Text;
                    sessionRate.Amount = rate.Amount;
                    _model.Rates.Add(sessionRate);
                }
            }

            // A new payment model is created on each attempt, and it carries the cost and allowed
            // payment types into the confirm and payment flow.
            _model.MakePaymentModel                = new DorriBex.Mobile.Application.User.Common.Models.Payment.MakePaymentModel();
            _model.MakePaymentModel.TotalCost      = response.PaymentDetails.TotalCost;
            _model.MakePaymentModel.PaymentTypes   = response.PaymentDetails.PaymentTypes;

            // next fragment
            NavigateNext();
        }
    }
}
