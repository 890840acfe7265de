/*
 * Drives the Android screen for extending an existing on-street parking session, and keeps every
 * choice in one shared SessionExtensionModel. OnCreateView finds the views and runs
 * View_Initialise, which builds the model from the stored session when none exists and starts
 * LoadData to fetch zone presets for up to four zone buttons. The user then picks a park-for
 * duration, a park-until time and day, or a zone preset. Each change updates the model, refreshes
 * the views and reruns ErrorsUpdate, which enables the Next button only while the duration and
 * alarm are valid. Next sends the extension request and, on success, copies the response into the
 * model and opens the confirm screen.
 */
using Android.App;
using Android.Graphics;
using Android.OS;
using Android.Runtime;
using Android.Views;
using Android.Widget;
using AndroidX.CardView.Widget;
using Microsoft.Extensions.DependencyInjection;
using NodaTime;
using System.Globalization;
using DorriBex.Common.Mobile.Application.UserLib.Messages.SessionZoned;
using DorriBex.Common.Mobile.Application.UserLib.Messages.Zone;
using DorriBex.Mobile.Application.User.Common;
using DorriBex.Mobile.Application.User.Common.Enumerations;
using DorriBex.Mobile.Application.User.Common.Interfaces;
using DorriBex.Mobile.Application.User.Common.Models.Localisation;
using DorriBex.Mobile.Application.User.Common.Models.OnStreet;
using DorriBex.Mobile.Application.User.Common.Models.Payment;
using DorriBex.Mobile.Application.User.Common.Models.Session;
using DorriBex.Mobile.Application.User.Common.Utilities;
using DorriBex.Mobile.Application.User.Droid.Activities.Base;
using DorriBex.Mobile.Application.User.Droid.Extensions;
using DorriBex.Mobile.Application.User.Droid.Interfaces;
using DorriBex.Mobile.CommonLib.Abstractions.Results;
using DorriBex.Mobile.CommonLib.Attributes;
using DorriBex.Mobile.CommonLib.Droid.Extensions;
using DorriBex.Mobile.CommonLib.Extensions;
using DorriBex.Mobile.CommonLib.Interfaces;

namespace DorriBex.Mobile.Application.User.Droid.Activities.OnStreet;

/// <summary>
/// Implements TimePickerDialog.IOnTimeSetListener so that it can pass itself to the time picker and
/// receive the chosen time in OnTimeSet.
/// </summary>
public class SessionExtensionCreateFragment : FragmentBase, TimePickerDialog.IOnTimeSetListener
{
    private TextView _locationHeadingLabel;
    private CardView _locationCard;
    private TextView _locationIcon;
    private TextView _locationLine;
    private TextView _locationTextField;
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
    private TextView _alarmHeadingLabel;
    private CardView _alarmCard;
    private TextView _alarmIcon;
    private TextView _alarmLine;
    private TextView _alarmButton;
    private TextView _alarmButtonIcon;
    private TextView _alarmErrorLabel;
    private Button _button;
    /// <summary>
    /// Maps each zone button that currently shows a server preset to that preset's details.
    /// OnLoadData rebuilds it. Buttons missing from the map are hidden, and ParkType_Set ignores
    /// them.
    /// </summary>
    private Dictionary<ToggleButton, ZoneButtonDetail> _zoneButtonMaps = [];
    /// <summary>
    /// Nullable so that the first ErrorsUpdate always differs from null and calls UpdateButton.
    /// After that, the button state is only touched when validity flips.
    /// </summary>
    private bool? _isValid;
    /// <summary>
    /// Becomes true once the park-for field gets focus. Until then, an empty or zero park-for
    /// duration still disables Next but shows no error text.
    /// </summary>
    private bool _timeHasEdited;
    /// <summary>
    /// Holds the zone buttons in order 1 to 4. OnCreateView fills it so that OnLoadData can show or
    /// hide all of them in a loop.
    /// </summary>
    private List<ToggleButton> _zoneButtons = [];

    [Inject]
    private readonly IServiceScopeFactory _factory;

    [Inject]
    private readonly IProgressViewFactory _progressViewFactory;

    [Inject]
    private readonly IApiService _apiService;

    [Inject]
    private readonly IClock _clock;

    [Inject]
    private readonly IUserNotificationService _userNotificationService;

    [Inject]
    private readonly IResultProcessorProvider _resultProcessorProvider;

    /// <summary>
    /// When this is still null at View_Initialise, a new model is built from the stored session.
    /// Otherwise the existing model and its choices are shown again.
    /// </summary>
    [InjectNotRequired]
    private SessionExtensionModel _model;

    /// <summary>
    /// Layout inflated by LoadViews.
    /// </summary>
    public static int LayoutResource = 2131493069;

    /// <summary>
    /// Keeps the Home tab highlighted while this screen is shown.
    /// </summary>
    public override PageEnum TabSelected => PageEnum.Home;

    public override View OnCreateView(LayoutInflater inflater, ViewGroup container, Bundle savedInstanceState)
    {
        var view = LoadViews(inflater, container);

        // The list must be filled before View_Initialise, because LoadData calls OnLoadData(null)
        // straight away and that call hides every button in this list.
        _zoneButtons.Add(_zoneButton1);
        _zoneButtons.Add(_zoneButton2);
        _zoneButtons.Add(_zoneButton3);
        _zoneButtons.Add(_zoneButton4);

        View_Initialise();

        // Brings up a numeric keyboard that allows a decimal point, which matches the
        // AllowDecimalPoint parse in the TextChanged handler.
        _timeParkForTextField.InputType = Android.Text.InputTypes.ClassNumber | Android.Text.InputTypes.NumberFlagDecimal;

        return view;
    }

