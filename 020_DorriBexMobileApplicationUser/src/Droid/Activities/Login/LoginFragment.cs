/*
 * Shows the sign-in form and enables the sign-in button only while the typed email and password
 * pass validation. OnCreateView inflates and fills the views, and OnStart and OnStop attach and
 * detach the click handlers. Each text change stores the new value and reruns ErrorsUpdate.
 * Sign-in calls the API on a background thread behind a progress display, then handles the result
 * on the UI thread in one of three ways: an error alert; an environment switch that asks for a
 * restart; or storing the token, updating the user, publishing login and sync topics and going
 * home. Register puts a new RegisterModel in the DI context before pushing the first registration
 * page.
 */
using Android.OS;
using Android.Text;
using Android.Text.Method;
using Android.Views;
using Android.Widget;
using System;
using System.Linq;
using DorriBex.Common.Mobile.Application.UserLib.Messages.Authentication;
using DorriBex.Common.Mobile.TransportLib.Enumerations;
using DorriBex.Common.TopicLib.Interfaces;
using DorriBex.Mobile.Application.User.Common;
using DorriBex.Mobile.Application.User.Common.Constants;
using DorriBex.Mobile.Application.User.Common.Enumerations;
using DorriBex.Mobile.Application.User.Common.Interfaces;
using DorriBex.Mobile.Application.User.Common.Models;
using DorriBex.Mobile.Application.User.Common.Topics;
using DorriBex.Mobile.Application.User.Common.Utilities;
using DorriBex.Mobile.Application.User.Droid.Activities.Base;
using DorriBex.Mobile.Application.User.Droid.Extensions;
using DorriBex.Mobile.Application.User.Droid.Views;
using DorriBex.Mobile.CommonLib.Abstractions.Results;
using DorriBex.Mobile.CommonLib.Attributes;
using DorriBex.Mobile.CommonLib.Interfaces;

namespace DorriBex.Mobile.Application.User.Droid.Activities.Login;

public partial class LoginFragment : FragmentBase
{
    public static int LayoutResource = Resource.Layout.LoginFragment;

    private ImageView _heading;

    private TextView _instructionsLabel;

    private TextInputView _emailInput;
    private TextInputView _passwordInput;

    private TextView _termsText;

    private Button _signInButton;

    private TextView _forgotPasswordButton;

    private TextView _registerText;
    private Button _registerButton;

    [Inject] private readonly IApiService _apiService;
    [Inject] private readonly IResultProcessorProvider _resultProcessorProvider;
    [Inject] private readonly IUserManager _userManager;
    [Inject] private readonly ITopicPublisher _messagePublisher;
    /// <summary>
    /// Last validity pushed to the sign-in button; it is null until the first ErrorsUpdate, so that
    /// first call always updates the button, because null differs from both true and false.
    /// </summary>
    private bool? _isValid;

    public override PageEnum TabSelected => PageEnum.Default;

    /// <summary>
    /// Current input values, kept in step by the text-changed callbacks. They start empty so the
    /// length checks never see null, and View_Initialise hands them back to the inputs each time
    /// the view is created.
    /// </summary>
    private string _emailAddress = "";
    private string _password = "";

    public LoginFragment()
    {
    }
    /// <summary>
    /// The heading and left toolbar button are set here as well as in View_Initialise, so they are
    /// reapplied on every resume, not only when the view is created.
    /// </summary>
    public override void OnResume()
    {
        base.OnResume();

        _toolBarProvider?.Heading_Set(_localisationRepository.Login_Heading);
        _toolBarProvider?.ToolBar_LeftButton(ButtonTypeEnum.None);
    }

    public override View? OnCreateView(LayoutInflater inflater, ViewGroup container, Bundle savedInstanceState)
    {
        // Views must be looked up before View_Initialise, which writes to them and runs the first
        // validation pass.
        View? rootView = LoadViews(inflater, container);

        View_Initialise();

        return rootView;
    }

    public override void OnStart()
    {
        base.OnStart();

        // Handlers are attached on start and removed in OnStop; pairing them keeps one
        // subscription per button however often the fragment starts and stops, so one tap never
        // runs a handler twice.
        _signInButton.Click += _signInButton_Click;

        _registerButton.Click += _registerButton_Click;

        _forgotPasswordButton.Click += _forgotPasswordButton_Click;

        // The terms string is parsed as HTML in legacy mode, and LinkMovementMethod makes its
        // links respond to taps; without it the links render but do nothing.
        _termsText.TextFormatted = Html.FromHtml(_localisationRepository.Login_Terms_Android, FromHtmlOptions.ModeLegacy);
        _termsText.MovementMethod = LinkMovementMethod.Instance;
    }

