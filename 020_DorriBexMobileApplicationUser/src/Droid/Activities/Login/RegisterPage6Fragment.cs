/*
 * Gathers a vehicle's display name, plate, country, state, type, Lpr flag and optional temporary
 * expiry date during registration, checks them as the user types, and submits them to the API.
 * OnCreateView finds the input views once and seeds them from a shared VehicleModel. Each input
 * callback writes into that model and then calls ErrorsUpdate, which recomputes every field
 * indicator and enables Next only while the model is valid. Pop-up selection dialogs report
 * choices back through the *_Selected callbacks. Next sends a VehicleAddRequest on a background
 * thread, caches the returned vehicle locally if it is not already stored, and navigates home,
 * while Skip navigates home at once.
 */
using System;
using System.Linq;
using Android.App;
using Android.OS;
using Android.Views;
using Android.Widget;
using Microsoft.Extensions.DependencyInjection;
using NodaTime;
using NodaTime.Extensions;
using DorriBex.CommonLib.Enumerations;
using DorriBex.Common.Mobile.Application.UserLib.Enumerations;
using DorriBex.Common.Mobile.Application.UserLib.Guids;
using DorriBex.Common.Mobile.Application.UserLib.Messages.Vehicle;
using DorriBex.Mobile.Application.User.Common;
using DorriBex.Mobile.Application.User.Common.DAL.DO;
using DorriBex.Mobile.Application.User.Common.Enumerations;
using DorriBex.Mobile.Application.User.Common.Interfaces;
using DorriBex.Mobile.Application.User.Common.Models.OnStreet;
using DorriBex.Mobile.Application.User.Common.Utilities;
using DorriBex.Mobile.Application.User.Droid.Activities.Base;
using DorriBex.Mobile.Application.User.Droid.Utilities;
using DorriBex.Mobile.Application.User.Droid.Views;
using DorriBex.Mobile.CommonLib.Abstractions.Interfaces;
using DorriBex.Mobile.CommonLib.Abstractions.Results;
using DorriBex.Mobile.CommonLib.Attributes;
using DorriBex.Mobile.CommonLib.Droid.Extensions;
using DorriBex.Mobile.CommonLib.Extensions;
using DorriBex.Mobile.CommonLib.Interfaces;

namespace DorriBex.Mobile.Application.User.Droid.Activities.Login;

/// <summary>
/// Registration step for adding a first vehicle. It implements IOnDateSetListener so the fragment
/// itself receives the date picker's result in OnDateSet.
/// </summary>
public class RegisterPage6Fragment : FragmentBase, DatePickerDialog.IOnDateSetListener
{
    public static int LayoutResource = Resource.Layout.RegisterPage6;
    
    [Inject]
    private readonly IProgressViewFactory _progressViewFactory;
    
    [Inject]
    private readonly IApiService _apiService;
    
    [Inject]
    private readonly IClock _clock;
    
    [Inject]
    private readonly IResultProcessorProvider _resultProcessorProvider;
    
    [Inject]
    private readonly IServiceScopeFactory _factory;
    
    /// <summary>
    /// May be left unset by injection. In that case View_Initialise creates a fresh model whose
    /// country defaults to the user's saved country setting.
    /// </summary>
    [InjectNotRequired]
    protected VehicleModel _model;
    
    private TextInputView? _displayNameInput;
    private TextInputView? _numberInput;
    private DropDownInputView? _countryInput;
    private DropDownInputView? _stateInput;
    private DropDownInputView? _typeInput;
    private SwitchInputView? _lprInput;
    private TextView? _preAuthLabel;
    private SwitchInputView? _tempInput;
    private DateInputView? _expiryInput;
    private Button? _nextButton;
    private Button? _skipButton;
    /// <summary>
    /// Starts as null, so the first ErrorsUpdate always differs from it and pushes an enabled state
    /// to the Next button.
    /// </summary>
    private bool? _isValid;
    