    /// <summary>
    /// Handlers are attached here and detached in OnStop, so they are live only while the fragment
    /// is started. Any new handler needs a matching removal.
    /// </summary>
    public override void OnStart()
    {
        base.OnStart();

        _button.Click += _nextButton_Click;
        _timeParkForTextField.FocusChange += _timeParkForTextField_FocusChange;
        _timeParkForTextField.TextChanged += _timeParkForTextField_TextChanged;
        _timeDurationButton.Click += _timeDurationButton_Click;
        _alarmButton.Click += _alarmButton_Click;
        _parkForButton.Click += _parkForButton_Click;
        _parkUntilButton.Click += _parkUntilButton_Click;
        _timeParkUntilButton.Click += _timeParkUntilButton_Click;
        _zoneButton1.Click += _zoneButton1_Click;
        _zoneButton2.Click += _zoneButton2_Click;
        _zoneButton3.Click += _zoneButton3_Click;
        _zoneButton4.Click += _zoneButton4_Click;

        // ParkButtons_Update resyncs the toggles and field visibility with the model each time the
        // screen starts again.
        View_InitialiseForDisplay();
        ParkButtons_Update();
    }

    private void _alarmButton_Click(object sender, EventArgs e)
    {
        OnAlarmClicked();
    }

    /// <summary>
    /// Each zone and park-mode click follows the same three steps: record which button was pressed,
    /// derive ParkType and its values with ParkType_Set, then redraw with ParkButtons_Update, which
    /// also reruns validation.
    /// </summary>
    private void _zoneButton1_Click(object sender, EventArgs e)
    {
        _model.ParkButtonType = SessionExtensionModel.ParkButtonTypeEnum.ZoneButton1;
        ParkType_Set();
        ParkButtons_Update();
    }

    private void _zoneButton2_Click(object sender, EventArgs e)
    {
        _model.ParkButtonType = SessionExtensionModel.ParkButtonTypeEnum.ZoneButton2;
        ParkType_Set();
        ParkButtons_Update();
    }

    private void _zoneButton3_Click(object sender, EventArgs e)
    {
        _model.ParkButtonType = SessionExtensionModel.ParkButtonTypeEnum.ZoneButton3;
        ParkType_Set();
        ParkButtons_Update();
    }

    private void _zoneButton4_Click(object sender, EventArgs e)
    {
        _model.ParkButtonType = SessionExtensionModel.ParkButtonTypeEnum.ZoneButton4;
        ParkType_Set();
        ParkButtons_Update();
    }

    private void _parkUntilButton_Click(object sender, EventArgs e)
    {
        _model.ParkButtonType = SessionExtensionModel.ParkButtonTypeEnum.ParkUntil;
        ParkType_Set();
        ParkButtons_Update();
    }

    private void _parkForButton_Click(object sender, EventArgs e)
    {
        _model.ParkButtonType = SessionExtensionModel.ParkButtonTypeEnum.ParkFor;
        ParkType_Set();
        ParkButtons_Update();
    }

    /// <summary>
    /// Turns the selected button into a ParkType. The park-for and park-until buttons map directly.
    /// A zone button takes its values from the preset mapped to it. For example, a preset with
    /// Duration 30 sets a 30-minute park-for. A preset without Duration uses its FinishDateTime as
    /// a specific end, so each preset is expected to carry one of the two.
    /// </summary>
    private void ParkType_Set()
    {
        if (_model.ParkButtonType == SessionExtensionModel.ParkButtonTypeEnum.ParkFor)
        {
            _model.ParkType = SessionExtensionModel.ParkTypeEnum.ParkFor;
            return;
        }
        else if (_model.ParkButtonType == SessionExtensionModel.ParkButtonTypeEnum.ParkUntil)
        {
            _model.ParkType = SessionExtensionModel.ParkTypeEnum.ParkUntil;
            return;
        }

        // Any button type other than zone buttons 1 to 3 resolves to zone button 4.
        var button = _model.ParkButtonType == SessionExtensionModel.ParkButtonTypeEnum.ZoneButton1 ? _zoneButton1 : _model.ParkButtonType == SessionExtensionModel.ParkButtonTypeEnum.ZoneButton2 ? _zoneButton2 : _model.ParkButtonType == SessionExtensionModel.ParkButtonTypeEnum.ZoneButton3 ? _zoneButton3 : _zoneButton4;

        // A button with no mapped preset leaves ParkType and the model's values unchanged.
        if (!_zoneButtonMaps.TryGetValue(button, out var zone))
            return;

        if (zone.Duration != null)
        {
            _model.ParkFor_Duration = zone.Duration.Value;
            _model.ParkFor_DurationType = DurationTypeEnum.Minutes;
            _model.ParkType = SessionExtensionModel.ParkTypeEnum.ParkFor;
        }
        else
        {
            _model.ParkUntilSpecific_Time = zone.FinishDateTime!.Value;
            _model.ParkType = SessionExtensionModel.ParkTypeEnum.ParkUntilSpecific;
        }
    }

    /// <summary>
    /// Detaches the handlers attached in OnStart. Removing a handler that is not attached has no
    /// effect in C#.
    /// </summary>
    public override void OnStop()
    {
        base.OnStop();

        _button.Click -= _nextButton_Click;
        _timeParkForTextField.FocusChange -= _timeParkForTextField_FocusChange;
        _timeParkForTextField.TextChanged -= _timeParkForTextField_TextChanged;
        _timeDurationButton.Click -= _timeDurationButton_Click;
        _alarmButton.Click -= _alarmButton_Click;
        _parkForButton.Click -= _parkForButton_Click;
        _parkUntilButton.Click -= _parkUntilButton_Click;
        _timeParkUntilButton.Click -= _timeParkUntilButton_Click;

        _parkForButton.Click -= _parkForButton_Click;
        _parkUntilButton.Click -= _parkUntilButton_Click;
        _zoneButton1.Click -= _zoneButton1_Click;
        _zoneButton2.Click -= _zoneButton2_Click;
        _zoneButton3.Click -= _zoneButton3_Click;
        _zoneButton4.Click -= _zoneButton4_Click;
    }

