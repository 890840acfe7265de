/*
 * Runs the first registration step. It collects an email address and a password into the injected
 * registration model, checks them on every edit, and asks the server whether the email may be
 * registered before moving on. OnCreateView inflates the layout, finds the views and fills them
 * from the model. Click handlers are attached in OnStart and removed in OnStop. Each text change
 * writes to the model and reruns ErrorsUpdate, which sets the field indicators and, through the
 * cached _isValid flag, enables or disables the Next button. The server check runs on a background
 * thread behind a progress view, and its outcome is applied on the UI thread.
 */
using Android.Content;
using Android.OS;
using Android.Views;
using Android.Widget;
using Java.Lang;
using System;
using Android.Runtime;
using DorriBex.Common.Mobile.Application.UserLib.Messages.Authentication;
using DorriBex.Mobile.Application.User.Common;
using DorriBex.Mobile.Application.User.Common.Enumerations;
using DorriBex.Mobile.Application.User.Common.Models;
using DorriBex.Mobile.Application.User.Common.Utilities;
using DorriBex.Mobile.Application.User.Droid.Activities.Base;
using DorriBex.Mobile.Application.User.Droid.Views;
using DorriBex.Mobile.CommonLib.Abstractions.Results;
using DorriBex.Mobile.CommonLib.Attributes;
using DorriBex.Mobile.CommonLib.Droid.Extensions;
using DorriBex.Mobile.CommonLib.Interfaces;
using DorriBex.Mobile.Application.User.Common.Constants;

namespace DorriBex.Mobile.Application.User.Droid.Activities.Login
{
    public class RegisterPage1Fragment : FragmentBase
    {
        public static int LayoutResource = Resource.Layout.LoginRegister1Fragment;

        private TextView _instructionsLabel;
        private TextView _moreButton;
        private TextInputView _emailInput;
        private TextInputView _passwordInput;
        private Button _nextButton;
        /// <summary>
        /// Starts as null, so the first ErrorsUpdate always differs from it and sets the Next
        /// button's enabled state. After that, UpdateButton runs only when validity actually flips.
        /// </summary>
        private bool? _isValid = null;

        [Inject]
        private readonly RegisterModel _model;
        [Inject]
        private readonly IProgressViewFactory _progressViewFactory;
        [Inject]
        private readonly IApiService _apiService;
        [Inject]
        private readonly IResultProcessorProvider _resultProcessorProvider;


