/*
 * Edits the user's details: it fills a form from values in the settings repository, checks each
 * change on the device and sends the finished form to the server. OnCreateView inflates the
 * layout, stores the widgets in fields and copies the stored values into one DetailsEditModel that
 * every handler shares. OnStart attaches the three button handlers and runs the first check, and
 * OnStop detaches them. Each text or picker callback writes one model property and reruns
 * ErrorsUpdate, which marks every field and enables the next button only while all checks pass.
 * Pressing next calls the API off the UI thread, then either shows the server's validation errors
 * on the form or pops the page.
 */
using Android.OS;
using Android.Views;
using System;
using DorriBex.CommonLib.Enumerations;
using DorriBex.Common.Mobile.Application.UserLib.Extensions;
using DorriBex.Common.Mobile.Application.UserLib.Messages.User;
using DorriBex.Mobile.Application.User.Common;
using DorriBex.Mobile.Application.User.Common.Enumerations;
using DorriBex.Mobile.Application.User.Common.Models;
using DorriBex.Mobile.Application.User.Common.Utilities;
using DorriBex.Mobile.Application.User.Droid.Activities.Base;
using DorriBex.Mobile.Application.User.Droid.Views;
using DorriBex.Mobile.CommonLib.Attributes;
using DorriBex.Mobile.CommonLib.Droid.Extensions;
using DorriBex.Mobile.CommonLib.Interfaces;
using DorriBex.Mobile.CommonLib.Abstractions.Interfaces;
using DorriBex.Mobile.CommonLib.Abstractions.Results;
using Button = Android.Widget.Button;
using TextView = Android.Widget.TextView;

namespace DorriBex.Mobile.Application.User.Droid.Activities.User
{
    /// <summary>
    /// The widget fields are filled during OnCreateView and must exist before OnStart runs, because
    /// OnStart, OnStop and ErrorsUpdate use them without null checks.
    /// </summary>
    public class DetailsEditFragment : FragmentBase
    {
        /// <summary>
        /// The layout must contain every id that LoadViews(View) looks up. FindViewById returns
        /// null for a missing id, and the later calls on that widget would then fail.
        /// </summary>
        public static int LayoutResource = Resource.Layout.details_edit_fragment;


        private TextView _emailInputTextField;
        private Button _changeEmailButton;
        private Button _changePasswordButton;
        private DropDownInputView _salutationInput;
        private TextInputView _givenNameInput;
        private TextInputView _surnameInput;
        private DropDownInputView _countryInput;
        private TextInputView _addressInput;
        private TextInputView _suburbInput;
        private TextInputView _postCodeInput;
        private DropDownInputView _stateInput;
        private TextInputView _ageInput;
        private TextInputView _phoneNumberInput;
        private Button _nextButton;

        /// <summary>
        /// Holds the last overall result of the checks. It is null until the first ErrorsUpdate, so
        /// that first run always differs from the computed bool and sets the button. Later runs
        /// touch the button only when the result flips, and OnNext forces it to false after server
        /// errors.
        /// </summary>
        private bool? _isValid;

        /// <summary>
        /// These four services are marked [Inject] and are never assigned in this class, so they
        /// must be set on the instance before OnNext runs.
        /// </summary>
        [Inject]
        private readonly IProgressViewFactory _progressViewFactory;
        [Inject]
        private readonly IApiService _apiService;
        [Inject]
        private readonly IResultProcessorProvider _resultProcessorProvider;

        [Inject]
        private readonly IToastViewFactory _toastViewFactory;
        
        /// <summary>
        /// attachToRoot is false because the fragment host attaches the returned view itself. The
        /// overload below then stores the child widgets in fields.
        /// </summary>
        private View LoadViews(LayoutInflater inflater, ViewGroup container)
        {
            var view = inflater.Inflate(LayoutResource, container, false);

            LoadViews(view);

            return view;
        }