    /// <summary>
    /// The keyboard is hidden first so that it does not stay over the progress view or the next
    /// screen.
    /// </summary>
    private void _nextButton_Click(object sender, EventArgs e)
    {
        HideKeyboard();
        OnNext();
    }

    private void UpdateButton()
    {
        // A null validity, before the first ErrorsUpdate, counts as invalid and leaves Next
        // disabled.
        _button.Enabled = _isValid.GetValueOrDefault();
    }

    private void NavigateNext()
    {
        // The confirm fragment is pushed after OnNext has registered and filled _model as a
        // contextual service.
        _navigationProvider?.PushView<SessionExtensionConfirmFragment>(true);
    }

    private bool NotificationsEnabled()
    {
        return _userNotificationService.AlarmNotificationsEnabled(Context);
    }

    private void _timeParkUntilButton_Click(object sender, EventArgs e)
    {
        // Opens the picker at the current park-until time in 12-hour mode, because the last
        // argument is false. The chosen time comes back through OnTimeSet, since this fragment is
        // the listener.
        var timePickerDialog = new TimePickerDialog(Context, this, _model.ParkUntil_Time.Hour, _model.ParkUntil_Time.Minute, false);
        timePickerDialog.Show();
    }

    private void _timeDurationButton_Click(object sender, EventArgs e)
    {
        OnTimeDurationClicked();
    }

    /// <summary>
    /// Only the gain of focus counts, so tabbing into the field is enough to start showing duration
    /// errors.
    /// </summary>
    private void _timeParkForTextField_FocusChange(object sender, View.FocusChangeEventArgs e)
    {
        if (e.HasFocus)
            _timeHasEdited = true;
    }

    /// <summary>
    /// Seconds are dropped, because LocalTime is built from hour and minute only. The button label
    /// and validation are refreshed at once.
    /// </summary>
    public void OnTimeSet(TimePicker view, int hourOfDay, int minute)
    {
        _model.ParkUntil_Time = new LocalTime(hourOfDay, minute);
        TimeText_Update();
        ErrorsUpdate();
    }

    /// <summary>
    /// Checks exactly the one toggle that matches ParkButtonType. It then shows the inputs for that
    /// mode: the number field for park-for, the time button for park-until, or a read-only summary
    /// label for a zone preset. It uses Invisible rather than Gone so that the layout does not
    /// shift when the mode changes.
    /// </summary>
    private void ParkButtons_Update()
    {
        _zoneButton1.Checked = _model.ParkButtonType == SessionExtensionModel.ParkButtonTypeEnum.ZoneButton1;
        _zoneButton2.Checked = _model.ParkButtonType == SessionExtensionModel.ParkButtonTypeEnum.ZoneButton2;
        _zoneButton3.Checked = _model.ParkButtonType == SessionExtensionModel.ParkButtonTypeEnum.ZoneButton3;
        _zoneButton4.Checked = _model.ParkButtonType == SessionExtensionModel.ParkButtonTypeEnum.ZoneButton4;
        _parkForButton.Checked = _model.ParkButtonType == SessionExtensionModel.ParkButtonTypeEnum.ParkFor;
        _parkUntilButton.Checked = _model.ParkButtonType == SessionExtensionModel.ParkButtonTypeEnum.ParkUntil;

        if (_model.ParkButtonType == SessionExtensionModel.ParkButtonTypeEnum.ParkFor)
        {
            _timeParkForTextField.Visibility = ViewStates.Visible;
            _timeParkUntilButton.Visibility = ViewStates.Invisible;
            _timeParkUntilButtonIcon.Visibility = ViewStates.Invisible;
            _timeLine2.Visibility = ViewStates.Visible;
            _timeButtonIcon.Visibility = ViewStates.Visible;
            _timeDurationButton.Visibility = ViewStates.Visible;
            _timeDurationLabel.Visibility = ViewStates.Invisible;
        }
        else if (_model.ParkButtonType == SessionExtensionModel.ParkButtonTypeEnum.ParkUntil)
        {
            _timeParkForTextField.Visibility = ViewStates.Invisible;
            _timeParkUntilButton.Visibility = ViewStates.Visible;
            _timeParkUntilButtonIcon.Visibility = ViewStates.Visible;
            _timeLine2.Visibility = ViewStates.Visible;
            _timeButtonIcon.Visibility = ViewStates.Visible;
            _timeDurationButton.Visibility = ViewStates.Visible;
            _timeDurationLabel.Visibility = ViewStates.Invisible;
        }
        else
        {
            _timeParkForTextField.Visibility = ViewStates.Invisible;
            _timeParkUntilButton.Visibility = ViewStates.Invisible;
            _timeParkUntilButtonIcon.Visibility = ViewStates.Invisible;
            _timeLine2.Visibility = ViewStates.Invisible;
            _timeButtonIcon.Visibility = ViewStates.Invisible;
            _timeDurationButton.Visibility = ViewStates.Invisible;
            _timeDurationLabel.Visibility = ViewStates.Visible;

            if (_model.ParkType == SessionExtensionModel.ParkTypeEnum.ParkUntilSpecific)
            {
                // The label shows the preset end time and a friendly form of its date, both
                // relative to today's local date.
                _timeDurationLabel.Text = $"Park Until {_model.ParkUntilSpecific_Time.ToString(_localisationRepository.Time_Format, null)} {_model.ParkUntilSpecific_Time.Date.NiceDate(_clock.LocalDateTime().Date, _localisationRepository.Session_Date_Format, _localisationRepository)}";
            }
            else if (_model.ParkType == SessionExtensionModel.ParkTypeEnum.ParkFor)
            {
                // Interpolating the enum gives its member name, so a 30-minute preset reads as
                // "Park For 30 Minutes". Writing to the hidden field fires TextChanged. Because
                // the mode is not park-for at that point, the handler only reruns ErrorsUpdate.
                _timeDurationLabel.Text = $"Park For {_model.ParkFor_Duration} {_model.ParkFor_DurationType}";
                _timeParkForTextField.Text = _model.ParkFor_Duration.ToString(CultureInfo.InvariantCulture);
            }
        }

        DurationText_Update();
        TimeText_Update();

        if (_model.ParkButtonType == SessionExtensionModel.ParkButtonTypeEnum.ParkFor)
            _timeHeadingLabel.Text = _localisationRepository.Session_Create_ParkForTimeHeading;
        else if (_model.ParkButtonType == SessionExtensionModel.ParkButtonTypeEnum.ParkUntil)
            _timeHeadingLabel.Text = _localisationRepository.Session_Create_ParkUntilTimeHeading;
        else
            _timeHeadingLabel.Text = _localisationRepository.Session_Create_ZonedButtonHeading;

        ErrorsUpdate();
    }