        public override PageEnum TabSelected
        {
            get { return PageEnum.Default; }
        }
        /// <summary>
        /// LoadViews must run before View_Initialise, because the initialiser writes to the view
        /// fields that LoadViews assigns.
        /// </summary>
        public override View OnCreateView(LayoutInflater inflater, ViewGroup container, Bundle savedInstanceState)
        {
            var rootView = LoadViews(inflater, container);
            View_Initialise();

            return rootView;
        }
        /// <summary>
        /// Handlers are added here and removed in OnStop, so each start/stop cycle leaves one
        /// subscription; adding them again without removing them would make a single tap run a
        /// handler twice.
        /// </summary>
        public override void OnStart()
        {
            base.OnStart();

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
            HideKeyboard();
            OnNext();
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

        private void Navigate_Forward()
        {
            _navigationProvider?.PushView<RegisterPage15Fragment>(true);
        }

        private View LoadViews(LayoutInflater inflater, ViewGroup container)
        {
            // attachToRoot is false because the container only supplies layout parameters; the
            // fragment machinery adds the returned view itself.
            var rootView = inflater.Inflate(LayoutResource, container, false);

            LoadViews(rootView);

            return rootView;
        }
        private void LoadViews(View rootView)
        {
            _instructionsLabel = rootView.FindViewById<TextView>(Resource.Id.instructionsLabel);
            _moreButton = rootView.FindViewById<TextView>(Resource.Id.moreButton);
            _emailInput = rootView.FindViewById<TextInputView>(Resource.Id.emailInput);
            _passwordInput = rootView.FindViewById<TextInputView>(Resource.Id.passwordInput);
            _nextButton = rootView.FindViewById<Button>(Resource.Id.nextButton);
        }
        private void View_Initialise()
        {
            _instructionsLabel.Text = _localisationRepository.Login_Register_Page1_Instructions;
            _nextButton.SetTitle(_localisationRepository.Login_Register_Page1_Next_Button);

            // Inputs are seeded from the model's current values, so anything already entered
            // reappears when the view is created again.
            _emailInput.SetInitialValues(_localisationRepository.Login_Register_Email, _model.EmailAddress, _email_TextChanged);
            _passwordInput.SetInitialValues(_localisationRepository.Login_Register_Password, _model.Password, _password_TextChanged);

            _toolBarProvider?.Heading_Set(_localisationRepository.Login_Register_Page1_Heading);
            _toolBarProvider?.ToolBar_LeftButton(ButtonTypeEnum.Back);

            _emailInput.ContentType_Set_Email();
            _passwordInput.ContentType_Set_NewPassword();
            // Hiding the more button is not enough on its own, because the instructions label
            // stays clickable; ShowDetail repeats this empty check for that reason.
            if (string.IsNullOrEmpty(_localisationRepository.Login_Register_Page1_Instructions_Detail))
            {
                _moreButton.Hide();
            }

            // Runs once before any edit, so the indicators and the Next button reflect the model's
            // starting values.
            ErrorsUpdate();
        }
        private void _email_TextChanged(string text)
        {
            // Null text is stored as an empty string so that ErrorsUpdate can compare with "" and
            // read Length without a null check.
            _model.EmailAddress = text ?? "";

            ErrorsUpdate();
        }
        private void _password_TextChanged(string text)
        {
            _model.Password = text ?? "";

            ErrorsUpdate();
        }
        /// <summary>
        /// Recomputes both fields from the model. An empty field shows the error only once
        /// HasEdited is true and is otherwise shown as neutral, but either way it keeps the form
        /// invalid.
        /// </summary>
        private void ErrorsUpdate()
        {
            var isValid = true;

            if (_model.EmailAddress == "")
            {
                if (_emailInput.HasEdited)
                {
                    _emailInput.ErrorSet(_localisationRepository.Login_Email_Invalid, InputIndicatorEnum.Invalid);
                }
                else
                {
                    _emailInput.ErrorSet("", InputIndicatorEnum.Default);
                }

                isValid = false;
            }
            else if (!Validation.EmailValidate(_model.EmailAddress))
            {
                // Non-empty text that fails Validation.EmailValidate is marked invalid whether or
                // not the field has been edited.
                _emailInput.ErrorSet(_localisationRepository.Login_Email_Invalid, InputIndicatorEnum.Invalid);

                isValid = false;
            }
            else
            {
                _emailInput.ErrorSet();
            }

            // Password length 0 is handled like the empty email, lengths 1 and 2 are invalid, and
            // 3 or more passes. For example, "ab" takes the Invalid branch and "abc" clears the
            // error.
            if (_model.Password.Length == 0)
            {
                if (_passwordInput.HasEdited)
                {
                    _passwordInput.ErrorSet(_localisationRepository.Login_Password_Invalid, InputIndicatorEnum.Invalid);
                }
                else
                {
                    _passwordInput.ErrorSet("", InputIndicatorEnum.Default);
                }
                isValid = false;
            }
            else if (_model.Password.Length < 3)
            {
                _passwordInput.ErrorSet(_localisationRepository.Login_Password_Invalid, InputIndicatorEnum.Invalid);

                isValid = false;
            }
            else
            {
                _passwordInput.ErrorSet();
            }

            // Example: fixing the last bad field gives isValid true against a stored false, so
            // _isValid is updated and the button is enabled; further valid keystrokes skip
            // UpdateButton.
            if (_isValid != isValid)
            {
                _isValid = isValid;
                UpdateButton();
            }
        }
        /// <summary>
        /// Does nothing when the detail text is empty, since the label's click handler is still
        /// attached in that case.
        /// </summary>
        private void ShowDetail()
        {
            if (string.IsNullOrEmpty(_localisationRepository.Login_Register_Page1_Instructions_Detail))
                return;

            _alertViewFactory
                .CreateOk(
                    _localisationRepository.Login_Register_Page1_Instructions_Detail_Heading,
                    _localisationRepository.Login_Register_Page1_Instructions_Detail)
                .Show();
        }
        /// <summary>
        /// The progress view is shown on the calling thread before the background work starts. It
        /// is dismissed in the finally block, so it also closes on the early return or on an
        /// exception.
        /// </summary>
        private void OnNext()
        {
            var progress = _progressViewFactory.Create(_localisationRepository.Login_Register_Page1_PleaseWait);
            progress.Show();

            _threadManager.RunOnBackgroundThread(async () =>
            {
                try
                {
                    HttpCallMobileResult<UserRegisterCheckResponse> result;
                    // AppMinExecTime(RelativeTimesMs._1Second) is given 1000 as a minimum duration, so the progress
                    // view is not just a flash on a fast reply.
                    using (new AppMinExecTime(RelativeTimesMs._1Second))
                    {
                        result = await _apiService.UserRegister_Check(_model.EmailAddress);
                        // When the result processor returns false, the lambda returns at once and
                        // the page stays as it is, apart from the progress view being dismissed.
                        if (!_resultProcessorProvider.ProcessApiServiceResponseResult(result))
                        {
                            return;
                        }
                    }

                    // The response is handled on the UI thread because this step changes views and
                    // navigates.
                    await _threadManager.RunOnUiThreadAsync(() => 
                    { 
                        if (result.Response.Valid)
                        {
                            Navigate_Forward();
                            return;
                        }

                        // Shows the server's error text on the email field and forces _isValid to
                        // false, which disables the button. The next ErrorsUpdate that computes
                        // true will then differ from the stored value and enable it again.
                        _emailInput.ErrorSet(result.Response.Error, InputIndicatorEnum.Invalid);
                        _isValid = false;
                        UpdateButton();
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