        private void LoadViews(View rootView)
        {
            _emailInputTextField = rootView.FindViewById<TextView>(Resource.Id.email_input_value_text);
            _changeEmailButton = rootView.FindViewById<Button>(Resource.Id.change_email_button);
            _changePasswordButton = rootView.FindViewById<Button>(Resource.Id.change_password_button);
            _salutationInput = rootView.FindViewById<DropDownInputView>(Resource.Id.salutation_input);
            _givenNameInput = rootView.FindViewById<TextInputView>(Resource.Id.given_name_input);
            _surnameInput = rootView.FindViewById<TextInputView>(Resource.Id.surname_input);
            _countryInput = rootView.FindViewById<DropDownInputView>(Resource.Id.country_input);
            _addressInput = rootView.FindViewById<TextInputView>(Resource.Id.address_input);
            _suburbInput = rootView.FindViewById<TextInputView>(Resource.Id.suburb_input);
            _postCodeInput = rootView.FindViewById<TextInputView>(Resource.Id.post_code_input);
            _stateInput = rootView.FindViewById<DropDownInputView>(Resource.Id.state_input);
            _ageInput = rootView.FindViewById<TextInputView>(Resource.Id.age_input);
            _phoneNumberInput = rootView.FindViewById<TextInputView>(Resource.Id.phone_number_input);
            _nextButton = rootView.FindViewById<Button>(Resource.Id.next_button);
        }

        /// <summary>
        /// One model serves every handler and is sent whole by OnNext. It lives as long as the
        /// fragment instance, but View_Initialise refills it from settings each time the view is
        /// created.
        /// </summary>
        private DetailsEditModel _model = new DetailsEditModel();

        public override PageEnum TabSelected { get { return PageEnum.Home; } }
        public DetailsEditFragment() : base()
        {
        }

        public override View OnCreateView(LayoutInflater inflater, ViewGroup container,
            Bundle savedInstanceState)
        {
            // The widgets must be stored before View_Initialise runs, because it writes to them.
            var view = LoadViews(inflater, container);

            View_Initialise();

            return view;
        }


        public override void OnStart()
        {
            base.OnStart();

            // Handlers are attached here and detached in OnStop, so each start and stop cycle
            // leaves exactly one subscription. Without the matching removal, a restarted fragment
            // would run OnNext or push a page once for every earlier start.
            _nextButton.Click += _nextButton_Click;
            _changePasswordButton.Click += _changePasswordButton_Click;
            _changeEmailButton.Click += _changeEmailButton_Click;

            // The checks run on every start, so the indicators and the next button match the model
            // as it stands, including edits made before the fragment was stopped.
            View_InitialiseForDisplay();
        }

        private void _changeEmailButton_Click(object sender, EventArgs e)
        {
            HideKeyboard();
            // If no navigation provider is set, the push is skipped and only the keyboard is
            // hidden.
            _navigationProvider?.PushView<EmailChangeFragment>(true);
        }


        private void _changePasswordButton_Click(object sender, EventArgs e)
        {
            HideKeyboard();
            _navigationProvider?.PushView<PasswordChangeFragment>(true);
        }

        private void _nextButton_Click(object sender, EventArgs e)
        {
            HideKeyboard();
            OnNext();
        }

        public override void OnStop()
        {
            base.OnStop();

            _nextButton.Click -= _nextButton_Click;
            _changePasswordButton.Click -= _changePasswordButton_Click;
            _changeEmailButton.Click -= _changeEmailButton_Click;
        }

        private void UpdateButton()
        {
            // Only an explicit true enables the button. Null, meaning not yet checked, and false
            // both disable it.
            _nextButton.Enabled = _isValid == true;
        }