    public override PageEnum TabSelected => PageEnum.Payment;

    public RegisterPage6Fragment()
    {
    }

    public override View? OnCreateView(LayoutInflater inflater, ViewGroup container, Bundle savedInstanceState)
    {
        var rootView = LoadViews(inflater, container);
        
        // Must run after LoadViews, because it dereferences the view fields that LoadViews
        // assigns.
        View_Initialise();

        _nextButton.Text = _localisationRepository.Login_Register_Page6_Next_Button;
        
        return rootView;
    }
    
    public override void OnStart()
    {
        base.OnStart();
        
        // Handlers are added here and removed in OnStop. The pairing keeps each button at one
        // subscription across repeated start/stop cycles.
        _nextButton.Click += _nextButton_Click; 
        _skipButton.Click += _skipButton_Click; 
        
        View_InitialiseForDisplay();
    }

    private void _skipButton_Click(object? sender, EventArgs e)
    {
        OnSkip();
    }

    private void _nextButton_Click(object? sender, EventArgs e)
    {
        OnNext();
    }

    public override void OnStop()
    {
        base.OnStop();

        _nextButton.Click -= _nextButton_Click;
        _skipButton.Click -= _skipButton_Click;
    }

    private void UpdateButton()
    {
        // A null validity means no check has run yet, and it is treated as invalid, so the button
        // stays disabled.
        _nextButton.Enabled = _isValid.GetValueOrDefault();
    }

    private void Navigate_Forward()
    {
        _navigationProvider?.Navigate_Home();
    }
    
    private void _date_Clicked()
    {
        HideKeyboard();

        // Opens the picker on the chosen expiry date, or on today's local date when none has been
        // chosen yet.
        LocalDate date = _model.ExpiryDateLocal ?? _clock.LocalDateTime().Date;
        
        // Android's DatePickerDialog takes zero-based months while NodaTime's LocalDate uses 1 to
        // 12. For example, 15 March is passed as month 2.
        DatePickerDialog dialog = new DatePickerDialog(this.Context, this, date.Year, date.Month - 1, date.Day);
        dialog.Show();
    }
    
    public void OnDateSet(DatePicker view, int year, int month, int dayOfMonth)
    {
        // Converts back from the picker's zero-based month, so month 2 from the dialog becomes
        // March.
        LocalDate date = new LocalDate(year, month + 1, dayOfMonth);
        
        _model.ExpiryDateLocal = date;
        _expiryInput.UpdateValue(date);

        // Revalidates straight away so a date before today is flagged as soon as it is picked.
        ErrorsUpdate();
    }

    /// <summary>
    /// Shows the expiry field only for temporary vehicles. ErrorsUpdate calls this on every pass,
    /// so visibility follows the switch.
    /// </summary>
    private void TemporaryUpdated()
    {
        if (_model.Temporary)
        {
            _expiryInput.Visibility = ViewStates.Visible;
        }
        else
        {
            _expiryInput.Visibility = ViewStates.Gone;
        }
    }

    private View LoadViews(LayoutInflater inflater, ViewGroup container)
    {
        // attachToRoot is false because the returned view is handed back from OnCreateView rather
        // than attached here.
        var rootView = inflater.Inflate(LayoutResource, container, false);

        LoadViews(rootView);

        return rootView;
    }
    
    private void LoadViews(View rootView)
    {
        _displayNameInput = rootView.FindViewById<TextInputView>(Resource.Id.View_DisplayName);
        _numberInput = rootView.FindViewById<TextInputView>(Resource.Id.View_Plate);
        _countryInput = rootView.FindViewById<DropDownInputView>(Resource.Id.View_Country);
        _stateInput = rootView.FindViewById<DropDownInputView>(Resource.Id.View_State);
        _typeInput = rootView.FindViewById<DropDownInputView>(Resource.Id.View_Type);
        _lprInput = rootView.FindViewById<SwitchInputView>(Resource.Id.View_Lpr);
        _preAuthLabel = rootView.FindViewById<TextView>(Resource.Id.Label_PreAuth);
        _tempInput = rootView.FindViewById<SwitchInputView>(Resource.Id.View_Temp);
        _expiryInput = rootView.FindViewById<DateInputView>(Resource.Id.View_Expiry);
        _nextButton = rootView.FindViewById<Button>(Resource.Id.Button_Next);
        _skipButton = rootView.FindViewById<Button>(Resource.Id.Button_Skip);
    }
    
