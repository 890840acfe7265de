/*
 * Lets the user submit a new email address. OnCreateView inflates the layout and seeds an
 * EmailChangeModel with the stored email, OnStart attaches the Next handler and re-validates, and
 * OnStop detaches it. Each edit runs ErrorsUpdate, which enables Next only for a non-empty address
 * that passes Constants.Validation.EmailValidate. Next sends the model through the API service on
 * a background thread, then on the UI thread either shows server validation errors or stores the
 * new address in settings and returns to the previous screen.
 */
using Android.Widget;
using Android.Views;
using Android.OS;
using AndroidX.CardView.Widget;
using DorriBex.Common.Mobile.Application.UserLib.Messages.User;
using DorriBex.Mobile.Application.User.Common;
using DorriBex.Mobile.Application.User.Common.Enumerations;
using DorriBex.Mobile.Application.User.Common.Models;
using DorriBex.Mobile.Application.User.Droid.Activities.Base;
using DorriBex.Mobile.CommonLib.Abstractions.Results;
using DorriBex.Mobile.CommonLib.Droid.Extensions;
using InjectAttribute = DorriBex.Mobile.CommonLib.Attributes.InjectAttribute;
using DorriBex.Mobile.Application.User.Common.Utilities;
using PageEnum = DorriBex.Mobile.Application.User.Common.Enumerations.PageEnum;
using Constants = DorriBex.Mobile.Application.User.Common.Constants;

namespace DorriBex.Mobile.Application.User.Droid.Activities.User;

public class EmailChangeFragment : FragmentBase
{
    private CardView? _topPanel;
    private View? _panel;
    private TextView? _icon;
    private TextView? _heading;
    private Views.TextInputView? _emailInput;
    private Button? _nextButton;
    /// <summary>
    /// Null means not yet validated, so the first ErrorsUpdate always sets the button state.
    /// </summary>
    private bool? _isValid = null; // Unknown

    [Inject]
    private readonly DorriBex.Mobile.CommonLib.Interfaces.IProgressViewFactory? _progressViewFactory;
    [Inject]
    private readonly IApiService? _apiService;
    [Inject]
    private readonly DorriBex.Mobile.CommonLib.Interfaces.IResultProcessorProvider? _resultProcessorProvider;
    [Inject]
    private readonly DorriBex.Mobile.CommonLib.Interfaces.IToastViewFactory? _toastViewFactory;

    private View LoadViews(LayoutInflater inflater, ViewGroup container)
    {
        View rootView = inflater.Inflate(LayoutResource, container, false);

        LoadViews(rootView);
        return rootView;
    }

    private void LoadViews(View rootView)
    {
        _topPanel = rootView.FindViewById<CardView>(Resource.Id.userEmailChangeTextCardView);
        _panel = rootView.FindViewById<View>(Resource.Id.userEmailChangePanelLayout);
        _icon = rootView.FindViewById<TextView>(Resource.Id.userEmailChangePanelIconTextView);
        _heading = rootView.FindViewById<TextView>(Resource.Id.userEmailChangePanelHeadingTextView);
        _emailInput = rootView.FindViewById<Views.TextInputView>(Resource.Id.userEmailChangeEmailInput);
        _nextButton = rootView.FindViewById<Button>(Resource.Id.userEmailChangeNextButton);
    }
    public static int LayoutResource = Resource.Layout.userEmailChangeFragment;
    public override PageEnum TabSelected => PageEnum.Home;

    /// <summary>
    /// Holds the address being edited; _email_TextChanged writes it and OnNext sends it.
    /// </summary>
    private EmailChangeModel _model = new();

    public EmailChangeFragment() { }

    public override View? OnCreateView(LayoutInflater inflater, ViewGroup? container, Bundle? savedInstanceState)
    {
        View rootView = LoadViews(inflater, container);

        // The field starts with the current address, so Next begins enabled when the stored email
        // is valid.
        View_Initialise();

        return rootView;
    }

    public override void OnStart()
    {
        base.OnStart();

        // Attached here and removed in OnStop so repeated start and stop cycles cannot add
        // duplicate handlers.
        _nextButton.Click += _nextButton_Click;

        View_InitialiseForDisplay();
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
    }