    /// <summary>
    /// The duration is parsed only in park-for mode. In any other mode, text set from code leaves
    /// the model's duration untouched, but validation is still refreshed.
    /// </summary>
    private void _timeParkForTextField_TextChanged(object sender, Android.Text.TextChangedEventArgs e)
    {
        if (_model.ParkButtonType == SessionExtensionModel.ParkButtonTypeEnum.ParkFor)
        {
            // Parses with the invariant culture the field is filled with, then with the current
            // culture. Text that won't parse counts as zero, which ErrorsUpdate then rejects.
            if (decimal.TryParse(_timeParkForTextField.Text, NumberStyles.AllowDecimalPoint, CultureInfo.InvariantCulture, out var duration)
                || decimal.TryParse(_timeParkForTextField.Text, out duration))
            {
                _model.ParkFor_Duration = duration;
            }
            else
            {
                _model.ParkFor_Duration = decimal.Zero;
            }

            TimeText_Update();
        }

        ErrorsUpdate();
    }

    /// <summary>
    /// Only park-until mode shows this button, so in other modes its text is left as it was until
    /// that mode is chosen.
    /// </summary>
    private void TimeText_Update()
    {
        if (_model.ParkButtonType == SessionExtensionModel.ParkButtonTypeEnum.ParkUntil)
            _timeParkUntilButton.Text = _model.ParkUntil_Time.ToString(_localisationRepository.Time_Format, null);
    }

    /// <summary>
    /// Lays the server presets onto the four zone buttons. A normal row fills the next slot (1, 2,
    /// 3, 4). A row marked Expand on slot 1 skips to slot 3, and an expanded row on slot 3 ends the
    /// loop. For example, [expanded, normal, normal] fills slots 1, 3 and 4 and hides slot 2. Once
    /// slot 4 is reached, later rows land on it again and the last one wins.
    /// </summary>
    private void OnLoadData(List<ZoneButtonDetail> buttons)
    {
        // A zero duration shows an empty field rather than "0", so the user types a fresh value.
        if (_model.ParkFor_Duration == decimal.Zero)
            _timeParkForTextField.Text = "";
        else
            _timeParkForTextField.Text = _model.ParkFor_Duration.ToString(CultureInfo.InvariantCulture);

        _zoneButtonMaps.Clear();

        // This path runs when there are no presets, which covers the first synchronous call from
        // LoadData and a failed fetch. All zone buttons are hidden, and a zone selection falls
        // back to park-for.
        if (buttons == null || !buttons.Any())
        {
            foreach (var zoneButton in _zoneButtons)
                zoneButton.Visibility = ViewStates.Gone;

            if (_model.ParkButtonType != SessionExtensionModel.ParkButtonTypeEnum.ParkFor && _model.ParkButtonType != SessionExtensionModel.ParkButtonTypeEnum.ParkUntil)
                _model.ParkButtonType = SessionExtensionModel.ParkButtonTypeEnum.ParkFor;

            ParkType_Set();
            ParkButtons_Update();

            return;
        }

        var button1 = _zoneButton1;

        foreach (var row in buttons)
        {
            _model.ZoneButtons.Add(row);

            button1.SetTitle(row.Title);
            _zoneButtonMaps[button1] = row;

            if (row.Expand.GetValueOrDefault())
            {
                if (button1 == _zoneButton1)
                    button1 = _zoneButton3;
                else if (button1 == _zoneButton3)
                    break;
            }
            else
            {
                if (button1 == _zoneButton1)
                    button1 = _zoneButton2;
                else if (button1 == _zoneButton2)
                    button1 = _zoneButton3;
                else
                    button1 = _zoneButton4;
            }
        }

        // Visibility follows the map, so a slot skipped by an expanded row is also hidden.
        foreach (var zoneButton in _zoneButtons)
        {
            if (!_zoneButtonMaps.ContainsKey(zoneButton))
                zoneButton.Visibility = ViewStates.Gone;
            else
                zoneButton.Visibility = ViewStates.Visible;
        }

        // ensure is valid
        {
            // Checks that the stored choice, for example a server default naming a slot that got
            // no preset, still points at a visible button. The first row always lands on slot 1,
            // so the fallback here picks zone button 1.
            var valid = false;

            if (_model.ParkButtonType == SessionExtensionModel.ParkButtonTypeEnum.ZoneButton1 && _zoneButton1.Visibility == ViewStates.Visible)
                valid = true;
            if (_model.ParkButtonType == SessionExtensionModel.ParkButtonTypeEnum.ZoneButton2 && _zoneButton2.Visibility == ViewStates.Visible)
                valid = true;
            if (_model.ParkButtonType == SessionExtensionModel.ParkButtonTypeEnum.ZoneButton3 && _zoneButton3.Visibility == ViewStates.Visible)
                valid = true;
            if (_model.ParkButtonType == SessionExtensionModel.ParkButtonTypeEnum.ZoneButton4 && _zoneButton4.Visibility == ViewStates.Visible)
                valid = true;
            if (_model.ParkButtonType == SessionExtensionModel.ParkButtonTypeEnum.ParkFor)
                valid = true;
            if (_model.ParkButtonType == SessionExtensionModel.ParkButtonTypeEnum.ParkUntil)
                valid = true;

            if (!valid)
            {
                if (_zoneButton1.Visibility == ViewStates.Visible)
                    _model.ParkButtonType = SessionExtensionModel.ParkButtonTypeEnum.ZoneButton1;
                else if (_zoneButton2.Visibility == ViewStates.Visible)
                    _model.ParkButtonType = SessionExtensionModel.ParkButtonTypeEnum.ZoneButton2;
                else if (_zoneButton3.Visibility == ViewStates.Visible)
                    _model.ParkButtonType = SessionExtensionModel.ParkButtonTypeEnum.ZoneButton3;
                else
                    _model.ParkButtonType = SessionExtensionModel.ParkButtonTypeEnum.ZoneButton4;
            }
        }

        // ParkType_Set must run after any reselection so that the new button's preset values reach
        // the model before the redraw.
        ParkType_Set();

        ParkButtons_Update();
    }

