/*
 * Lets a signed-in user edit given name, surname and country, and opens the screens that change
 * email, change password or delete the account. OnCreateView inflates the layout, binds the
 * widgets and seeds a DetailsEditModel from the settings repository. OnStart attaches the button
 * handlers and re-runs validation, and OnStop detaches them. Every text change or country pick
 * writes into the model and calls ErrorsUpdate, which sets each field's indicator and enables Next
 * only when all fields pass. Saving and deleting each show a progress view, call the API service
 * on a background thread, then handle the response on the UI thread.
 */
using Android.Widget;
using Android.Views;
using Android.OS;
using DorriBex.CommonLib.Enumerations;
using DorriBex.Common.Mobile.Application.UserLib.Messages.User;
using DorriBex.Mobile.Application.User.Common;
using DorriBex.Mobile.Application.User.Common.Enumerations;
using DorriBex.Mobile.Application.User.Common.Models;
using DorriBex.Mobile.Application.User.Droid.Activities.Base;
using DorriBex.Mobile.CommonLib.Abstractions.Results;
using DorriBex.Mobile.CommonLib.Droid.Extensions;
using InjectAttribute = DorriBex.Mobile.CommonLib.Attributes.InjectAttribute;
using DorriBex.Mobile.Application.User.Common.Utilities;
using DorriBex.Common.Mobile.Application.UserLib.Extensions;
using DorriBex.Mobile.Application.User.Common.Interfaces;
using PageEnum = DorriBex.Mobile.Application.User.Common.Enumerations.PageEnum;

namespace DorriBex.Mobile.Application.User.Droid.Activities.User;

public class DetailsEditV2Fragment : FragmentBase
{
    private TextView? _emailInputTextField;
    private Button? _changeEmailButton;
    private Button? _changePasswordButton;
    private Views.TextInputView? _givenNameInput;
    private Views.TextInputView? _surnameInput;
    private Views.DropDownInputView? _countryInput;
    private Button? _nextButton;
    private Button? _deleteButton;
    private bool? _isValid = null; // Unknown

    [Inject]
    private readonly DorriBex.Mobile.CommonLib.Interfaces.IProgressViewFactory? _progressViewFactory;
    [Inject]
    private readonly IApiService? _apiService;
    [Inject]
    private readonly DorriBex.Mobile.CommonLib.Interfaces.IResultProcessorProvider? _resultProcessorProvider;
    [Inject]
    private readonly DorriBex.Mobile.CommonLib.Interfaces.IToastViewFactory? _toastViewFactory;
    [Inject]
    private readonly IUserManager? _userManager;

    /// <summary>
    /// Inflates without attaching to the container (the false argument), so the returned root is
    /// what OnCreateView hands back to Android.
    /// </summary>
    private View LoadViews(LayoutInflater inflater, ViewGroup container)
    {
        View rootView = inflater.Inflate(LayoutResource, container, false);

        LoadViews(rootView);
        return rootView;
    }

    private void LoadViews(View rootView)
    {
        _emailInputTextField = rootView.FindViewById<TextView>(Resource.Id.userDetailsEditEmailTextField);
        _changeEmailButton = rootView.FindViewById<Button>(Resource.Id.userDetailsEditChangeEmailButton);
        _changePasswordButton = rootView.FindViewById<Button>(Resource.Id.userDetailsEditChangePasswordButton);
        _givenNameInput = rootView.FindViewById<Views.TextInputView>(Resource.Id.userDetailsEditGivenNameInput);
        _surnameInput = rootView.FindViewById<Views.TextInputView>(Resource.Id.userDetailsEditSurnameInput);
        _countryInput = rootView.FindViewById<Views.DropDownInputView>(Resource.Id.userDetailsEditCountryPicker);
        _nextButton = rootView.FindViewById<Button>(Resource.Id.userDetailsEditNextButton);
        _deleteButton = rootView.FindViewById<Button>(Resource.Id.userDetailsEditDeleteButton);
    }
    public static int LayoutResource = Resource.Layout.userDetailsEditV2Fragment;
    /// <summary>
    /// Keeps the Home tab selected while this screen is shown.
    /// </summary>
    public override PageEnum TabSelected => PageEnum.Home;

