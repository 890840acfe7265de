/*
 * Collects a vehicle's details in a form, checks them as the user edits, and submits them to the
 * API, then stores the returned vehicle in the local database. OnCreateView finds the views and
 * seeds _model with the user's country, or with Temporary forced on when Initialise_Rental was
 * called first. Text, date and dropdown changes write into _model and then call ErrorsUpdate,
 * which enables the Next button only while every rule passes. Country, state and type are picked
 * through a dictionary popup whose callback writes the choice back. OnNext sends the request
 * through the thread manager's background call, then on the UI thread saves the vehicle locally if
 * it is new and either invokes AddCallBack or pops the page.
 */
using System;
using System.Linq;

using Android.App;
using Android.Content;
using Android.OS;
using Android.Views;
using Android.Widget;

using NodaTime;
using NodaTime.Extensions;

using Microsoft.Extensions.DependencyInjection;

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
using DorriBex.Mobile.Application.User.Droid.Views;
using DorriBex.Mobile.CommonLib;
using DorriBex.Mobile.CommonLib.Abstractions.Results;
using DorriBex.Mobile.CommonLib.Attributes;
using DorriBex.Mobile.CommonLib.Droid.Extensions;
using DorriBex.Mobile.CommonLib.Extensions;
using DorriBex.Mobile.CommonLib.Interfaces;