    private View LoadViews(
        LayoutInflater inflater,
        ViewGroup container)
    {
        // attachToRoot is false because the fragment framework adds the returned view to the
        // container itself.
        var rootView = inflater.Inflate(LayoutResource, container, attachToRoot: false);
        LoadViews(rootView);
        return rootView;
    }

    /// <summary>
    /// Binds each field to its view in the inflated layout. Every later method assumes these
    /// lookups succeeded.
    /// </summary>
    private void LoadViews(View rootView)
    {
        _locationHeadingLabel = rootView.FindViewById<TextView>(Resource.Id.locationHeadingLabel);
        _locationCard = rootView.FindViewById<CardView>(Resource.Id.locationCard);
        _locationIcon = rootView.FindViewById<TextView>(Resource.Id.locationIcon);
        _locationLine = rootView.FindViewById<TextView>(Resource.Id.locationLine);
        _locationTextField = rootView.FindViewById<TextView>(Resource.Id.locationTextField);
        _zoneButton1 = rootView.FindViewById<ToggleButton>(Resource.Id.zoneButton1);
        _zoneButton2 = rootView.FindViewById<ToggleButton>(Resource.Id.zoneButton2);
        _zoneButton3 = rootView.FindViewById<ToggleButton>(Resource.Id.zoneButton3);
        _zoneButton4 = rootView.FindViewById<ToggleButton>(Resource.Id.zoneButton4);
        _parkForButton = rootView.FindViewById<ToggleButton>(Resource.Id.parkForButton);
        _parkUntilButton = rootView.FindViewById<ToggleButton>(Resource.Id.parkUntilButton);
        _timeHeadingLabel = rootView.FindViewById<TextView>(Resource.Id.timeHeadingLabel);
        _timeCard = rootView.FindViewById<CardView>(Resource.Id.timeCard);
        _timeIcon = rootView.FindViewById<TextView>(Resource.Id.timeIcon);
        _timeLine = rootView.FindViewById<TextView>(Resource.Id.timeLine);
        _timeParkForTextField = rootView.FindViewById<EditText>(Resource.Id.timeParkForTextField);
        _timeParkUntilButton = rootView.FindViewById<TextView>(Resource.Id.timeParkUntilButton);
        _timeParkUntilButtonIcon = rootView.FindViewById<TextView>(Resource.Id.timeParkUntilButtonIcon);
        _timeLine2 = rootView.FindViewById<TextView>(Resource.Id.timeLine2);
        _timeDurationButton = rootView.FindViewById<TextView>(Resource.Id.timeDurationButton);
        _timeDurationLabel = rootView.FindViewById<TextView>(Resource.Id.timeDurationLabel);
        _timeButtonIcon = rootView.FindViewById<TextView>(Resource.Id.timeButtonIcon);
        _timeErrorLabel = rootView.FindViewById<TextView>(Resource.Id.timeErrorLabel);
        _alarmHeadingLabel = rootView.FindViewById<TextView>(Resource.Id.alarmHeadingLabel);
        _alarmCard = rootView.FindViewById<CardView>(Resource.Id.alarmCard);
        _alarmIcon = rootView.FindViewById<TextView>(Resource.Id.alarmIcon);
        _alarmLine = rootView.FindViewById<TextView>(Resource.Id.alarmLine);
        _alarmButton = rootView.FindViewById<TextView>(Resource.Id.alarmButton);
        _alarmButtonIcon = rootView.FindViewById<TextView>(Resource.Id.alarmButtonIcon);
        _alarmErrorLabel = rootView.FindViewById<TextView>(Resource.Id.alarmErrorLabel);
        _button = rootView.FindViewById<Button>(Resource.Id.Button);
    }