    private void View_Initialise()
    {
        // A missing model is replaced with an empty one, so the SetInitialValues calls below can
        // read its properties.
        if (_model == null)
        {
            _model = new VehicleModel();
            _model.Country = _settingsRepository.User_Country;
        }

        _nextButton.SetTitle(_localisationRepository.Login_Register_Page6_Next_Button);
        _skipButton.SetTitle(_localisationRepository.Login_Register_Page6_Skip_Button);

        _displayNameInput.SetInitialValues(
            _localisationRepository.Vehicle_Add_DisplayName, 
            _model.DisplayName, 
            _displayName_TextChanged);
        
        _numberInput.SetInitialValues(
            _localisationRepository.Vehicle_Add_Plate, 
            _model.Plate, 
            _number_TextChanged);

        _countryInput.SetInitialValues(
            _localisationRepository.Vehicle_Add_Country, 
            _model.Country.GetDescription(_localisationRepository),
            _country_Clicked);

        _stateInput.SetInitialValues(
            _localisationRepository.Vehicle_Add_State, 
            _model.State,  
            _state_Clicked);

        _typeInput.SetInitialValues(
            _localisationRepository.Vehicle_Add_Type, 
            _model.Type.ToString(),
            _type_Clicked);

        _lprInput.SetInitialValues(
            _localisationRepository.Vehicle_Add_Lpr, 
            _model.Lpr,
            _lpr_Clicked);

        _tempInput.SetInitialValues(
            _localisationRepository.Vehicle_Add_Temporary, 
            _model.Temporary,
            _temporary_Clicked);

        _expiryInput.SetInitialValues(
            _localisationRepository.Vehicle_Add_Expiry,
            _model.ExpiryDateLocal,
            _date_Clicked,
            _localisationRepository,
            "No Expiry");

        _preAuthLabel.Text = _localisationRepository.Vehicle_PreAuth_Instructions;
        
        ErrorsUpdate();
    }
    
    private void View_InitialiseForDisplay()
    {
        _toolBarProvider?.Heading_Set(_localisationRepository.Login_Register_Page6_Heading);
        _toolBarProvider?.ToolBar_LeftButton(ButtonTypeEnum.None);
    }

    private void _number_TextChanged(string? text)
    {
        if (_model != null)
        {
            // A null text is stored as an empty string, so the Length checks in ErrorsUpdate never
            // meet null.
            _model.Plate = text ?? "";
        }

        ErrorsUpdate();
    }
    
    private void _displayName_TextChanged(string? text)
    {
        if (_model != null)
        {
            _model.DisplayName = text ?? "";
        }

        ErrorsUpdate();
    }
    
    private void _lpr_Clicked(bool isChecked)
    {
        if (_model != null)
        {
            _model.Lpr = isChecked;
        }
        
        // There is no ErrorsUpdate call here because the Lpr value has no validation rule.
        HideKeyboard();
    }
    
    private void _temporary_Clicked(bool isChecked)
    {
        if (_model != null)
        {
            _model.Temporary = isChecked;
        }
        
        HideKeyboard();
        ErrorsUpdate();
    }
    
