/*
 * Collects the given name, surname and country for a registration in progress, writing each change
 * straight into the injected RegisterModel that the registration pages share. Creating the view
 * fills the model's other address, age, phone and salutation fields with fixed values. Each edit
 * or country choice reruns ErrorsUpdate, which enables Next only when both names have at least two
 * characters and a country is chosen. Next calls the register API on a background thread only when
 * no user token is stored. Back on the UI thread it either reports the first validation error,
 * possibly popping back to the first page, or stores the token, updates the user and publishes
 * topics, then pushes the next page.
 */
using System;
using System.Linq;
using Android.OS;
using Android.Views;
using Android.Widget;
using DorriBex.Common.Mobile.Application.UserLib.Messages.Authentication;
using DorriBex.Common.Mobile.TransportLib.Enumerations;
using DorriBex.Common.TopicLib.Interfaces;
using DorriBex.CommonLib.Enumerations;
using DorriBex.Mobile.Application.User.Common;
using DorriBex.Mobile.Application.User.Common.Enumerations;
using DorriBex.Mobile.Application.User.Common.Interfaces;
using DorriBex.Mobile.Application.User.Common.Models;
using DorriBex.Mobile.Application.User.Common.Topics;
using DorriBex.Mobile.Application.User.Common.Utilities;
using DorriBex.Mobile.Application.User.Droid.Activities.Base;
using DorriBex.Mobile.Application.User.Droid.Extensions;
using DorriBex.Mobile.Application.User.Droid.Views;
using DorriBex.Mobile.Application.User.CommonLib.Abstractions.Interfaces;
using DorriBex.Mobile.CommonLib.Abstractions.Interfaces;
using DorriBex.Mobile.CommonLib.Abstractions.Results;
using DorriBex.Mobile.CommonLib.Attributes;
using DorriBex.Mobile.CommonLib.Droid.Extensions;
using DorriBex.Mobile.CommonLib.Interfaces;

namespace DorriBex.Mobile.Application.User.Droid.Activities.Login;

public partial class RegisterPage15Fragment : FragmentBase
{
    public static int LayoutResource = Resource.Layout.RegisterPage15Fragment;

    private TextView _instructionsLabel;

    private TextView _moreButton;

    private TextInputView _givenNameInput;
    private TextInputView _surnameInput;
    private DropDownInputView _countryInput;

    private Button _nextButton;

    /// <summary>
    /// LoginFragment's OnRegister places a RegisterModel in the DI context, and the injected model
    /// carries values between the registration pages; this page reads and writes it directly.
    /// </summary>
    [Inject] private readonly RegisterModel _model;
    [Inject] private readonly IApiService _apiService;
    [Inject] private readonly IProgressViewFactory _progressViewFactory;
    [Inject] private readonly IResultProcessorProvider _resultProcessorProvider;
    [Inject] private readonly IUserManager _userManager;
    [Inject] private readonly ITopicPublisher _messagePublisher;
    /// <summary>
    /// Last validity pushed to the Next button; it is null until the first ErrorsUpdate, so that
    /// call always sets the button.
    /// </summary>
    private bool? _isValid;

    public override PageEnum TabSelected => PageEnum.Default;

    public RegisterPage15Fragment()
    {
    }

    public override View? OnCreateView(LayoutInflater inflater, ViewGroup container, Bundle savedInstanceState)
    {
        View? rootView = LoadViews(inflater, container);

        View_Initialise();

        return rootView;
    }

    public override void OnStart()
    {
        base.OnStart();

        // Handlers are attached here and removed in OnStop so each start leaves one subscription;
        // the label and the More button both open the same detail alert.
        _nextButton.Click += _nextButton_Click;

        _moreButton.Click += _moreButton_Click;
        _instructionsLabel.Click += _instructionsLabel_Click;
    }

    private void _instructionsLabel_Click(object sender, EventArgs e)
    {
        ShowDetail();
    }

    private void _moreButton_Click(object sender, EventArgs e)
    {
        ShowDetail();
    }

    private void _nextButton_Click(object sender, EventArgs e)
    {
        // The keyboard is hidden before the progress display and the registration call start.
        HideKeyboard();
        OnNext();
    }

    private void Navigate_Forward()
    {
        _navigationProvider?.PushView<RegisterPage5Fragment>(true);
    }

    public override void OnStop()
    {
        base.OnStop();

        _nextButton.Click -= _nextButton_Click;

        _moreButton.Click -= _moreButton_Click;
        _instructionsLabel.Click -= _instructionsLabel_Click;
    }

    private void UpdateButton()
    {
        _nextButton.Enabled = _isValid.GetValueOrDefault();
    }