    /// <summary>
    /// When there is no model yet, it builds one from the stored session: location, start, existing
    /// end, and the end instant when a UTC end exists. The park-until default is one hour past the
    /// current end. For example, an end at 23:30 on Monday gives 00:30 on Tuesday. It then writes
    /// the static labels, refreshes the derived text and validation, and starts LoadData.
    /// </summary>
    private void View_Initialise()
    {
        if (_model == null)
        {
            _model = new SessionExtensionModel();

            using (var scope = _factory.CreateScope())
            {
                var scopedServices = scope.ServiceProvider;
                var dbRepository = scopedServices.GetRequiredService<IDBRepository>();

                var session = dbRepository.Session_Get(_model.SessionGuid);

                _model.Location = session.Location!;
                _model.StartDateTime = session.StartTimeLocal;
                if (session.EndTimeUTC.HasValue)
                    _model.FinishInstant = session.EndTimeUTC.Value;
                // The session's local end time must be present, because .Value on an empty
                // nullable throws.
                _model.ExistingFinishDateTime = session.EndTimeLocal!.Value;

                var hoursFinishLocal = session.EndTimeLocal!.Value.PlusHours(1);

                _model.ParkFor_DurationType = DurationTypeEnum.Hours;
                // Only hour and minute are kept, so any seconds in the stored end time are
                // dropped.
                _model.ParkUntil_Time = new LocalTime(hoursFinishLocal.TimeOfDay.Hour, hoursFinishLocal.TimeOfDay.Minute);
                _model.ParkUntil_Day = hoursFinishLocal.DayOfWeek;
            }
        }

        _button.SetTitle(_localisationRepository.Session_Extension_Next_Button);
        _locationHeadingLabel.Text = _localisationRepository.Session_Extension_LocationHeading;
        _locationTextField.Text = _model.Location;
        _parkForButton.SetTitle(_localisationRepository.Session_Extension_ParkFor_Button);
        _parkUntilButton.SetTitle(_localisationRepository.Session_Extension_ParkUntil_Button);
        _timeHeadingLabel.Text = _localisationRepository.Session_Extension_TimeHeading;
        DurationText_Update();
        TimeText_Update();
        _alarmHeadingLabel.Text = _localisationRepository.Session_Extension_AlarmHeading;

        if (_model.ParkFor_Duration == decimal.Zero)
            _timeParkForTextField.Text = "";
        else
            _timeParkForTextField.Text = _model.ParkFor_Duration.ToString(CultureInfo.InvariantCulture);

        AlarmText_Update();
        ErrorsUpdate();

        LoadData();
    }

    /// <summary>
    /// Run from OnStart so that the toolbar heading and back button are restored each time this
    /// screen becomes visible again.
    /// </summary>
    private void View_InitialiseForDisplay()
    {
        _toolBarProvider?.Heading_Set(_localisationRepository.Session_Extension_Heading);
        _toolBarProvider?.ToolBar_LeftButton(ButtonTypeEnum.Back);
    }

    /// <summary>
    /// The alarm button shows the localised description of the selected alarm type.
    /// </summary>
    private void AlarmText_Update()
    {
        _alarmButton.SetTitle(AlarmTypeGuid.GetDescription(_model.AlarmType, _localisationRepository));
    }

    /// <summary>
    /// In park-for mode the button shows the duration unit. In the other modes it shows the date of
    /// the chosen weekday, counted from today. For example, if today is Wednesday and ParkUntil_Day
    /// is Friday, it shows this Friday's date.
    /// </summary>
    private void DurationText_Update()
    {
        if (_model.ParkType == SessionExtensionModel.ParkTypeEnum.ParkFor)
        {
            _timeDurationButton.SetTitle(DurationTypeGuid.GetDescription(_model.ParkFor_DurationType, _localisationRepository));
        }
        else
        {
            // both ParkUntil and ParkZoned

            var now = _clock.LocalDateTime();
            var date = now;

            // NodaTime's Next always moves at least one day forward, so this check keeps today's
            // date when today is already the chosen weekday.
            if (date.DayOfWeek != _model.ParkUntil_Day)
                date = date.Next(_model.ParkUntil_Day);

            _timeDurationButton.SetTitle(date.Date.NiceDate(_clock.LocalDateTime().Date, _localisationRepository.Session_Date_Format, _localisationRepository));
        }
    }

    /// <summary>
    /// Works out validity from the model's effective extension length in minutes. A length of zero
    /// or less is invalid. So is an alarm whose lead time, taken from the alarm enum's numeric
    /// value, is at least the length. For example, a 20-minute extension with a 30-minute alarm
    /// fails, because 30 &gt;= 20.
    /// </summary>
    private void ErrorsUpdate()
    {
        var isValid = true;

        var durationInMinutes = _model.EffectiveDurationInMinutes(_clock);

        if (durationInMinutes <= 0)
        {
            if (_model.ParkType == SessionExtensionModel.ParkTypeEnum.ParkFor)
            {
                // A park-for duration the user has not yet touched is still invalid, but its error
                // text stays blank so that a fresh screen does not open with an error.
                if (_timeHasEdited)
                    _timeErrorLabel.Text = _localisationRepository.Session_Create_Time_Invalid;
                else
                    _timeErrorLabel.Text = "";
            }
            else
            {
                _timeErrorLabel.Text = _localisationRepository.Session_Create_Time_Invalid;
            }

            isValid = false;
        }
        else
        {
            _timeErrorLabel.Text = "";
        }

        // Cleared up front so that an alarm message does not linger while the duration itself is
        // invalid.
        _alarmErrorLabel.Text = "";

        if (durationInMinutes > 0)
        {
            var alarmDurationInMinutes = (int)_model.AlarmType;

            if (alarmDurationInMinutes >= durationInMinutes)
            {
                _alarmErrorLabel.Text = _localisationRepository.Session_Create_Alarm_Invalid;
                isValid = false;
            }
            else if (alarmDurationInMinutes > 0)
            {
                // Both notification messages only inform the user. Neither changes isValid, so
                // Next stays enabled with an alarm set even when notifications are off.
                if (!NotificationsEnabled())
                    _alarmErrorLabel.Text = _localisationRepository.Alarm_Notifications_Disabled;
                else
                    _alarmErrorLabel.Text = _localisationRepository.Alarm_Notifications_Warning;
            }
        }

        // UpdateButton runs only when validity changes, or on the first call while _isValid is
        // still null.
        if (_isValid != isValid)
        {
            _isValid = isValid;
            UpdateButton();
        }
    }

