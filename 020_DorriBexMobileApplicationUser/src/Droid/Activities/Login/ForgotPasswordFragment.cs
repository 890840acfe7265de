/*
 * Collects an email address, checks it on every text change, and enables the Next button only
 * while the address is valid. Next sends a password-reset request on a background thread with a
 * progress message. On success it returns to the UI thread, pops this page and shows the server's
 * message in an OK alert. The click handler is attached in OnStart and removed in OnStop, so Next
 * responds only while the fragment is started.
 */
using System;
using Android.Views;
using Android.Widget;
using AndroidX.CardView.Widget;
using DorriBex.Common.Mobile.Application.UserLib.Messages.Authentication;
using DorriBex.Mobile.Application.User.Common;
using DorriBex.Mobile.Application.User.Common.Constants;
using DorriBex.Mobile.Application.User.Common.Enumerations;
using DorriBex.Mobile.Application.User.Common.Utilities;
using DorriBex.Mobile.Application.User.Droid.Activities.Base;
using DorriBex.Mobile.Application.User.Droid.Views;
using DorriBex.Mobile.CommonLib.Abstractions.Results;
using DorriBex.Mobile.CommonLib.Attributes;
using DorriBex.Mobile.CommonLib.Droid.Extensions;
using DorriBex.Mobile.CommonLib.Interfaces;

namespace DorriBex.Mobile.Application.User.Droid.Activities.Login
{
    public class ForgotPasswordFragment : FragmentBase
    {
        /// <summary>
        /// Layout inflated by LoadViews; the ids looked up in LoadViews(View) must exist in it.
        /// </summary>
        public static int LayoutResource = Resource.Layout.fragment_login_forgot_password;

        public override PageEnum TabSelected => PageEnum.Default;

        private CardView _layout;
        private TextView _icon;
        private TextView _iconText;
        private TextInputView _emailInput;
        private Button _nextButton;

        private string _emailAddress = "";

        [Inject] private readonly IApiService _apiService;
        [Inject] private readonly IResultProcessorProvider _resultProcessorProvider;

        /// <summary>
        /// Null until the first ErrorsUpdate, so the first comparison always differs and
        /// UpdateButton runs once to set the button's initial state.
        /// </summary>
        private bool? _isValid;

        public ForgotPasswordFragment()
        { }

        public override View OnCreateView(LayoutInflater inflater, ViewGroup container, Android.OS.Bundle savedInstanceState)
        {
            var view = LoadViews(inflater, container);
            View_Initialise();

            return view;
        }

        public override void OnStart()
        {
            base.OnStart();
            // Attaching here and detaching in OnStop keeps exactly one handler across repeated
            // start/stop cycles.
            _nextButton.Click += _nextButton_Click;
        }

        private void _nextButton_Click(object sender, System.EventArgs e)
        {
            OnNext();
        }

        private void Navigate_Forward()
        {
            // Moving forward means popping this page off the stack; the null-conditional call does
            // nothing if no navigation provider is set.
            _navigationProvider?.Pop();
        }

        public override void OnStop()
        {
            base.OnStop();
            _nextButton.Click -= _nextButton_Click;

        }

        private void UpdateButton()
        {
            // Both null (not yet validated) and false leave the button disabled.
            _nextButton.Enabled = _isValid == true;
        }

        private View LoadViews(LayoutInflater inflater, ViewGroup container)
        {
            // The container supplies layout parameters only and is not attached, because the
            // fragment returns this view for its host to attach.
            var rootView = inflater.Inflate(LayoutResource, container, false);
            LoadViews(rootView);
            return rootView;
        }

        private void LoadViews(View rootView)
        {
            _layout = rootView.FindViewById<CardView>(Resource.Id.fragmentLoginForgotPassword_layout);
            _icon = rootView.FindViewById<TextView>(Resource.Id.fragmentLoginForgotPassword_icon);
            _iconText = rootView.FindViewById<TextView>(Resource.Id.fragmentLoginForgotPassword_iconText);
            _emailInput = rootView.FindViewById<TextInputView>(Resource.Id.fragmentLoginForgotPassword_emailInput);
            _nextButton = rootView.FindViewById<Button>(Resource.Id.fragmentLoginForgotPassword_nextButton);
        }

        private void View_Initialise()
        {
            _nextButton.SetTitle(_localisationRepository.Login_ForgotPassword_Next_Button);
            _icon.Text = "S";
            _iconText.Text = _localisationRepository.Login_ForgotPassword_IconHeading;

            _emailInput.SetInitialValues(_localisationRepository.Login_ForgotPassword_Email,
                                         _emailAddress,
                                         _email_TextChanged);

            _toolBarProvider?.Heading_Set(_localisationRepository.Login_ForgotPassword_Heading);
            _toolBarProvider?.ToolBar_LeftButton(ButtonTypeEnum.Back);

            _emailInput.ContentType_Set_Email();

            // Initial validation: with an empty, unedited field no error is shown, valid is false,
            // and _isValid goes from null to false, which disables Next.
            ErrorsUpdate();
        }

        private void _email_TextChanged(string text)
        {
            // Null text is stored as "" so the empty check in ErrorsUpdate covers both cases.
            _emailAddress = text ?? "";
            ErrorsUpdate();
        }


        private void ErrorsUpdate()
        {
            var valid = true;
            // An empty field is always invalid, but the error text appears only after the user has
            // edited it, so an untouched form isn't flagged.
            if (_emailAddress == "")
            {
                if (_emailInput.HasEdited)
                {
                    _emailInput.ErrorSet(_localisationRepository.Login_Email_Invalid,
                                         InputIndicatorEnum.Invalid);
                }
                else
                {
                    _emailInput.ErrorSet("",
                                         InputIndicatorEnum.Default);
                }
                valid = false;
            }
            else if (!Validation.EmailValidate(_emailAddress))
            {
                _emailInput.ErrorSet(_localisationRepository.Login_Email_Invalid,
                                     InputIndicatorEnum.Invalid);
                valid = false;
            }
            else
            {
                // A non-empty address that passes validation clears any error shown.
                _emailInput.ErrorSet();
            }
            // Keystrokes that keep the same validity skip UpdateButton; the button changes only
            // when validity flips.
            if(_isValid != valid)
            {
                _isValid = valid;
                UpdateButton();
            }
        }

        private void OnNext()
        {
            _threadManager.RunOnBackgroundThreadWithProgress(
                _localisationRepository.Login_ForgotPassword_PleaseWait, async _ =>
                {
                    HttpCallMobileResult<UserPasswordResetResponse> result;
                    // The request and its result check run inside an AppMinExecTime scope with a
                    // one-second value, and the early return still disposes it.
                    using (new AppMinExecTime(RelativeTimesMs._1Second))
                    {
                        result = await _apiService.PasswordReset(_emailAddress);
                        // A rejected result stops here, with no navigation and no alert.
                        if (!_resultProcessorProvider.ProcessApiServiceResponseResult(result))
                        {
                            return;
                        }
                    }

	                // This callback runs on a background thread, so the navigation and the alert
	                // are posted to the UI thread.
	                await _threadManager.RunOnUiThreadAsync(() =>
		                {
			                Navigate_Forward();
			                // The page is popped before the alert is shown; the alert text is the
			                // Message from the reset response.
			                _alertViewFactory.CreateOk(_localisationRepository.Login_ForgotPassword_Response_Title, result.Response.Message).Show();
		                }
	                );
                }
            );
        }
    }
}