        private void View_Initialise()
        {
            _model.EmailAddress = _settingsRepository.User_Email;
            _model.GivenName = _settingsRepository.User_GivenName;
            _model.Surname = _settingsRepository.User_Surname;
            // The stored salutation is passed through ToGuid twice to give the model's Guid, and
            // the text is its localised description. Country follows the same pattern below.
            _model.Salutation_Guid = _settingsRepository.User_Salutation.ToGuid().ToGuid();
            _model.Salutation_Text = _settingsRepository.User_Salutation.GetDescription(_localisationRepository);
            _model.Country_Guid  = _settingsRepository.User_Country.ToGuid().ToGuid();
            _model.Country_Text = _settingsRepository.User_Country.GetDescription(_localisationRepository);
            _model.Address = _settingsRepository.User_Address;
            _model.Suburb = _settingsRepository.User_Suburb;
            _model.PostCode = _settingsRepository.User_PostCode;
            _model.State = _settingsRepository.User_State;
            _model.PhoneNumber = _settingsRepository.User_Mobile;
            // The age comes from the stored date of birth through ToAge. It is replaced later by
            // whatever the age field parses to.
            _model.Age = _settingsRepository.User_DateOfBirth.ToAge();

            
            _nextButton.SetTitle(_localisationRepository.User_DetailsEdit_Next_Button);


            // Each SetInitialValues call gives a widget its label, its starting value and the
            // callback that later writes edits back into the model.
            _salutationInput.SetInitialValues(_localisationRepository.Login_Register_Salutation,
                _model.Salutation_Text, _salutation_Clicked);            
            _givenNameInput.SetInitialValues(_localisationRepository.Login_Register_GivenName,
                _model.GivenName, _givenName_TextChanged);            
            _surnameInput.SetInitialValues(_localisationRepository.Login_Register_Surname,
                _model.Surname, _surnameInput_TextChanged);


            // With no stored country, the country field shows the default prompt and any stored
            // state is dropped, since the state list depends on a chosen country.
            if(_model.Country_Guid == Guid.Empty)
            {
                _model.Country_Text = _localisationRepository.Login_Register_Country_Default;
                _model.State = "";
            }


            // This check runs after the country check, so a state cleared there, or one never
            // stored, shows the default state text instead. For example, no country plus a stored
            // state gives "" and then the default text.
            if (String.IsNullOrEmpty(_model.State))
            {
                _model.State = _localisationRepository.Login_Register_State_Default;
            }


            // The country and state widgets are set only after the defaults above, so they show
            // the adjusted text.
            _countryInput.SetInitialValues(_localisationRepository.Login_Register_Country,
                    _model.Country_Text, _country_Clicked);            
            _addressInput.SetInitialValues(_localisationRepository.Login_Register_Address,
                _model.Address, _address_TextChanged);            
            _suburbInput.SetInitialValues(_localisationRepository.Login_Register_Suburb,
                _model.Suburb, _suburb_TextChanged);            
            _postCodeInput.SetInitialValues(_localisationRepository.Login_Register_PostCode,
                _model.PostCode, _postCode_TextChanged);
            _stateInput.SetInitialValues(_localisationRepository.Login_Register_State,
                    _model.State, _state_Clicked);

            
            _ageInput.SetInitialValues(_localisationRepository.Login_Register_Age,
                _model.Age, _age_TextChanged);
            _phoneNumberInput.SetInitialValues(_localisationRepository.Login_Register_PhoneNumber,
                _model.PhoneNumber, _phoneNumber_TextChanged);

            _ageInput.ContentType_Set_Numeric();
            _phoneNumberInput.ContentType_Set_PhoneNumber();


            _changeEmailButton.SetTitle(_localisationRepository.User_DetailsEdit_ChangeEmail_Button);
            _changePasswordButton.SetTitle(_localisationRepository.User_DetailsEdit_ChangePassword_Button);

            // The email is shown as plain text because the form has no input for it. OnNext sends
            // the model value unchanged.
            _emailInputTextField.Text = _model.EmailAddress;
        }
        private void View_InitialiseForDisplay()
        {
            _toolBarProvider?.Heading_Set(_localisationRepository.User_DetailsEdit_Heading);
            _toolBarProvider?.ToolBar_LeftButton(ButtonTypeEnum.Back);

            // The checks run here rather than in View_Initialise, so they repeat on each start,
            // and the first run sets the button from its null state.
            ErrorsUpdate();
        }