    private void _country_Clicked()
    {
        HideKeyboard();

        // Fills the dialog with every entry from CountryGuid.ToDictionary, keyed by its guid, so
        // Country_Selected can rebuild a CountryGuid from the choice.
        _navigationProvider?.PopupView<SelectDictionaryDialogFragment>(true, c =>
        {
            foreach (var kvp in CountryGuid.ToDictionary(_localisationRepository))
            {
                c.AddItem(kvp.Key.ToGuid(), kvp.Value);
            }

            c.Initialise(_localisationRepository.Login_Register_Country_Choose_Heading, 
                         _localisationRepository.Login_Register_Country_Choose_Cancel,
                         Country_Selected);
        });
    }

    private void Country_Selected(Guid guid, string name)
    {
        if (_model != null)
        {
            var country = new CountryGuid(guid);

            // The state is reset only when the country actually changes, so picking the same
            // country again keeps the user's state.
            if (_model.Country != country)
            {
                _model.Country = country;

                string statesString = String.Empty;

                if (_model.Country == CountryGuid.Australia)
                {
                    statesString = _localisationRepository.Country_Australia_States;
                }
                else if (_model.Country == CountryGuid.USA)
                {
                    statesString = _localisationRepository.Country_USA_States;
                }
                else if (_model.Country == CountryGuid.Canada)
                {
                    statesString = _localisationRepository.Country_Canada_States;
                }

                // Resets the state to the first entry of the comma-separated list. For a country
                // outside the three branches, statesString stays empty and Split gives a single
                // empty string. State then becomes "", and ErrorsUpdate reports it as missing.
                _model.State = statesString.Split(",").First( );
            }
        }

        ErrorsUpdate();
    }
    
    private void _state_Clicked()
    {
        HideKeyboard();

        _navigationProvider?.PopupView<SelectDictionaryDialogFragment>(true, c =>
        {
            string statesString = String.Empty;
            
            if (_model != null)
            {
                if (_model.Country == CountryEnum.Australia)
                {
                    statesString = _localisationRepository.Country_Australia_States;
                }
                else if (_model.Country == CountryEnum.USA)
                {
                    statesString = _localisationRepository.Country_USA_States;
                }
                else if (_model.Country == CountryEnum.Canada)
                {
                    statesString = _localisationRepository.Country_Canada_States;
                }
            }

            // Every item is added with Guid.Empty, so State_Selected relies on the item's name
            // rather than its guid.
            var states = statesString.Split(",");

            foreach (var state in states)
            {
                c.AddItem(Guid.Empty, state);
            }

            c.Initialise(_localisationRepository.Login_Register_State_Choose_Heading, 
                         _localisationRepository.Login_Register_State_Choose_Cancel,
                         State_Selected);
        });
    }

    private void State_Selected(Guid guid, string name)
    {
        if (_model != null)
        {
            // The chosen display name is stored as the state value exactly as it appears in the
            // list.
            _model.State = name;
        }
        
        ErrorsUpdate();
    }
    
    private void _type_Clicked()
    {
        HideKeyboard();

        _navigationProvider?.PopupView<SelectDictionaryDialogFragment>(true, c =>
        {
            // Only these four types are offered. Unknown never appears, so any pick from this
            // dialog passes the type check in ErrorsUpdate.
            c.AddItem(VehicleTypeGuid.Car.ToGuid(), VehicleTypeEnum.Car.GetDescription(_localisationRepository));
            c.AddItem(VehicleTypeGuid.Bike.ToGuid(), VehicleTypeEnum.Bike.GetDescription(_localisationRepository));
            c.AddItem(VehicleTypeGuid.Truck.ToGuid(), VehicleTypeEnum.Truck.GetDescription(_localisationRepository));
            c.AddItem(VehicleTypeGuid.Other.ToGuid(), VehicleTypeEnum.Other.GetDescription(_localisationRepository));

            c.Initialise(_localisationRepository.Login_Register_State_Choose_Heading,
                         _localisationRepository.Login_Register_State_Choose_Cancel,
                         Type_Selected);
        });
    }