    private void _forgotPasswordButton_Click(object sender, EventArgs e)
    {
        _navigationProvider?.PushView<ForgotPasswordFragment>(true);
    }

    private void _registerButton_Click(object sender, EventArgs e)
    {
        OnRegister();
    }

    private void _signInButton_Click(object sender, EventArgs e)
    {
        OnSignIn();
    }

    public override void OnStop()
    {
        base.OnStop();

        _signInButton.Click -= _signInButton_Click;

        _registerButton.Click -= _registerButton_Click;

        _forgotPasswordButton.Click -= _forgotPasswordButton_Click;
    }

    private void UpdateButton()
    {
        // A null validity counts as false, so the button stays disabled until a validation pass
        // succeeds.
        _signInButton.Enabled = _isValid.GetValueOrDefault();
    }

    private void Navigate_Register()
    {
        _navigationProvider?.PushView<RegisterPage1Fragment>(true);
    }

    private void Navigate_Home()
    {
        _navigationProvider?.Navigate_Home();
    }

    private View LoadViews(LayoutInflater inflater, ViewGroup container)
    {
        // attachToRoot is false because the fragment host adds the returned view to the container
        // itself.
        View? rootView = inflater.Inflate(LayoutResource, container, false);

        LoadViews(rootView);

        return rootView;
    }

    private void LoadViews(View rootView)
    {
        _heading = rootView.FindViewById<ImageView>(Resource.Id.LoginHeading);

        _instructionsLabel = rootView.FindViewById<TextView>(Resource.Id.InstructionsLabel);

        _emailInput = rootView.FindViewById<TextInputView>(Resource.Id.EmailInput);
        _passwordInput = rootView.FindViewById<TextInputView>(Resource.Id.PasswordInput);

        _termsText = rootView.FindViewById<TextView>(Resource.Id.TermsText);

        _signInButton = rootView.FindViewById<Button>(Resource.Id.SignInButton);

        _forgotPasswordButton = rootView.FindViewById<TextView>(Resource.Id.ForgotPasswordLabel);

        _registerText = rootView.FindViewById<TextView>(Resource.Id.RegisterText);
        _registerButton = rootView.FindViewById<Button>(Resource.Id.RegisterButton);
    }

    private void View_Initialise()
    {
        _instructionsLabel.Text = _localisationRepository.Login_Instructions;

        _emailInput.ContentType_Set_Email();
        _passwordInput.ContentType_Set_ExistingPassword();

        // Each input gets its label, the stored value and a callback that copies later edits back
        // into _emailAddress or _password.
        _emailInput.SetInitialValues(_localisationRepository.Login_Email, _emailAddress, _email_TextChanged);
        _passwordInput.SetInitialValues(_localisationRepository.Login_Password, _password, _password_TextChanged);

        _forgotPasswordButton.SetTitle(_localisationRepository.Login_ForgotPassword);

        _signInButton.SetTitle(_localisationRepository.Login_SignIn);

        _registerText.Text = _localisationRepository.Login_Register_Info;
        _registerButton.SetTitle(_localisationRepository.Login_Register_Button);

        _toolBarProvider?.Heading_Set(_localisationRepository.Login_Heading);
        _toolBarProvider?.ToolBar_LeftButton(ButtonTypeEnum.None);

        // First validation pass with the stored values sets the button's starting state; untouched
        // empty fields show no error yet.
        ErrorsUpdate();
    }

    private void _email_TextChanged(string? text)
    {
        _emailAddress = text ?? "";

        ErrorsUpdate();
    }

    private void _password_TextChanged(string? text)
    {
        _password = text ?? "";

        ErrorsUpdate();
    }

    private void ErrorsUpdate()
    {
        bool isValid = true;

        // An empty field is flagged as invalid only after the user has edited it, so a fresh form
        // shows neutral inputs; either way it blocks sign-in.
        if (_emailAddress.Length == 0)
        {
            if (_emailInput.HasEdited)
                _emailInput.ErrorSet(_localisationRepository.Login_Email_Invalid, InputIndicatorEnum.Invalid);
            else
                _emailInput.ErrorSet("", InputIndicatorEnum.Default);

            isValid = false;
        }
        else if (!Validation.EmailValidate(_emailAddress))
        {
            // A non-empty address rejected by Validation.EmailValidate is always shown as invalid.
            _emailInput.ErrorSet(_localisationRepository.Login_Email_Invalid, InputIndicatorEnum.Invalid);
            isValid = false;
        }
        else
        {
            _emailInput.ErrorSet();
        }

        if (_password.Length == 0)
        {
            if (_passwordInput.HasEdited)
                _passwordInput.ErrorSet(_localisationRepository.Login_Password_Invalid, InputIndicatorEnum.Invalid);
            else
                _passwordInput.ErrorSet("", InputIndicatorEnum.Default);

            isValid = false;
        }
        else if (_password.Length < 3)
        {
            // Passwords shorter than three characters are rejected; for example "ab" fails and
            // "abc" passes. There is no other strength rule here.
            _passwordInput.ErrorSet(_localisationRepository.Login_Password_Invalid, InputIndicatorEnum.Invalid);
            isValid = false;
        }
        else
        {
            _passwordInput.ErrorSet();
        }

        // The button is touched only when the result changes; for example, typing a valid address
        // and then a third password character flips false to true and enables it once.
        if (_isValid != isValid)
        {
            _isValid = isValid;
            UpdateButton();
        }
    }