        private void _salutation_Clicked()
        {
            HideKeyboard();

            // Opens a picker filled from the salutation dictionary, with each entry keyed by its
            // Guid. The chosen entry comes back through Salutation_Selected.
            _navigationProvider?.PopupView<SelectDictionaryDialogFragment>(true,
                c =>
                {
                    foreach (var item in SalutationGuid.ToDictionary(_localisationRepository))
                    {
                        c.AddItem(item.Key.ToGuid(), item.Value);
                    }

                    c.Initialise(_localisationRepository.Login_Register_Salutation_Choose_Heading,
                        _localisationRepository.Login_Register_Salutation_Choose_Cancel,
                        Salutation_Selected);
                });
        }

        private void _state_Clicked()
        {
            // The state picker does nothing until a country is chosen. The return comes before
            // HideKeyboard, so the keyboard stays open in that case.
            if (_model.Country_Guid == Guid.Empty)
            {
                return;
            }

            HideKeyboard();

            _navigationProvider?.PopupView<SelectDictionaryDialogFragment>(true,
                c =>
                {
                    var states = string.Empty;

                    var country = new CountryGuid(_model.Country_Guid);

                    // Only Australia, USA and Canada have a state list, and each list is read from
                    // a comma-separated localised string.
                    if (country == CountryGuid.Australia)
                    {
                        states = _localisationRepository.Country_Australia_States;
                    }
                    else if (country == CountryGuid.USA)
                    {
                        states = _localisationRepository.Country_USA_States;
                    }
                    else if (country == CountryGuid.Canada)
                    {
                        states = _localisationRepository.Country_Canada_States;
                    }

                    foreach (var item in states.Split(","))
                    {
                        // States have no Guid, so every entry uses Guid.Empty and State_Selected
                        // keeps only the name.
                        c.AddItem(Guid.Empty, item);
                    }

                    c.Initialise(_localisationRepository.Login_Register_State_Choose_Heading,
                        _localisationRepository.Login_Register_State_Choose_Cancel,
                        State_Selected);
                });
        }

        private void _country_Clicked()
        {
            HideKeyboard();

            // Uses the same picker pattern as salutation, and the choice comes back through
            // Country_Selected.
            _navigationProvider?.PopupView<SelectDictionaryDialogFragment>(true,

                c =>
                {
                    foreach (var item in CountryGuid.ToDictionary(_localisationRepository))
                    {
                        c.AddItem(item.Key.ToGuid(), item.Value);
                    }

                    c.Initialise(_localisationRepository.Login_Register_Country_Choose_Heading,
                        _localisationRepository.Login_Register_Country_Choose_Cancel,
                        Country_Selected);
                });
        }

        /// <summary>
        /// Picker callbacks replace both the text and the Guid, then rerun the checks. The widget's
        /// shown text is refreshed by ErrorsUpdate, which passes Salutation_Text into ErrorSet.
        /// </summary>
        private void Salutation_Selected(Guid guid, string name)
        {
            _model.Salutation_Text = name;
            _model.Salutation_Guid = guid;

            ErrorsUpdate();
        }
        /// <summary>
        /// Text callbacks turn null into an empty string, so the length checks in ErrorsUpdate
        /// never see null.
        /// </summary>
        private void _givenName_TextChanged(string? text)
        {
            _model.GivenName = text ?? "";

            ErrorsUpdate();
        }
        private void _surnameInput_TextChanged(string? text)
        {
            _model.Surname = text ?? "";

            ErrorsUpdate();
        }
        private void Country_Selected(Guid guid, string name)
        {
            _model.Country_Text = name;

            // Choosing a different country resets the state to the default text, because the old
            // state belongs to the old country. Choosing the same country again keeps the state:
            // Australia with a state, then USA, resets it, while Australia again leaves it
            // unchanged.
            if(_model.Country_Guid != guid)
            {
                _model.State = _localisationRepository.Login_Register_State_Default;

                //if guid has changed update control
                _model.Country_Guid = guid;
            }

            ErrorsUpdate();
        }
        private void State_Selected(Guid guid, string name)
        {
            // The picker's name becomes the state, and null is turned into "" so it fails the
            // state check.
            _model.State = name ?? "";

            ErrorsUpdate();
        }        
        private void _address_TextChanged(string? text)
        {
            _model.Address = text ?? "";

            ErrorsUpdate();
        }   
        private void _postCode_TextChanged(string? text)
        {
            _model.PostCode = text ?? "";

            ErrorsUpdate();
        }
        private void _suburb_TextChanged(string? text)
        {
            _model.Suburb = text ?? "";

            ErrorsUpdate();
        }
        private void _age_TextChanged(string? text)
        {
            // Empty or unparseable text gives age 0, which ErrorsUpdate treats as missing. For
            // example, "" or "abc" gives 0, "17" gives 17, which is under 18, and "-3" gives -3,
            // which the under-18 branch also catches.
            if (long.TryParse(text, out long age))
                _model.Age = age;
            else
                _model.Age = 0;

            ErrorsUpdate();
        }   
        private void _phoneNumber_TextChanged(string? text)
        {
            _model.PhoneNumber = text ?? "";

            ErrorsUpdate();
        }