    private void UpdateButton()
    {
        _nextButton.Enabled = _isValid.GetValueOrDefault();
    }

    private void View_Initialise()
    {
        _model.Email = _settingsRepository.User_Email;

        _nextButton.SetTitle(_localisationRepository.User_EmailChange_Next_Button);
        _icon.Text = "S";
        _heading.Text = _localisationRepository.User_EmailChange_PanelText;
        _emailInput.SetInitialValues(_localisationRepository.User_EmailChange_Email, _model.Email, _email_TextChanged);
        // Switches the input to email content so the field is set up for entering an address.
        _emailInput.ContentType_Set_Email();

    }


    private void View_InitialiseForDisplay()
    {
        _toolBarProvider?.Heading_Set(_localisationRepository.User_EmailChange_Heading);
        _toolBarProvider?.ToolBar_LeftButton(Common.Enumerations.ButtonTypeEnum.Back);

        // Running validation on each start gives the Next button a state before the user types
        // anything.
        ErrorsUpdate();
    }

    private void _email_TextChanged(string? text)
    {
        // Null text is stored as "" so the empty check in ErrorsUpdate catches it.
        _model.Email = text ?? "";
        ErrorsUpdate();
    }

    private void ErrorsUpdate()
    {
        bool isValid = true;
        // EmailAddress
        if (_model.Email == "")
        {
            // Empty Field
            if (_emailInput.HasEdited)
                _emailInput.ErrorSet(_localisationRepository.Login_Email_Invalid, InputIndicatorEnum.Invalid);
            else
                _emailInput.ErrorSet("", InputIndicatorEnum.Default);
            isValid = false;
        }
        else if (!Constants.Validation.EmailValidate(_model.Email))
        {
            _emailInput.ErrorSet(_localisationRepository.Login_Email_Invalid, InputIndicatorEnum.Invalid);
            isValid = false;
        }
        else
        {
            _emailInput.ErrorSet();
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
        var progress = _progressViewFactory.Create(_localisationRepository.User_EmailChange_PleaseWait);
        progress.Show();
        _threadManager.RunOnBackgroundThread(async () =>
        {
            try
            {
                HttpCallMobileResult<UserEmailChangeResponse> result;
                // The minimum time covers only the API call and the result check; the UI update
                // runs after the block ends.
                using (new AppMinExecTime(RelativeTimesMs._1Second)) // At least this should take a bit of time to stop flicker
                {
                    result = await _apiService.EmailChangeAsync(_model);
                    // A false result returns early, and the finally still dismisses the progress
                    // view.
                    if (!_resultProcessorProvider.ProcessApiServiceResponseResult(result)) return;
                }
                await _threadManager.RunOnUiThreadAsync(() =>
                {
                    var response = result.Response;
                    if (response.ValidationErrors is { Count: > 0 })
                    {
                        foreach (var error in response.ValidationErrors)
                        {
                            // Only errors keyed exactly "Email" (ordinal match) mark the input;
                            // other keys are reported only through the alert below.
                            if (string.CompareOrdinal(error.Key, nameof(EmailChangeModel.Email)) == 0)
                                _emailInput.ErrorSet(error.Value, InputIndicatorEnum.Invalid);

                        }
                        // Next stays disabled until a further edit passes the local checks again.
                        _isValid = false;
                        UpdateButton();

                        // The "_" key holds a general message; without it, the generic localised
                        // validation text is used.
                        var toastMessage = response.ValidationErrors.TryGetValue("_", out var message) ? message : _localisationRepository.ValidationErrMsg;
                        toastMessage ??= "";
                        _alertViewFactory.CreateOk(_localisationRepository.Error_Title, toastMessage).Show();
                        return;
                    }

                    // The stored email is replaced only after a response with no validation
                    // errors, so a rejected address never reaches settings.
                    _settingsRepository.User_Email = _model.Email;
                    _toastViewFactory.Create(_localisationRepository.User_EmailChange_Complete_Toast);
                    _navigationProvider?.Pop();
                });
            }
            finally
            {
                progress.Dismiss();
            }
        });
    }
}