    /// <summary>
    /// In park-for mode this offers the duration units. In the other modes it offers the next six
    /// days starting today. The choice comes back through Duration_Selected or Day_Selected.
    /// </summary>
    private void OnTimeDurationClicked()
    {
        HideKeyboard();

        if (_model.ParkType == SessionExtensionModel.ParkTypeEnum.ParkFor)
        {
            _navigationProvider?.PopupView<SelectDictionaryDialogFragment>(true, f =>
            {
                f.AddItem(DurationTypeGuid.Minutes, DurationTypeGuid.GetDescription(DurationTypeEnum.Minutes, _localisationRepository));
                f.AddItem(DurationTypeGuid.Hours, DurationTypeGuid.GetDescription(DurationTypeEnum.Hours, _localisationRepository));
                f.AddItem(DurationTypeGuid.Days, DurationTypeGuid.GetDescription(DurationTypeEnum.Days, _localisationRepository));
                f.Initialise(_localisationRepository.Session_Create_Duration_Choose_Heading, _localisationRepository.Session_Create_Duration_Choose_Cancel, Duration_Selected);
            });
        }
        else
        {
            _navigationProvider?.PopupView<SelectDictionaryDialogFragment>(true, f =>
            {
                // The date is read when the popup is built, so the list always starts from the
                // current day.
                var date = _clock.LocalDateTime().Date;

                for (var i = 0; i < 6; i++)
                {
                    var newDate = date.PlusDays(i);
                    var dayOfWeek = (int)newDate.DayOfWeek;

                    // Encodes the IsoDayOfWeek number, 1 to 7, as the last hex digit of a GUID.
                    // For example, Wednesday (3) becomes all zeros ending in 3. Day_Selected
                    // reverses this.
                    var dayOfWeekGuid = Guid.Parse($"00000000-0000-0000-0000-00000000000{dayOfWeek}");

                    f.AddItem(dayOfWeekGuid, newDate.NiceDate(date, _localisationRepository.Session_Date_Format, _localisationRepository));
                }

                f.Initialise(_localisationRepository.Session_Create_Duration_Choose_Heading, _localisationRepository.Session_Create_Duration_Choose_Cancel, Day_Selected);
            });
        }
    }

    private void Duration_Selected(Guid guid, string name)
    {
        _model.ParkFor_DurationType = DurationTypeGuid.GetEnum(guid);
        DurationText_Update();
        ErrorsUpdate();
    }

    private void Day_Selected(Guid guid, string name)
    {
        // The "N" format gives 32 hex digits with no dashes, so index 31 is the final digit. For
        // example, a GUID ending in 5 gives Friday.
        var dayOfWeek = int.Parse(guid.ToString("N")[31..]);

        _model.ParkUntil_Day = (IsoDayOfWeek)dayOfWeek;
        DurationText_Update();
        ErrorsUpdate();
    }

    /// <summary>
    /// Counts the whole minutes from now to the new finish, which is the current finish plus the
    /// effective extension. It offers None plus only the alarm lead times strictly shorter than
    /// that. For example, 25 remaining minutes offers None, 5, 10 and 15.
    /// </summary>
    private void OnAlarmClicked()
    {
        HideKeyboard();

        _navigationProvider?.PopupView<SelectDictionaryDialogFragment>(true, f =>
        {
            var minutesUntilFinish = _model.EffectiveDurationInMinutes(_clock);
            var finishInstant = _model.FinishInstant.Plus(Duration.FromMinutes(minutesUntilFinish));
            var currentInstant = _clock.GetCurrentInstant();
            // Rounding down keeps an alarm from being offered when only part of its last minute is
            // left.
            var remaining = (int)Math.Floor((finishInstant - currentInstant).TotalMinutes);

            f.AddItem(AlarmTypeGuid.None, AlarmTypeGuid.GetDescription(AlarmTypeGuid.None, _localisationRepository));

            if (remaining > 5)
                f.AddItem(AlarmTypeGuid.Minutes5, AlarmTypeGuid.GetDescription(AlarmTypeGuid.Minutes5, _localisationRepository));

            if (remaining > 10)
                f.AddItem(AlarmTypeGuid.Minutes10, AlarmTypeGuid.GetDescription(AlarmTypeGuid.Minutes10, _localisationRepository));

            if (remaining > 15)
                f.AddItem(AlarmTypeGuid.Minutes15, AlarmTypeGuid.GetDescription(AlarmTypeGuid.Minutes15, _localisationRepository));

            if (remaining > 30)
                f.AddItem(AlarmTypeGuid.Minutes30, AlarmTypeGuid.GetDescription(AlarmTypeGuid.Minutes30, _localisationRepository));

            if (remaining > 60)
                f.AddItem(AlarmTypeGuid.Minutes60, AlarmTypeGuid.GetDescription(AlarmTypeGuid.Minutes60, _localisationRepository));

            f.Initialise(_localisationRepository.Session_Extension_Alarm_Choose_Heading, _localisationRepository.Session_Extension_Alarm_Choose_Cancel, Alarm_Selected);
        });
    }

    /// <summary>
    /// The chosen alarm is revalidated at once, since its lead time may now be too long for the
    /// duration.
    /// </summary>
    private void Alarm_Selected(Guid guid, string name)
    {
        _model.AlarmType = AlarmTypeGuid.GetEnum(guid);
        AlarmText_Update();
        ErrorsUpdate();
    }