    /// <summary>
    /// Single model instance shared by the text-change handlers, Country_Selected, ErrorsUpdate and
    /// OnNext, which sends it as the request body.
    /// </summary>
    private readonly DetailsEditModel _model = new();

    public DetailsEditV2Fragment() { }

    public override View? OnCreateView(LayoutInflater inflater, ViewGroup? container, Bundle? savedInstanceState)
    {
        View rootView = LoadViews(inflater, container);

        // Runs once per view creation, so values typed before a stop and restart of the fragment
        // are not overwritten by the stored settings.
        View_Initialise();

        return rootView;
    }

    public override void OnStart()
    {
        base.OnStart();

        // Handlers are added here and removed in OnStop; the pairing stops repeated start and stop
        // cycles from stacking duplicate subscriptions that would fire the same action several
        // times per tap.
        _nextButton.Click += _nextButton_Click;
        _changePasswordButton.Click += _changePasswordButton_Click;
        _changeEmailButton.Click += _changeEmailButton_Click;
        _deleteButton.Click += _deleteButton_Click;

        // Runs on every start, so the toolbar and the Next button state are refreshed whenever the
        // screen becomes visible again.
        View_InitialiseForDisplay();
    }

    private void _deleteButton_Click(object sender, EventArgs e)
    {
        HideKeyboard();
        OnDelete();
    }
    private void _changeEmailButton_Click(object sender, EventArgs e)
    {
        HideKeyboard();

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
        _deleteButton.Click -= _deleteButton_Click;
    }

    /// <summary>
    /// With _isValid still null, GetValueOrDefault yields false, so Next stays disabled until
    /// validation has passed.
    /// </summary>
    private void UpdateButton()
    {
        _nextButton.Enabled = _isValid.GetValueOrDefault();
    }

    private void View_Initialise()
    {
        // Copies every stored profile field, not just the three editable ones, so the update
        // request sends the rest of the profile back unchanged.
        _model.EmailAddress = _settingsRepository.User_Email;
        _model.GivenName = _settingsRepository.User_GivenName;
        _model.Surname = _settingsRepository.User_Surname;
        _model.Salutation_Guid = _settingsRepository.User_Salutation.ToGuid().ToGuid();
        _model.Salutation_Text = _settingsRepository.User_Salutation.GetDescription(_localisationRepository);
        _model.Country_Guid = _settingsRepository.User_Country.ToGuid().ToGuid();
        _model.Country_Text = _settingsRepository.User_Country.GetDescription(_localisationRepository);
        _model.Address = _settingsRepository.User_Address;
        _model.Suburb = _settingsRepository.User_Suburb;
        _model.PostCode = _settingsRepository.User_PostCode;
        _model.State = _settingsRepository.User_State;
        _model.PhoneNumber = _settingsRepository.User_Mobile;
        _model.Age = _settingsRepository.User_DateOfBirth.ToAge();

        _nextButton.SetTitle(_localisationRepository.User_DetailsEdit_Next_Button);
        _givenNameInput.SetInitialValues(_localisationRepository.Login_Register_GivenName, _model.GivenName, _givenName_TextChanged);
        _surnameInput.SetInitialValues(_localisationRepository.Login_Register_Surname, _model.Surname, _surnameInput_TextChanged);
        // With no stored country, the drop-down shows the localised default text as a placeholder;
        // ErrorsUpdate then treats the empty Guid as invalid.
        if (_model.Country_Guid == Guid.Empty) _model.Country_Text = _localisationRepository.Login_Register_Country_Default;
        _countryInput.SetInitialValues(_localisationRepository.Login_Register_Country, _model.Country_Text, _country_Clicked);
        _changeEmailButton.SetTitle(_localisationRepository.User_DetailsEdit_ChangeEmail_Button);
        _changePasswordButton.SetTitle(_localisationRepository.User_DetailsEdit_ChangePassword_Button);
        _deleteButton.SetTitle(_localisationRepository.User_DetailsEdit_Delete_Button);
        _emailInputTextField.Text = _model.EmailAddress;

    }