    private void OnRegister()
    {
        // A new, empty model is made on every tap rather than reusing one.
        RegisterModel model = new RegisterModel();

        // Add the model to the context for the next page(s)
        _diContext.RegisterContextualService(model);

        Navigate_Register();
    }

    private void OnSignIn()
    {
        // The request runs on a background thread behind a progress display with the please-wait
        // text; the result is handled back on the UI thread because it shows alerts and navigates.
        _threadManager.RunOnBackgroundThreadWithProgress(_localisationRepository.Login_SignIn_PleaseWait, async progress =>
        {
            HttpCallMobileResult<UserSignInResponse> result;

            using (new AppMinExecTime(RelativeTimesMs._1Second))
            {
                result = await _apiService.UserSignIn(_emailAddress, _password);
            }

            await _threadManager.RunOnUiThreadAsync
            (
                () => 
                {
                    // The shared processor handles the call's outcome first; when it returns
                    // false, nothing else happens here.
                    if (!_resultProcessorProvider.ProcessApiServiceResponseResult(result))
                        return;

                    if (result.Response.Result == MobileResponseResultEnum.Failed)
                    {
                        // The first validation entry's value is the message shown; with no
                        // entries, or an empty value, the generic null-response error is shown
                        // instead.
                        var firstValidationError = result.Response.ValidationErrors?.FirstOrDefault();

                        if (string.IsNullOrEmpty(firstValidationError?.Value))
                            _alertViewFactory.CreateOk(_localisationRepository.Error_Title, _localisationRepository.Error_Response_Null).Show();
                        else
                            _alertViewFactory.CreateOk(_localisationRepository.Error_Title, firstValidationError.Value.Value).Show();
                        
                        return;
                    }

                    // When the response names an environment whose API URL differs, by ordinal
                    // comparison, from the stored one, the new settings are saved and the user is
                    // told to restart. The token is not stored on this path and no navigation
                    // happens.
                    if (!string.IsNullOrWhiteSpace(result.Response.Environment) && string.CompareOrdinal(_settingsRepository.ApiServiceUrl, result.Response.ApiServiceUrl) != 0)
                    {
                        UpdateEnvironment(result.Response);

                        // This is read after UpdateEnvironment, so the message names the
                        // environment just stored; an empty value gives the production wording.
                        string message = string.IsNullOrEmpty(_settingsRepository.Environment)
                                         ? "You are now logged into the Production Environment, please restart the app"
                                         : $"You are now logged into the {_settingsRepository.Environment}, please restart the app";

                        _alertViewFactory.CreateOk(_localisationRepository.Error_Title, message).Show();
                        return;
                    }
        
                    // The token is saved before the user update and the topic publications that
                    // follow.
                    _settingsRepository.User_Token = result.Response.Token;

                    // Logged in, update the user and trigger events for controls wanting to update
                    _userManager.UserDetails_Update(result.Response.UserDetails);

                    // Login is announced before a full sync is requested, and navigation home
                    // comes last.
                    _messagePublisher.Publish(new UserLoggedInTopic());
                    _messagePublisher.Publish(new Application.User.CommonLib.Abstractions.Topics.SyncAllTopic());

                    Navigate_Home();
                }
            );
        });
    }

    /// <summary>
    /// Copies the environment name, its colour and every service URL from the response into
    /// settings; a blank environment leaves all of them unchanged.
    /// </summary>
    private void UpdateEnvironment(UserSignInResponse response)
    {
        if (string.IsNullOrWhiteSpace(response.Environment))
            return;

        _settingsRepository.Environment = response.Environment;
        _settingsRepository.EnvironmentColor_Hex_RRGGBB = response.EnvColor_Hex_RRGGBB;

        _settingsRepository.ApiServiceUrl = response.ApiServiceUrl;
        _settingsRepository.EventLogUploadUrl = response.EventLogUrl;
        _settingsRepository.DiagnosticLogUploadUrl = response.DiagnosticLogUrl;
        _settingsRepository.SiteInfoUrl = response.SiteInfoUrl;
        _settingsRepository.DetectionLogUrl = response.DetectionLogUrl;
    }
}