    private void Type_Selected(Guid guid, string name)
    {
        if (_model != null)
        {
            // Rebuilds the type from the selected item's guid, which matches one of the four guids
            // added above.
            _model.Type = new VehicleTypeGuid(guid);
        }
        
        ErrorsUpdate();
    }
    
    /// <summary>
    /// Recomputes every field's indicator and the overall validity. A field the user has not yet
    /// edited is shown in its Default state rather than Invalid, but it still counts as invalid. A
    /// fresh form therefore keeps Next disabled without showing error text.
    /// </summary>
    private void ErrorsUpdate()
    {
        bool isValid = true;

        // The switches have no rules, so any indicator on them is cleared on every pass.
        _lprInput.ErrorSet();
        _tempInput.ErrorSet();
        
        if (_model != null)
        {
            // The display name needs at least two characters: "A" fails and "AB" passes.
            if (_model.DisplayName.Length < 2)
            {
                if (_displayNameInput.HasEdited)
                {
                    _displayNameInput.ErrorSet(_localisationRepository.Vehicle_DisplayName_Invalid, InputIndicatorEnum.Invalid);
                }
                else
                {
                    _displayNameInput.ErrorSet("", InputIndicatorEnum.Default);
                }

                isValid = false;
            }
            else
            {
                _displayNameInput.ErrorSet();
            }
            
            // The plate needs at least one character.
            if (_model.Plate.Length < 1)
            {
                if (_numberInput.HasEdited)
                {
                    _numberInput.ErrorSet(_localisationRepository.Vehicle_Plate_Invalid, InputIndicatorEnum.Invalid);
                }
                else
                {
                    _numberInput.ErrorSet("", InputIndicatorEnum.Default);
                }

                isValid = false;
            }
            else
            {
                _numberInput.ErrorSet();
            }
            
            // The country has no rule here. It always shows its localised description with a Valid
            // indicator.
            _countryInput.ErrorSet(_model.Country.GetDescription(_localisationRepository), "", InputIndicatorEnum.Valid);
            
            if (String.IsNullOrEmpty(_model.State))
            {
                if (_stateInput.HasEdited)
                {
                    _stateInput.ErrorSet(_model.State, _localisationRepository.Vehicle_State_Invalid, InputIndicatorEnum.Invalid);
                }
                else
                {
                    _stateInput.ErrorSet(_model.State, "", InputIndicatorEnum.Default);
                }

                isValid = false;
            }
            else
            {
                _stateInput.ErrorSet(_model.State, "", InputIndicatorEnum.Valid);
            }

            // A type still at Unknown is rejected, which is the state of a new model until a type
            // is picked.
            if (_model.Type == VehicleTypeEnum.Unknown)
            {
                if (_typeInput.HasEdited)
                {
                    _typeInput.ErrorSet(_model?.Type.GetDescription(_localisationRepository), _localisationRepository.Vehicle_Type_Invalid, InputIndicatorEnum.Invalid);
                }
                else
                {
                    _typeInput.ErrorSet(_model?.Type.GetDescription(_localisationRepository), "", InputIndicatorEnum.Default);
                }

                isValid = false;
            }
            else
            {
                _typeInput.ErrorSet(_model?.Type.GetDescription(_localisationRepository), "", InputIndicatorEnum.Valid); 
            }

            // The expiry is checked only for temporary vehicles. Today counts as valid: if today
            // is 10 June, an expiry of 9 June is rejected and 10 June passes.
            if (_model.Temporary)
            {
                TemporaryUpdated();
                
                if (_model.ExpiryDateLocal == null)
                {
                    _expiryInput.ErrorSet(_localisationRepository.Vehicle_Expiry_Required, 
                                         InputIndicatorEnum.Invalid);
                    isValid = false;
                }
                else if (_model.ExpiryDateLocal < _clock.LocalDateTime().Date)
                {
                    _expiryInput.ErrorSet(_localisationRepository.Vehicle_Expiry_Invalid,
                                         InputIndicatorEnum.Invalid);
                    isValid = false;
                }
                else
                {
                    _expiryInput.ErrorSet("", InputIndicatorEnum.Valid);
                }
            }
            else
            {
                TemporaryUpdated();
            }
        
            // The button is updated only when validity flips, not on every keystroke.
            if (_isValid != isValid)
            {
                _isValid = isValid;

                UpdateButton();
            }
        }
    }