    private void View_InitialiseForDisplay()
    {
        _toolBarProvider?.Heading_Set(_localisationRepository.User_DetailsEdit_Heading);
        _toolBarProvider?.ToolBar_LeftButton(Common.Enumerations.ButtonTypeEnum.Back);

        ErrorsUpdate();
    }

    private void _country_Clicked()
    {
        HideKeyboard();

        // Fills the picker with every country from CountryGuid.ToDictionary; the chosen entry
        // comes back through Country_Selected.
        _navigationProvider?.PopupView<SelectDictionaryDialogFragment>(true, c =>
        {
            foreach (var kvp in CountryGuid.ToDictionary(_localisationRepository))
                c.AddItem(kvp.Key.ToGuid(), kvp.Value);
            c.Initialise(_localisationRepository.Login_Register_Country_Choose_Heading, _localisationRepository.Login_Register_Country_Choose_Cancel, Country_Selected);
        });
    }

    private void _givenName_TextChanged(string? text)
    {
        // Null text is stored as "" so the checks in ErrorsUpdate can compare lengths without null
        // handling.
        _model.GivenName = text ?? "";
        ErrorsUpdate();
    }


    private void _surnameInput_TextChanged(string? text)
    {
        _model.Surname = text ?? "";
        ErrorsUpdate();
    }

    private void Country_Selected(Guid guid, string? name)
    {
        _model.Country_Text = name;
        // State is reset only when the country actually changes, and the stored Guid is updated at
        // the same point.
        if (_model.Country_Guid != guid)
        {
            _model.State = _localisationRepository.Login_Register_State_Default;
            _model.Country_Guid = guid;
        }
        var states = string.Empty;
        var countryGuid = new CountryGuid(_model.Country_Guid);
        if (countryGuid == CountryGuid.Australia)
        {
            states = _localisationRepository.Country_Australia_States;
        }

        else if (countryGuid == CountryGuid.USA)
        {
            states = _localisationRepository.Country_USA_States;
        }

        else if (countryGuid == CountryGuid.Canada)
        {
            states = _localisationRepository.Country_Canada_States;
        }

        // Splitting a comma-separated list and taking the first entry picks the default state. For
        // a country other than the three listed, states stays empty, and "".Split(",") returns a
        // single empty string, so State becomes "".
        _model.State = states.Split(",").First(); // by default its the first state.

        ErrorsUpdate();
    }