namespace DorriBex.Mobile.Application.User.Droid.Activities.OnStreet
{
    public class VehicleAddFragment : FragmentBase,
        DatePickerDialog.IOnDateSetListener
    {
        /// <summary>
        /// Layout that LoadViews inflates. As a static field, it is shared by every instance of the
        /// fragment.
        /// </summary>
        public static int LayoutResource = Resource.Layout.VehicleAdd;

        private TextInputView _displayNameInput;
        private TextInputView _numberInput;
        private DropDownInputView _countryInput;
        private DropDownInputView _stateInput;
        private DropDownInputView _typeInput;
        private SwitchInputView _lprInput;
        private TextView _preAuthLabel;
        private SwitchInputView _tempInput;
        private DateInputView _expiryInput;
        private Button _nextButton;

        /// <summary>
        /// Starts null, so the first ErrorsUpdate always differs from its computed result and sets
        /// the button. After that the button is touched only when validity flips.
        /// </summary>
        private bool? _isValid;

        /// <summary>
        /// Read only in View_Initialise, so Initialise_Rental must run before OnCreateView to have
        /// any effect.
        /// </summary>
        private bool _isRental;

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
        /// May be left unset. View_Initialise then creates a fresh model; a supplied model instead
        /// pre-fills every input.
        /// </summary>
        [InjectNotRequired]
        protected VehicleModel _model;

        /// <summary>
        /// When set, it receives the new vehicle's guid after a successful add, and the page does
        /// not pop itself.
        /// </summary>
        public Action<VehicleGuid> AddCallBack;

        public override PageEnum TabSelected => PageEnum.Payment;

        #region Initialise

        public override View OnCreateView(LayoutInflater inflater, ViewGroup container, Bundle savedInstanceState)
        {
            var rootView = LoadViews(inflater, container);
            // Must follow LoadViews, because it writes into the views found there.
            View_Initialise();

            _nextButton.Text = _localisationRepository.Vehicle_Add_Button;
            // The temporary switch is never shown here. Temporary can still be true through a
            // supplied model or Initialise_Rental, and then the expiry input appears.
            _tempInput.Visibility = ViewStates.Gone;

            return rootView;
        }

        public override void OnStart()
        {
            base.OnStart();

            // Attached in OnStart and removed in OnStop, so repeated start/stop cycles never stack
            // handlers or fire OnNext twice.
            _nextButton.Click += _nextButton_Click;

            View_InitialiseForDisplay();
        }

        private void _nextButton_Click(object sender, EventArgs e)
        {
            OnNext();
        }

        public override void OnStop()
        {
            base.OnStop();

            _nextButton.Click -= _nextButton_Click;
        }

        private void UpdateButton()
        {
            // A null _isValid reads as false, keeping the button disabled until validation has
            // run.
            _nextButton.Enabled = _isValid.GetValueOrDefault();
        }

        private void _date_Clicked()
        {
            HideKeyboard();

            // The picker opens at the chosen expiry, or at today's date from the injected clock
            // when none is set.
            var currentDate = _model.ExpiryDateLocal ?? _clock.LocalDateTime().Date;
            // Android's picker counts months from zero, while NodaTime counts from one. March (3)
            // is therefore passed as 2, and OnDateSet adds the one back.
            var datePickerDialog = new DatePickerDialog(Context,
                this,
                currentDate.Year,
                currentDate.Month - 1,
                currentDate.Day);
            datePickerDialog.Show();
        }

        public void OnDateSet(DatePicker view, int year, int month, int dayOfMonth)
        {
            // The dialog's month is zero-based: 11 arrives for December and becomes 12 here.
            var localDate = new LocalDate(year, month + 1, dayOfMonth);
            _model.ExpiryDateLocal = localDate;
            _expiryInput.UpdateValue(localDate);

            // Revalidates straight away, so picking a date before today marks the expiry invalid
            // and disables Next.
            ErrorsUpdate();
        }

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

        #endregion

        #region Initialise

        private View LoadViews(LayoutInflater inflater, ViewGroup container)
        {
            // Instantiate our view, using the inflater
            var rootView = inflater.Inflate(LayoutResource, container, false);
            LoadViews(rootView);

            return rootView;
        }

        private void LoadViews(View rootView)
        {
            _displayNameInput = rootView.FindViewById<TextInputView>(Resource.Id.DisplayNameInput);
            _numberInput = rootView.FindViewById<TextInputView>(Resource.Id.NumberInput);
            _countryInput = rootView.FindViewById<DropDownInputView>(Resource.Id.CountryInput);
            _stateInput = rootView.FindViewById<DropDownInputView>(Resource.Id.StateInput);
            _typeInput = rootView.FindViewById<DropDownInputView>(Resource.Id.TypeInput);
            _lprInput = rootView.FindViewById<SwitchInputView>(Resource.Id.LprInput);
            _preAuthLabel = rootView.FindViewById<TextView>(Resource.Id.PreAuthLabel);
            _tempInput = rootView.FindViewById<SwitchInputView>(Resource.Id.TempInput);
            _expiryInput = rootView.FindViewById<DateInputView>(Resource.Id.ExpiryInput);
            _nextButton = rootView.FindViewById<Button>(Resource.Id.NextButton);
        }

        private void View_Initialise()
        {
            // Only a missing model is replaced, and a new one takes the user's country from
            // settings. A supplied model keeps its own country.
            if (_model == null)
            {
                _model = new VehicleModel();
                _model.Country = _settingsRepository.User_Country;
            }

            if (_isRental)
            {
                // Rental vehicles are always temporary, which makes ErrorsUpdate require an expiry
                // date.
                _model.Temporary = true;
            }

            bool creditCardExists;
            // A short-lived scope resolves the database repository just for the credit card check
            // and disposes it once the check is done.
            using (var scope = _factory.CreateScope())
            {
                var _dbRepository = scope.ServiceProvider.GetRequiredService<IDBRepository>();
                creditCardExists = _dbRepository.CreditCard_Exists();
            }

            // Labels
            _nextButton.SetTitle(_localisationRepository.Vehicle_Add_Button);

            // Inputs
            _displayNameInput.SetInitialValues(_localisationRepository.Vehicle_Add_DisplayName, _model.DisplayName, _displayName_TextChanged);
            _numberInput.SetInitialValues(_localisationRepository.Vehicle_Add_Plate, _model.Plate, _number_TextChanged);
            _stateInput.SetInitialValues(_localisationRepository.Vehicle_Add_State, _model.State, _state_Clicked);
            _countryInput.SetInitialValues(_localisationRepository.Vehicle_Add_Country, _model.Country.GetDescription(_localisationRepository), _country_Clicked);
            _typeInput.SetInitialValues(_localisationRepository.Vehicle_Add_Type, _model.Type.ToString(), _type_Clicked);
            // The LPR switch works either way. Without a stored credit card, though, its label
            // becomes the missing-card warning and is styled as a warning.
            if (creditCardExists)
            {
                _lprInput.SetInitialValues(_localisationRepository.Vehicle_Add_Lpr, _model.Lpr, _lpr_Clicked);
            }
            else
            {
                _lprInput.SetInitialValues(_localisationRepository.Vehicle_CreditCard_Missing_Warning, _model.Lpr, _lpr_Clicked);
                _lprInput.TextAsWarning_Set();
            }

            _expiryInput.SetInitialValues(_localisationRepository.Vehicle_Add_Expiry, _model.ExpiryDateLocal, _date_Clicked, _localisationRepository, "No Expiry");

            _preAuthLabel.Text = _localisationRepository.Vehicle_PreAuth_Instructions;

            // Validates the prefilled model once, so the indicators and button match it. Fields
            // the user has not yet edited show a neutral indicator rather than an error, but they
            // still count as invalid.
            ErrorsUpdate();
        }

        /// <summary>
        /// Has to be called before the view is created. The flag is read only once, in
        /// View_Initialise.
        /// </summary>
        public void Initialise_Rental()
        {
            _isRental = true;
        }

        private void View_InitialiseForDisplay()
        {
            _toolBarProvider?.Heading_Set(_localisationRepository.Vehicle_Add_Heading);
            _toolBarProvider?.ToolBar_LeftButton(ButtonTypeEnum.Back);
        }

        private void _number_TextChanged(string text)
        {
            // Null text becomes empty, so the Length checks in ErrorsUpdate never meet null.
            _model.Plate = text ?? "";
            ErrorsUpdate();
        }

        private void _displayName_TextChanged(string text)
        {
            _model.DisplayName = text ?? "";
            ErrorsUpdate();
        }

        private void _lpr_Clicked(bool isChecked)
        {
            // LPR has no bearing on validity, so no ErrorsUpdate follows.
            _model.Lpr = isChecked;
            HideKeyboard();
        }

        private void _temporary_Clicked(bool isChecked)
        {
            _model.Temporary = isChecked;
            HideKeyboard();
            TemporaryUpdated();
            ErrorsUpdate();
        }

        private void _country_Clicked()
        {
            HideKeyboard();
            _navigationProvider?.PopupView<SelectDictionaryDialogFragment>(true, c =>
            {
                // Each country in the enumeration's dictionary becomes an item keyed by its guid,
                // and Country_Selected turns that guid back into a CountryGuid.
                foreach (var item in DorriBex.CommonLib.Enumerations.CountryGuid.ToDictionary(_localisationRepository))
                {
                    c.AddItem(item.Key.ToGuid(), item.Value);
                }

                c.Initialise(_localisationRepository.Login_Register_Country_Choose_Heading,
                    _localisationRepository.Login_Register_Country_Choose_Cancel,
                    Country_Selected);
            });
        }

        private void Country_Selected(Guid guid, string name)
        {
            var countryGuid = new DorriBex.CommonLib.Enumerations.CountryGuid(guid);

            // Picking the same country again keeps the current state. A different country resets
            // State to the first entry of that country's comma-separated list.
            if (_model.Country != countryGuid)
            {
                _model.Country = countryGuid;
                string states = "";
                if (_model.Country == DorriBex.CommonLib.Enumerations.CountryGuid.Australia)
                {
                    states = _localisationRepository.Country_Australia_States;
                }
                else if (_model.Country == DorriBex.CommonLib.Enumerations.CountryGuid.USA)
                {
                    states = _localisationRepository.Country_USA_States;
                }
                else if (_model.Country == DorriBex.CommonLib.Enumerations.CountryEnum.Canada)
                {
                    states = _localisationRepository.Country_Canada_States;
                }
                // A list "A,B" gives "A". A country without a list leaves states empty, and Split
                // then yields a single "" entry, so State becomes empty and ErrorsUpdate marks it
                // invalid.
                _model.State = states.Split(",").First();
            }

            ErrorsUpdate();
        }

        private void _state_Clicked()
        {
            HideKeyboard();
            _navigationProvider?.PopupView<SelectDictionaryDialogFragment>(true, c =>
            {
                var states = "";
                if (_model.Country == DorriBex.CommonLib.Enumerations.CountryEnum.Australia)
                {
                    states = _localisationRepository.Country_Australia_States;
                }
                else if (_model.Country == DorriBex.CommonLib.Enumerations.CountryEnum.USA)
                {
                    states = _localisationRepository.Country_USA_States;
                }
                else if (_model.Country == DorriBex.CommonLib.Enumerations.CountryEnum.Canada)
                {
                    states = _localisationRepository.Country_Canada_States;
                }

                // States carry no guid, so every item uses Guid.Empty and State_Selected keeps
                // only the name.
                foreach (var state in states.Split(","))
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
            _model.State = name;
            ErrorsUpdate();
        }

        private void _type_Clicked()
        {
            HideKeyboard();
            _navigationProvider?.PopupView<SelectDictionaryDialogFragment>(true, c =>
            {
                // Each type is keyed by its guid, which Type_Selected turns back into a
                // VehicleTypeGuid.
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
            _model.Type = new VehicleTypeGuid(guid);
            ErrorsUpdate();
        }

        private void ErrorsUpdate()
        {
            var valid = true;

            // The LPR switch always has its error cleared, since it never affects validity.
            _lprInput.ErrorSet();

            // The display name needs at least two characters, so "A" fails and "AB" passes. Before
            // the field is edited, a failure shows only the neutral indicator.
            if (_model.DisplayName.Length < 2)
            {
                if (_displayNameInput.HasEdited == true)
                {
                    _displayNameInput.ErrorSet(_localisationRepository.Vehicle_DisplayName_Invalid, InputIndicatorEnum.Invalid);
                }
                else
                {
                    _displayNameInput.ErrorSet("", InputIndicatorEnum.Default);
                }
                valid = false;
            }
            else
            {
                _displayNameInput.ErrorSet();
            }

            // The plate needs at least one character. Any non-empty text passes.
            if (_model.Plate.Length < 1)
            {
                if (_numberInput.HasEdited == true)
                {
                    _numberInput.ErrorSet(_localisationRepository.Vehicle_Plate_Invalid, InputIndicatorEnum.Invalid);
                }
                else
                {
                    _numberInput.ErrorSet("", InputIndicatorEnum.Default);
                }
                valid = false;
            }
            else
            {
                _numberInput.ErrorSet();
            }

            // Country always holds a value, so it is always marked valid.
            _countryInput.ErrorSet(_model.Country.GetDescription(_localisationRepository), "", InputIndicatorEnum.Valid);

            if (string.IsNullOrEmpty(_model.State))
            {
                if (_stateInput.HasEdited == true)
                {
                    _stateInput.ErrorSet(_model.State, _localisationRepository.Vehicle_State_Invalid, InputIndicatorEnum.Invalid);
                }
                else
                {
                    _stateInput.ErrorSet(_model.State, "", InputIndicatorEnum.Default);
                }
                valid = false;
            }
            else
            {
                _stateInput.ErrorSet(_model.State, "", InputIndicatorEnum.Valid);
            }

            // A type the user has not picked counts as invalid, with the same edited and unedited
            // split as the other fields.
            if (_model.Type == VehicleTypeEnum.Unknown)
            {
                if (_typeInput.HasEdited == true)
                {
                    _typeInput.ErrorSet(_model.Type.GetDescription(_localisationRepository), _localisationRepository.Vehicle_Type_Invalid, InputIndicatorEnum.Invalid);
                }
                else
                {
                    _typeInput.ErrorSet(_model.Type.GetDescription(_localisationRepository), "", InputIndicatorEnum.Default);
                }
                valid = false;
            }
            else
            {
                _typeInput.ErrorSet(_model.Type.GetDescription(_localisationRepository), "", InputIndicatorEnum.Valid);
            }

            // Expiry is checked only for temporary vehicles. A missing date is reported as
            // required, a date before today from the injected clock is invalid, and today or any
            // later date passes.
            if (_model.Temporary)
            {
                // Both branches update the expiry input's visibility to match Temporary before any
                // error is shown.
                TemporaryUpdated();
                if (_model.ExpiryDateLocal == null)
                {
                    _expiryInput.ErrorSet(_localisationRepository.Vehicle_Expiry_Required, InputIndicatorEnum.Invalid);
                    valid = false;
                }
                else if (_model.ExpiryDateLocal < _clock.LocalDateTime().Date)
                {
                    _expiryInput.ErrorSet(_localisationRepository.Vehicle_Expiry_Invalid, InputIndicatorEnum.Invalid);
                    valid = false;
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

            // Comparing against the cached value avoids resetting the button on every keystroke.
            if (_isValid != valid)
            {
                _isValid = valid;
                UpdateButton();
            }
        }

        #endregion

        private void OnNext()
        {
            // Shown before the background work starts and dismissed in the finally below.
            var progress = _progressViewFactory.Create(_localisationRepository.Login_Register_Page1_PleaseWait);
            progress.Show();

            _threadManager.RunOnBackgroundThread(async () =>
            {
                try
                {
                    HttpCallMobileResult<VehicleAddResponse> result;
                    using (new AppMinExecTime(RelativeTimesMs._1Second))
                    {
                        var request = new VehicleAddRequest();
                        request.DisplayName = _model.DisplayName;
                        request.Plate = _model.Plate;
                        request.State = _model.State;
                        request.Country = _model.Country.ToGuid();
                        request.Type = _model.Type.ToGuid();
                        request.Lpr = _model.Lpr;
                        // Expiry and time zone are sent only for temporary vehicles. The zone is
                        // the device's default TZDB zone id from NodaTime, such as
                        // "Europe/London".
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
                        result = await _apiService.VehicleAdd(request);
                        // A failed result exits the lambda here, skipping the UI-thread work; the
                        // finally still dismisses the progress.
                        if (!_resultProcessorProvider.ProcessApiServiceResponseResult(result))
                            return;
                    }

                    // Reaching here means the result passed processing, so result.Response is read
                    // on the UI thread for saving and navigation.
                    _threadManager.RunOnUiThread(() =>
                    {
                        // An empty ErrorMessage means success. Otherwise the message appears in an
                        // OK alert and the form stays open for changes.
                        if (string.IsNullOrEmpty(result.Response.ErrorMessage))
                        {
                            VehicleGuid vehicleGuid = new VehicleGuid(result.Response.Item.Guid);

                            using (var scope = _factory.CreateScope())
                            {
                                var _dbRepository = scope.ServiceProvider.GetRequiredService<IDBRepository>();

                                var vehicle = _dbRepository.Vehicle_Get(vehicleGuid);

                                // The vehicle is saved only when no local record has this guid. An
                                // existing record is left as it is.
                                if (vehicle == null)
                                {
                                    vehicle = new VehicleDO();

                                    vehicle.Guid = vehicleGuid;
                                    vehicle.DisplayName = result.Response.Item.DisplayName;
                                    vehicle.Plate = result.Response.Item.Plate;
                                    vehicle.State = result.Response.Item.State;
                                    vehicle.Lpr = result.Response.Item.Lpr;
                                    // A response without a country falls back to the user's
                                    // default country.
                                    vehicle.Country = result.Response.Item.Country ?? _settingsRepository.User_Country;
                                    vehicle.Type = result.Response.Item.Type;
                                    vehicle.ExpiryDateLocal = result.Response.Item.ExpireDateLocal;

                                    _dbRepository.Save(vehicle);
                                }
                            }

                            // The callback lets the caller decide what follows the add; without
                            // one, the page pops itself.
                            if (AddCallBack != null)
                            {
                                AddCallBack(vehicleGuid);
                            }
                            else
                            {
                                _navigationProvider?.Pop();
                            }
                        }
                        else
                        {
                            _alertViewFactory.CreateOk(_localisationRepository.Error_Title, result.Response.ErrorMessage).Show();
                        }

                    });
                }
                finally
                {
                    // Runs however the background work ends, including the early return after a
                    // failed result and any exception.
                    progress.Dismiss();
                }

            });
        }
    }
}