    private void Navigate_Page1()
    {
        // Pops back to RegisterPage1Fragment; OnNext uses it when the server rejects the email or
        // password.
        _navigationProvider?.PopTo<RegisterPage1Fragment>(true);
    }

    private View LoadViews(LayoutInflater inflater, ViewGroup container)
    {
        View? rootView = inflater.Inflate(LayoutResource, container, false);

        LoadViews(rootView);

        return rootView;
    }

    private void LoadViews(View rootView)
    {
        _instructionsLabel = rootView.FindViewById<TextView>(Resource.Id.InstructionsLabel);

        _moreButton = rootView.FindViewById<TextView>(Resource.Id.MoreButton);

        _givenNameInput = rootView.FindViewById<TextInputView>(Resource.Id.GivenNameInput);
        _surnameInput = rootView.FindViewById<TextInputView>(Resource.Id.SurnameInput);
        _countryInput = rootView.FindViewById<DropDownInputView>(Resource.Id.CountryInput);

        _nextButton = rootView.FindViewById<Button>(Resource.Id.NextButton);
    }

    private void View_Initialise()
    {
        // These model fields get fixed values every time the view is created, overwriting anything
        // set earlier; this page has no inputs for them.
        _model.Address = "Address";
        _model.Suburb = "Suburb";
        _model.PostCode = "99999";
        _model.Age = 99;
        _model.PhoneNumber = "0444444444";
        _model.Salutation_Guid = SalutationGuid.Priest.ToGuid();

        // With no country chosen, the country text falls back to the localised default, which the
        // dropdown then displays.
        if (_model.Country_Guid == Guid.Empty)
            _model.Country_Text = _localisationRepository.Login_Register_Country_Default;

        _instructionsLabel.Text = _localisationRepository.Login_Register_Page15_Instructions;

        // Each input shows the model's current value, and its callback writes later changes
        // straight back into the model.
        _countryInput.SetInitialValues(_localisationRepository.Login_Register_Country, _model.Country_Text, _country_Clicked);
        _givenNameInput.SetInitialValues(_localisationRepository.Login_Register_GivenName, _model.GivenName, _givenName_TextChanged);
        _surnameInput.SetInitialValues(_localisationRepository.Login_Register_Surname, _model.Surname, _surnameInput_TextChanged);

        _nextButton.SetTitle(_localisationRepository.Login_Register_Page15_Next_Button);

        _toolBarProvider?.Heading_Set(_localisationRepository.Login_Register_Page15_Heading);
        _toolBarProvider?.ToolBar_LeftButton(ButtonTypeEnum.Back);

        // The More button is hidden when this page has no detail text.
        if (string.IsNullOrEmpty(_localisationRepository.Login_Register_Page15_Instructions_Detail))
            _moreButton.Hide();

        // First validation pass sets the Next button from the model's current values; untouched
        // empty fields show no error yet.
        ErrorsUpdate();
    }

    private void _country_Clicked()
    {
        HideKeyboard();

        // Opens a dialog listing every CountryGuid entry with its localised name; the chosen item
        // comes back through Country_Selected.
        _navigationProvider?.PopupView<SelectDictionaryDialogFragment>(true, c =>
        {
            // Populate
            foreach (var keyValue in CountryGuid.ToDictionary(_localisationRepository))
                c.AddItem(keyValue.Key.ToGuid(), keyValue.Value);

            // Initialise
            c.Initialise(_localisationRepository.Login_Register_Country_Choose_Heading, _localisationRepository.Login_Register_Country_Choose_Cancel, Country_Selected);
        });
    }

    private void Country_Selected(Guid guid, string name)
    {
        _model.Country_Text = name;

        if (_model.Country_Guid != guid)
        {
            _model.Country_Guid = guid;
        }

        // The states text stays empty for any country other than Australia, the USA and Canada.
        string states = string.Empty;

        if (new CountryGuid(_model.Country_Guid) == CountryGuid.Australia)
            states = _localisationRepository.Country_Australia_States;
        else if (new CountryGuid(_model.Country_Guid) == CountryGuid.USA)
            states = _localisationRepository.Country_USA_States;
        else if (new CountryGuid(_model.Country_Guid) == CountryGuid.Canada)
            states = _localisationRepository.Country_Canada_States;

        // State becomes the first comma-separated entry; for example, "X,Y,Z" gives "X". An empty
        // list splits into one empty string, so State becomes empty.
        _model.State = states.Split(",").First();

        ErrorsUpdate();
    }

    private void _givenName_TextChanged(string text)
    {
        // A null text is stored as empty so the length checks in ErrorsUpdate never see null.
        _model.GivenName = text ?? "";

        ErrorsUpdate();
    }

    private void _surnameInput_TextChanged(string text)
    {
        _model.Surname = text ?? "";

        ErrorsUpdate();
    }