        /// <summary>
        /// Checks every field in turn instead of stopping at the first failure, so each widget
        /// always shows its own state. An empty required field shows an error only once its widget
        /// reports HasEdited; until then it keeps the Default indicator, so a fresh form does not
        /// open full of errors. A value that is present but too short is flagged at once, and every
        /// failure clears isValid.
        /// </summary>
        private void ErrorsUpdate()
        {
            var isValid = true;


            //given name
            if (_model.GivenName == "")
            {
                if(_givenNameInput.HasEdited)
                    _givenNameInput.ErrorSet(_localisationRepository.Login_GivenName_Invalid, InputIndicatorEnum.Invalid);
                else
                    _givenNameInput.ErrorSet("", InputIndicatorEnum.Default);
                
                isValid = false;
            }
            else if (_model.GivenName.Length < 2)
            {
                _givenNameInput.ErrorSet(_localisationRepository.Login_GivenName_Invalid, InputIndicatorEnum.Invalid);
                isValid = false;
            }
            else
            {
                _givenNameInput.ErrorSet();
            }


            //surname name
            if (_model.Surname.Length == 0)
            {
                if (_surnameInput.HasEdited)
                    _surnameInput.ErrorSet(_localisationRepository.Login_Surname_Invalid, InputIndicatorEnum.Invalid);
                else
                    _surnameInput.ErrorSet("", InputIndicatorEnum.Default);

                isValid = false;
            }
            else if (_model.Surname.Length < 2)
            {
                _surnameInput.ErrorSet(_localisationRepository.Login_Surname_Invalid, InputIndicatorEnum.Invalid);
                isValid = false;
            }
            else
            {
                _surnameInput.ErrorSet();
            }



            //salutation
            if (_model.Salutation_Guid == Guid.Empty)
            {
                if (_salutationInput.HasEdited)
                    _salutationInput.ErrorSet(_model.Salutation_Text, _localisationRepository.Login_Salutation_Invalid, InputIndicatorEnum.Invalid);
                else
                    _salutationInput.ErrorSet(_model.Salutation_Text, "", InputIndicatorEnum.Default);
                isValid = false;
            }
            else
            {
                _salutationInput.ErrorSet(_model.Salutation_Text, "", InputIndicatorEnum.Valid);
            }



            //address
            if (_model.Address == "")
            {
                if(_addressInput.HasEdited)
                    _addressInput.ErrorSet(_localisationRepository.Login_Address_Invalid, InputIndicatorEnum.Invalid);
                else
                    _addressInput.ErrorSet("", InputIndicatorEnum.Default);
                isValid = false;
            }
            else if (_model.Address.Length < 3)
            {
                _addressInput.ErrorSet(_localisationRepository.Login_Address_Invalid, InputIndicatorEnum.Invalid);
                isValid = false;
            }
            else
            {
                _addressInput.ErrorSet();
            }




            //postcode
            if (_model.PostCode.Length == 0)
            {
                if(_postCodeInput.HasEdited)
                    _postCodeInput.ErrorSet(_localisationRepository.Login_PostCode_Invalid, InputIndicatorEnum.Invalid);
                else
                    _postCodeInput.ErrorSet("", InputIndicatorEnum.Default);
                isValid = false;
            }
            else if (_model.PostCode.Length < 3)
            {
                _postCodeInput.ErrorSet(_localisationRepository.Login_PostCode_Invalid, InputIndicatorEnum.Invalid);
                isValid = false;
            }
            else
            {
                _postCodeInput.ErrorSet();
            }




            //suburb
            if (_model.Suburb.Length == 0)
            {
                if(_suburbInput.HasEdited)
                    _suburbInput.ErrorSet(_localisationRepository.Login_Suburb_Invalid, InputIndicatorEnum.Invalid);
                else
                    _suburbInput.ErrorSet("", InputIndicatorEnum.Default);    
                isValid = false;
            }
            else if (_model.Suburb.Length < 3)
            {
                _suburbInput.ErrorSet(_localisationRepository.Login_Suburb_Invalid, InputIndicatorEnum.Invalid);
                isValid = false;
            }
            else
            {
                _suburbInput.ErrorSet();
            }

            //Country
            if (_model.Country_Guid == Guid.Empty)
            {
                if (_countryInput.HasEdited)
                    _countryInput.ErrorSet(_model.Country_Text, _localisationRepository.Login_Country_Invalid, InputIndicatorEnum.Invalid);
                else
                    _countryInput.ErrorSet(_model.Country_Text, "", InputIndicatorEnum.Default);
                isValid = false;
            }
            else
            {
                _countryInput.ErrorSet(_model.Country_Text, "", InputIndicatorEnum.Valid);
            }



            //state
            if (String.IsNullOrEmpty(_model.State))
            {
                if(_stateInput.HasEdited)
                    _stateInput.ErrorSet(_model.State, _localisationRepository.Login_State_Invalid, InputIndicatorEnum.Invalid);
                else
                    _stateInput.ErrorSet(_model.State, "", InputIndicatorEnum.Default);
                isValid = false;
            }
            else
            {
                _stateInput.ErrorSet(_model.State, "", InputIndicatorEnum.Valid);
            }




            //age
            if (_model.Age == 0)
            {
                
                if(_ageInput.HasEdited)
                    _ageInput.ErrorSet(_localisationRepository.Login_Age_Invalid, InputIndicatorEnum.Invalid);
                else
                    _ageInput.ErrorSet("", InputIndicatorEnum.Default);
                isValid = false;
            }
            else if(_model.Age < 18)
            {
                _ageInput.ErrorSet(_localisationRepository.Login_Age_Invalid_18, InputIndicatorEnum.Invalid);
                isValid = false;

            }
            else if (_model.Age > 100)
            {
                _ageInput.ErrorSet(_localisationRepository.Login_Age_Invalid_100, InputIndicatorEnum.Invalid);
                isValid = false;
            }
            else
            {
                _ageInput.ErrorSet();
            }



            //phone number
            if (_model.PhoneNumber.Length == 0)
            {
                if(_phoneNumberInput.HasEdited)
                    _phoneNumberInput.ErrorSet(_localisationRepository.Login_PhoneNumber_Invalid, InputIndicatorEnum.Invalid);
                else
                    _phoneNumberInput.ErrorSet("", InputIndicatorEnum.Default);
                isValid = false;
            }
            else if (_model.PhoneNumber.Length < 10)
            {
                _phoneNumberInput.ErrorSet(_localisationRepository.Login_PhoneNumber_Invalid, InputIndicatorEnum.Invalid);
                isValid = false;

            }
            else
            {
                _phoneNumberInput.ErrorSet();
            }



            //is valid changed? call update
            if (_isValid != isValid)
            {
                _isValid = isValid;

                UpdateButton();
            }
        }