    private void OnSkip()
    {
        Navigate_Forward();
    }
    
    private void OnNext()
    {
        // The progress view is shown before the background work starts, and the finally block
        // below dismisses it.
        IProgressView progress = _progressViewFactory.Create(_localisationRepository.Login_Register_Page1_PleaseWait);
        progress.Show();

        _threadManager.RunOnBackgroundThread(async () =>
        {
            try
            {
                VehicleAddRequest request = new VehicleAddRequest();
                request.DisplayName = _model.DisplayName;
                request.Plate = _model.Plate;
                request.State = _model.State;
                request.Country = _model.Country.ToGuid();
                request.Type = _model.Type.ToGuid();
                request.Lpr = _model.Lpr;

                // A temporary vehicle sends its local expiry date together with the device's
                // system default time-zone id. Otherwise both are sent as null.
                if (_model.Temporary)
                {
                    request.ExpireDateLocal = _model.ExpiryDateLocal;
                    request.TimeZone = _clock.InTzdbSystemDefaultZone().Zone.Id;
                }
                else
                {
                    request.ExpireDateLocal = null;
                    request.TimeZone = null;
                }

                HttpCallMobileResult<VehicleAddResponse> result;

                using (new AppMinExecTime(RelativeTimesMs._1Second))
                {
                    result = await _apiService.VehicleAdd(request);

                    // When the result processor rejects the response, the task ends here. Only the
                    // finally block's Dismiss runs, with no navigation and no local save.
                    if (!_resultProcessorProvider.ProcessApiServiceResponseResult(result))
                    {
                        return;
                    }
                }
                
                // The local database write, the navigation and any alert all run on the UI thread.
                await _threadManager.RunOnUiThreadAsync(() =>
                {
                    if (String.IsNullOrEmpty(result.Response.ErrorMessage))
                    {
                        // A scope is created for this save so the repository resolved from it
                        // lives only as long as the scope.
                        using (var scope = _factory.CreateScope())
                        {
                            var repository = scope.ServiceProvider.GetRequiredService<IDBRepository>();

                            VehicleGuid guid = new VehicleGuid(result.Response.Item.Guid);

                            // A new local record is created only when none exists for this guid.
                            // An existing record is left unchanged.
                            var vehicleDO = repository.Vehicle_Get(guid);
                            
                            if (vehicleDO == null)
                            {
                                vehicleDO = new VehicleDO();
                                vehicleDO.Guid = guid;
                                vehicleDO.DisplayName = result.Response.Item.DisplayName;
                                vehicleDO.Plate = result.Response.Item.Plate;
                                vehicleDO.State = result.Response.Item.State;
                                // When the response carries no country, the user's saved country
                                // setting is used instead.
                                vehicleDO.Country = result.Response.Item.Country ?? _settingsRepository.User_Country;
                                vehicleDO.Lpr = result.Response.Item.Lpr;
                                vehicleDO.Type = result.Response.Item.Type;
                                vehicleDO.ExpiryDateLocal = result.Response.Item.ExpireDateLocal;

                                repository.Save(vehicleDO);
                            }
                        }

                        Navigate_Forward();
                    }
                    else
                    {
                        // A server-side error message is shown in an OK alert, and the user stays
                        // on this page to correct the details.
                        _alertViewFactory.CreateOk(_localisationRepository.Error_Title,
                                                  result.Response.ErrorMessage).Show();
                    }
                });
            }
            finally
            {
                // Dismisses the progress view on every path, including the early return and any
                // exception thrown inside the try block.
                progress.Dismiss();
            }
        });
    }
}