    /// <summary>
    /// Uses the same pattern as the sign-in form: empty fields are flagged only after editing, and
    /// Next is updated only when the overall result changes.
    /// </summary>
    private void ErrorsUpdate()
    {
        bool isValid = true;

        if (_model.GivenName.Length == 0)
        {
            if (_givenNameInput.HasEdited)
                _givenNameInput.ErrorSet(_localisationRepository.Login_GivenName_Invalid, InputIndicatorEnum.Invalid);
            else
                _givenNameInput.ErrorSet("", InputIndicatorEnum.Default);

            isValid = false;
        }
        else if (_model.GivenName.Length < 2)
        {
            // Single-character names are rejected; for example "A" fails and "AB" passes. The same
            // rule applies to the surname below.
            _givenNameInput.ErrorSet(_localisationRepository.Login_GivenName_Invalid, InputIndicatorEnum.Invalid);
            isValid = false;
        }
        else
        {
            _givenNameInput.ErrorSet();
        }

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

        // Guid.Empty means no country has been chosen. The input always receives the current
        // country text along with its indicator.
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
            // Any chosen country counts as valid; its name is not checked.
            _countryInput.ErrorSet(_model.Country_Text, "", InputIndicatorEnum.Valid);
        }

        if (_isValid != isValid)
        {
            _isValid = isValid;
            UpdateButton();
        }
    }
    
    private void ShowDetail()
    {
        // Shows nothing when the detail text is empty; otherwise it shows an OK alert with the
        // detail heading and text.
        if (string.IsNullOrEmpty(_localisationRepository.Login_Register_Page2_Instructions_Detail))
            return;

        _alertViewFactory.CreateOk(_localisationRepository.Login_Register_Page2_Instructions_Detail_Heading, _localisationRepository.Login_Register_Page2_Instructions_Detail).Show();
    }

    private void OnNext()
    {
        // The progress view is created and shown on the calling UI thread before the background
        // work starts. The finally block below dismisses it on every exit, including the early
        // return after a rejected response.
        IProgressView progress = _progressViewFactory.Create(_localisationRepository.Login_Register_Page1_PleaseWait);
        progress.Show();

        _threadManager.RunOnBackgroundThread(async () =>
        {
            try
            {
                HttpCallMobileResult<UserRegisterResponse> result = null!;

                // With a token already stored, no register call is made and result stays unset; it
                // is read only inside the newUser branches below.
                bool newUser = string.IsNullOrEmpty(_settingsRepository.User_Token);

                using (var timer = new AppMinExecTime(RelativeTimesMs._1Second))
                {
                    if (newUser)
                    {
                        result = await _apiService.UserRegister(_model);

                        // A false result from the shared processor ends the work here, with no UI
                        // callback and no navigation.
                        if (!_resultProcessorProvider.ProcessApiServiceResponseResult(result))
                            return;
                    }
                }

                await _threadManager.RunOnUiThreadAsync(() =>
                {
                    // Only set if new - validation is updated on the users email address.
                    if (newUser)
                    {
                        if (result.Response.Result == MobileResponseResultEnum.Failed)
                        {
                            // The first entry's value is the message shown, and its key names the
                            // rejected field.
                            var firstValidationError = result.Response.ValidationErrors?.FirstOrDefault();

                            if (string.IsNullOrEmpty(firstValidationError?.Value))
                            {
                                _alertViewFactory.CreateOk(_localisationRepository.Error_Title, _localisationRepository.Error_Response_Null).Show();
                                return;
                            }

                            _alertViewFactory.CreateOk(_localisationRepository.Error_Title, firstValidationError.Value.Value).Show();

                            string field = firstValidationError.Value.Key;

                            // Email or Password errors pop back to RegisterPage1Fragment; an error
                            // on any other field leaves the user on this page after the alert.
                            if (string.CompareOrdinal(field, nameof(UserRegisterRequest.Email)) == 0)
                                Navigate_Page1();
                            else if (string.CompareOrdinal(field, nameof(RegisterModel.Password)) == 0)
                                Navigate_Page1();

                            return;
                        }

                        // Copy info to settings
                        _settingsRepository.User_Token = result.Response.Token;

                        // Logged in, update the user and trigger events for controls wanting to update
                        _userManager.UserDetails_Update(result.Response.UserDetails);

                        // Topics are published only for a fresh registration; with an existing
                        // token the page goes straight to navigation.
                        _messagePublisher.Publish(new UserLoggedInTopic());
                        _messagePublisher.Publish(new Application.User.CommonLib.Abstractions.Topics.SyncAllTopic());
                    }

                    // Reached after a successful registration or when a token was already stored;
                    // pushes RegisterPage5Fragment.
                    Navigate_Forward();
                });
            }
            finally
            {
                progress.Dismiss();
            }
        });
    }
}