    /// <summary>
    /// Runs the extension request on a background thread behind a progress view, with a minimum run
    /// time of one second. If the result processor rejects the response, it stops there. Otherwise
    /// it handles the reply on the UI thread, and the finally block dismisses the progress view on
    /// every path.
    /// </summary>
    private void OnNext()
    {
        var progress = _progressViewFactory.Create(_localisationRepository.Session_Extension_PleaseWait);
        progress.Show();

        _threadManager.RunOnBackgroundThread(async () =>
        {
            try
            {
                HttpCallMobileResult<SessionZonedExtensionResponse> result;

                using (new AppMinExecTime(RelativeTimesMs._1Second))
                {
                    result = await _apiService.SessionExtensionAsync(_model, _clock);

                    if (!_resultProcessorProvider.ProcessApiServiceResponseResult(result))
                        return;
                }

                await _threadManager.RunOnUiThreadAsync(() =>
                {
                    var durationProcessed = false;

                    // A duration error is shown under the time section. A generic error is shown
                    // in an alert. Either one stops navigation, and both can appear together.
                    if (!string.IsNullOrEmpty(result.Response.DurationError))
                    {
                        _timeErrorLabel.Text = result.Response.DurationError;
                        durationProcessed = true;
                    }

                    if (!string.IsNullOrEmpty(result.Response.GenericError))
                    {
                        _alertViewFactory.CreateOk(_localisationRepository.Error_Title, result.Response.GenericError).Show();
                        return;
                    }

                    if (durationProcessed)
                        return;

                    // The same model object is registered before its fields are set, so the
                    // confirm screen sees every value assigned below.
                    _diContext.RegisterContextualService<SessionExtensionModel>(_model);

                    _model.TotalCost = result.Response.TotalCost;
                    _model.ExpireInstant = result.Response.ExpireInstant;
                    _model.SessionExtensionGuid = result.Response.SessionExtensionGuid;
                    // Any fractional minutes in the server's duration are dropped by the int cast.
                    _model.NewDuration = TimeSpan.FromMinutes((int)result.Response.DurationInMinutes);
                    _model.StartDateTime = result.Response.StartDateTime;
                    _model.FinishDateTime = result.Response.FinishDateTime;
                    _model.FinishInstant = result.Response.FinishInstant;
                    _model.SpecialEventInfo = result.Response.SpecialEventInfo;

                    // Panels and rates are cleared first so that pressing Next again replaces the
                    // previous reply's lists instead of adding to them.
                    _model.Panels.Clear();
                    _model.Rates.Clear();

                    _model.MakePaymentModel = new MakePaymentModel();
                    _model.MakePaymentModel.TotalCost = result.Response.PaymentDetails.TotalCost;
                    _model.MakePaymentModel.PaymentTypes = result.Response.PaymentDetails.PaymentTypes;

                    foreach (var panel in result.Response.Panels)
                    {
                        var panelModel = new SessionPanelModel();

                        panelModel.Heading = panel.Heading;
                        panelModel.Color = panel.Color;
                        panelModel.Icon = panel.Icon;
                        // Each panel message must be non-null, as the null-forgiving operator
                        // assumes.
                        panelModel.Message = new LocalisedMessageModel(panel.Message!);

                        _model.Panels.Add(panelModel);
                    }

                    // Rates may be missing from the reply and are then left empty. Panels are
                    // iterated without a null check.
                    if (result.Response.Rates != null)
                    {
                        foreach (var rate in result.Response.Rates)
                        {
                            var rateModel = new SessionRateModel();

                            rateModel.Text = rate.Text;
                            rateModel.Amount = rate.Amount;

                            _model.Rates.Add(rateModel);
                        }
                    }

                    NavigateNext();
                });
            }
            finally
            {
                progress.Dismiss();
            }
        });
    }

    /// <summary>
    /// Calls OnLoadData(null) first so that the screen shows the no-preset fallback at once, then
    /// fetches the zone info in the background. A failed fetch runs the same fallback again on the
    /// UI thread. On success, the server defaults are applied only while CanBeInitialised is set,
    /// and then the presets are laid out.
    /// </summary>
    private void LoadData()
    {
        OnLoadData(null);

        var progress = _progressViewFactory.Create(_localisationRepository.Session_Create_PleaseWait);
        progress.Show();

        _threadManager.RunOnBackgroundThread(async () =>
        {
            try
            {
                HttpCallMobileResult<ZoneInfoResponse> result;

                using (new AppMinExecTime(RelativeTimesMs._1Second))
                {
                    result = await _apiService.ZoneInfoGet(_model.SessionGuid);

                    if (!_resultProcessorProvider.ProcessApiServiceResponseResult(result))
                    {
                        _threadManager.RunOnUiThread(() => OnLoadData(null));
                        return;
                    }
                }

                await _threadManager.RunOnUiThreadAsync(() =>
                {
                    var response = result.Response;

                    if (_model.CanBeInitialised)
                    {
                        if (response.DefaultDuration != null)
                            _model.ParkFor_Duration = response.DefaultDuration.Value;

                        // Minutes is checked after Hours, so when both default flags are true the
                        // unit ends up as minutes.
                        if (response.DefaultHours.GetValueOrDefault())
                            _model.ParkFor_DurationType = DurationTypeEnum.Hours;

                        if (response.DefaultMinutes.GetValueOrDefault())
                            _model.ParkFor_DurationType = DurationTypeEnum.Minutes;

                        if (response.DefaultParkUntilTime.HasValue)
                            _model.ParkUntil_Time = new LocalTime(response.DefaultParkUntilTime.Value.Hour, response.DefaultParkUntilTime.Value.Minute);

                        if (response.DefaultDayOfWeek.HasValue)
                            _model.ParkUntil_Day = response.DefaultDayOfWeek.Value;

                        // The server's numeric button value is cast straight to the button enum.
                        // OnLoadData then moves it to a visible button if the slot it names got no
                        // preset.
                        if (response.DefaultButton.HasValue)
                            _model.ParkButtonType = (SessionExtensionModel.ParkButtonTypeEnum)response.DefaultButton.Value;

                        // Clearing the flag means later reloads keep the user's choices rather
                        // than reapplying the server defaults.
                        _model.CanBeInitialised = false;
                    }

                    // A null response or a null button list takes the no-preset path in
                    // OnLoadData.
                    OnLoadData(result.Response?.Buttons);
                });
            }
            finally
            {
                progress.Dismiss();
            }
        });
    }
}