    private void ErrorsUpdate()
    {
        // Starts as true, and any failing field clears it, so Next is enabled only if every check
        // below passes.
        bool isValid = true;
        // GivenName
        if (_model.GivenName == "")
        {
            // Empty Field
            if (_givenNameInput.HasEdited)
                _givenNameInput.ErrorSet(_localisationRepository.Login_GivenName_Invalid, InputIndicatorEnum.Invalid);
            else
                _givenNameInput.ErrorSet("", InputIndicatorEnum.Default);
            // An empty field always blocks submission, but the red message is shown only after the
            // user has edited it, so a fresh form shows neutral indicators.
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

        // Surname
        if (_model.Surname.Length == 0)
        {
            // Empty Field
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

        // Country
        if (_model.Country_Guid == Guid.Empty)
        {
            // Empty Field
            if (_countryInput.HasEdited)
                _countryInput.ErrorSet(_model.Country_Text, _localisationRepository.Login_Country_Invalid, InputIndicatorEnum.Invalid);
            else
                _countryInput.ErrorSet(_model.Country_Text, "", InputIndicatorEnum.Default);
            // Country has no length rule; only the empty Guid fails.
            isValid = false;
        }
        else
        {
            _countryInput.ErrorSet(_model.Country_Text, "", InputIndicatorEnum.Valid);
        }

        // Allow Submission
        if (_isValid != isValid)
        {
            _isValid = isValid;
            UpdateButton();
        }
    }

    private void OnNext()
    {
        var progress = _progressViewFactory.Create(_localisationRepository.User_DetailsEdit_PleaseWait);
        progress.Show();
        _threadManager.RunOnBackgroundThread(async () =>
        {
            try
            {
                HttpCallMobileResult<UserDetailsChangeResponse> result;
                // The using block closes before the UI work, so the minimum time covers only the
                // API call and the result check.
                using (new AppMinExecTime(RelativeTimesMs._1Second)) // At least this should take a bit of time to stop flicker
                {
                    result = await _apiService.DetailsUpdateAsync(_model);
                    // A false result leaves the screen unchanged; the return still passes through
                    // the finally, so the progress view is dismissed.
                    if (!_resultProcessorProvider.ProcessApiServiceResponseResult(result)) return;

                }
                await _threadManager.RunOnUiThreadAsync(() =>
                {
                    var response = result.Response;
                    // Server errors are keyed by model property name and compared ordinally, so a
                    // key must match the property name exactly, including case, to mark a field.
                    if (response.ValidationErrors is { Count: > 0 })
                    {
                        foreach (var error in response.ValidationErrors)
                        {
                            if (string.CompareOrdinal(error.Key, nameof(DetailsEditModel.GivenName)) == 0)
                                _givenNameInput.ErrorSet(error.Value, InputIndicatorEnum.Invalid);
                            if (string.CompareOrdinal(error.Key, nameof(DetailsEditModel.Surname)) == 0)
                                _surnameInput.ErrorSet(error.Value, InputIndicatorEnum.Invalid);
                            if (string.CompareOrdinal(error.Key, nameof(DetailsEditModel.Country_Guid)) == 0)
                                _countryInput.ErrorSet(error.Value, InputIndicatorEnum.Invalid);
                        }
                        // Forcing false disables Next. It is enabled again only when an edit runs
                        // ErrorsUpdate and the local checks pass.
                        _isValid = false;
                        UpdateButton();

                        // The "_" key carries a message that is not tied to one field; if it is
                        // absent, the generic localised validation message is shown instead.
                        var toastMessage = response.ValidationErrors.TryGetValue("_", out var message) ? message : _localisationRepository.ValidationErrMsg;
                        toastMessage ??= "";
                        _alertViewFactory.CreateOk(_localisationRepository.Error_Title, toastMessage).Show();
                        return;
                    }

                    // A save without validation errors returns to the previous screen.
                    _toastViewFactory.Create(_localisationRepository.User_DetailsEdit_Complete_Toast);
                    _navigationProvider?.Pop();
                });
            }
            finally
            {
                progress.Dismiss();
            }
        });
    }

    private void OnDelete()
    {
        // The account is deleted only if the user confirms; Delete is passed as the callback for
        // that answer.
        _alertViewFactory.CreateYesNo(_localisationRepository.Error_Title, _localisationRepository.User_DetailsEdit_Delete_Confirm, Delete).Show();
    }

    private void Delete()
    {
        var progress = _progressViewFactory.Create(_localisationRepository.User_DetailsEdit_Delete_PleaseWait);
        progress.Show();
        _threadManager.RunOnBackgroundThread(async () =>
        {
            try
            {
                HttpCallMobileResult<UserDeleteResponse> result;
                using (new AppMinExecTime(RelativeTimesMs._1Second)) // At least this should take a bit of time to stop flicker
                {
                    result = await _apiService.UserDeleteAsync();
                    if (!_resultProcessorProvider.ProcessApiServiceResponseResult(result)) return;
                }
                await _threadManager.RunOnUiThreadAsync(() =>
                {
                    var response = result.Response;
                    // On a reported error, the server's message is shown and the user stays signed
                    // in.
                    if (response.Error)
                    {
                        _alertViewFactory.CreateOk(_localisationRepository.Error_Title, response.Message).Show();
                        return;
                    }

                    // Logs out before showing the server's confirmation message, so the message
                    // appears after the session has ended.
                    _userManager.Logout();
                    _alertViewFactory.CreateOk(_localisationRepository.User_DetailsEdit_Delete_Title, response.Message).Show();
                });
            }
            finally
            {
                // Runs on every exit from the try, including the early return after a failed
                // result check.
                progress.Dismiss();
            }
        });
    }
}