        /// <summary>
        /// Reached only from the next button, which ErrorsUpdate enables only when all the device
        /// checks pass.
        /// </summary>
        private void OnNext()
        {
            var progress = _progressViewFactory.Create(
                _localisationRepository.User_DetailsEdit_PleaseWait);

            // The progress view is shown on the calling UI thread and dismissed in the finally
            // block below. It therefore closes on success, on the early return and on an
            // exception.
            progress.Show();

            // The API call runs off the UI thread, and every widget update after it goes back
            // through RunOnUiThreadAsync.
            _threadManager.RunOnBackgroundThread(async () =>
            {
                try
                {
                    HttpCallMobileResult<UserDetailsChangeResponse> resultTask;

                    //wait, min 1 sec - gives some time to see this screen
                    using (new AppMinExecTime(RelativeTimesMs._1Second))
                    {
                        // The call sits inside the minimum-time scope, so the await and the result
                        // check count towards that one second.
                        resultTask = await _apiService.DetailsUpdateAsync(_model);

                        // When the result processor rejects the result, the method returns without
                        // touching the form. The finally block still dismisses the progress view.
                        if (!_resultProcessorProvider.ProcessApiServiceResponseResult(resultTask))
                        {
                            return;
                        }
                    }




                    await _threadManager.RunOnUiThreadAsync(() =>
                    {
                        // resultTask was assigned inside the using block and is read here only
                        // after it passed the result processor check.
                        var response = resultTask.Response;

                        // Any server validation error keeps the user on this page: matching keys
                        // are shown on their fields and an alert is raised.
                        if (response.ValidationErrors != null && response.ValidationErrors.Count > 0)
                        {
                            foreach (var error in response.ValidationErrors)
                            {
                                // Keys are compared ordinally with the model property names. A key
                                // with no branch here, such as one for age or phone number, marks
                                // no field. Picker widgets get the two-argument ErrorSet here,
                                // unlike in ErrorsUpdate.
                                if (string.CompareOrdinal(error.Key, "Salutation_Guid") == 0)
                                    _salutationInput.ErrorSet(error.Value, InputIndicatorEnum.Invalid);
                                if (string.CompareOrdinal(error.Key, "GivenName") == 0)
                                    _givenNameInput.ErrorSet(error.Value, InputIndicatorEnum.Invalid);
                                if (string.CompareOrdinal(error.Key, "Surname") == 0)
                                    _surnameInput.ErrorSet(error.Value, InputIndicatorEnum.Invalid);

                                if (string.CompareOrdinal(error.Key, "Address") == 0)
                                    _addressInput.ErrorSet(error.Value, InputIndicatorEnum.Invalid);
                                if (string.CompareOrdinal(error.Key, "Suburb") == 0)
                                    _suburbInput.ErrorSet(error.Value, InputIndicatorEnum.Invalid);
                                if (string.CompareOrdinal(error.Key, "Country_Guid") == 0)
                                    _countryInput.ErrorSet(error.Value, InputIndicatorEnum.Invalid);
                                if (string.CompareOrdinal(error.Key, "PostCode") == 0)
                                    _postCodeInput.ErrorSet(error.Value, InputIndicatorEnum.Invalid);
                                if (string.CompareOrdinal(error.Key, "State") == 0)
                                    _stateInput.ErrorSet(error.Value, InputIndicatorEnum.Invalid);
                            }
                            // Turns the next button off. The next edit reruns ErrorsUpdate, which
                            // compares with this false and turns the button back on once all
                            // device checks pass.
                            _isValid = false;

                            //update button
                            UpdateButton();

                            // A "_" key holds a message not tied to one field and becomes the
                            // alert text. Otherwise the generic validation message is used, and
                            // null becomes an empty string.
                            var errorMsg = response.ValidationErrors.TryGetValue("_", out var error1) ? error1 : _localisationRepository.ValidationErrMsg;

                            var x = (_alertViewFactory.CreateOk(
                                _localisationRepository.Error_Title,
                                errorMsg ?? ""));
                            x.Show();

                        }
                        else
                        {
                            // With no validation errors, a toast is created and the page is
                            // popped, returning to the previous view.
                            _toastViewFactory.Create(_localisationRepository.User_DetailsEdit_Complete_Toast);
                            _navigationProvider?.Pop();
                        }
                    });
                }
                finally
                {
                    progress.Dismiss();
                }
            });
        }
    }
}
