/*
 * Lets the user change their password through three inputs: current, new and confirmation. Each
 * text change copies the text into _model and calls ErrorsUpdate, which recomputes the field
 * errors and enables the Next button only when the whole form passes. The click handler is
 * attached in OnStart and detached in OnStop. A click hides the keyboard and calls OnNext, which
 * sends _model in the background. The reply either puts field errors back on the inputs and shows
 * an alert, or creates a toast and leaves the page.
 */
using AndroidX.CardView.Widget;
using Android.Content;
using Android.OS;
using Android.Views;
using Android.Widget;
using System;
using DorriBex.Mobile.CommonLib;
using DorriBex.Mobile.CommonLib.Abstractions.Results;
using DorriBex.Mobile.CommonLib.Attributes;
using DorriBex.Mobile.CommonLib.Droid.Extensions;
using DorriBex.Mobile.CommonLib.Interfaces;
using DorriBex.Mobile.Application.User.Common;
using DorriBex.Mobile.Application.User.Common.Enumerations;
using DorriBex.Mobile.Application.User.Common.Models;
using DorriBex.Mobile.Application.User.Common.Utilities;
using DorriBex.Mobile.Application.User.Droid.Activities.Base;
using DorriBex.Mobile.Application.User.Droid.Views;
using DorriBex.Common.Mobile.Application.UserLib.Messages.User;

namespace DorriBex.Mobile.Application.User.Droid.Activities.User
{
    public class PasswordChangeFragment : FragmentBase
    {
        /// <summary>
        /// Declared with new, so it hides the base class value; LoadViews inflates this layout.
        /// </summary>
        public static new int LayoutResource = Resource.Layout.View_Page_PasswordChange;
        
        private CardView _topPanel;
        private View _panel;
        private TextView _icon;
        private TextView _heading;
        private TextInputView _passwordCurrentInput;
        private TextInputView _passwordNewInput;
        private TextInputView _passwordConfirmInput;
        private Button _nextButton;
        #pragma warning restore CS0649

        /// <summary>
        /// It starts as null, so the first ErrorsUpdate always differs from it and sets the button
        /// state. GetValueOrDefault treats null as false, which keeps the button disabled.
        /// </summary>
        private bool? _isValid;
        
        [Inject]
        private readonly IProgressViewFactory _progressViewFactory;

        [Inject]
        private readonly IApiService _apiService;

        [Inject]
        private readonly IResultProcessorProvider _resultProcessorProvider;
        
        [Inject]
        private readonly IToastViewFactory _toastViewFactory;
        
        public override PageEnum TabSelected => PageEnum.Home;

        #region ImplementViewFragment

        private View LoadViews(LayoutInflater inflater, ViewGroup container)
        {
            var rootView = inflater.Inflate(LayoutResource, container, false);
            LoadViews(rootView);
            return rootView;
        }

        private void LoadViews(View rootView)
        {
            _topPanel = rootView.FindViewById<CardView>(Resource.Id.TopLayout);
            _panel = rootView.FindViewById<View>(Resource.Id.panelClick);
            _icon = rootView.FindViewById<TextView>(Resource.Id.icon);
            _heading = rootView.FindViewById<TextView>(Resource.Id.heading);
            _passwordCurrentInput = rootView.FindViewById<TextInputView>(Resource.Id.PasswordCurrentInput);
            _passwordNewInput = rootView.FindViewById<TextInputView>(Resource.Id.PasswordNewInput);
            _passwordConfirmInput = rootView.FindViewById<TextInputView>(Resource.Id.PasswordConfirmInput);
            _nextButton = rootView.FindViewById<Button>(Resource.Id.btnNext);
        }
        #endregion

        #region Model

        /// <summary>
        /// Holds the three texts that the change handlers keep in step with the inputs; OnNext
        /// sends this object as it stands.
        /// </summary>
        private PasswordChangeModel _model = new();

        #endregion

        #region Events
        public PasswordChangeFragment()
        {
        }

        public override View OnCreateView(LayoutInflater inflater, ViewGroup container, Bundle savedInstanceState)
        {
            // Views are found before View_Initialise, which sets their text and handlers.
            var rootView = LoadViews(inflater, container);

            View_Initialise();

            return rootView;
        }

        public override void OnResume()
        {
            base.OnResume();
            View_InitialiseForDisplay();
        }

        public override void OnStart()
        {
            base.OnStart();
            // Subscribing here and removing in OnStop keeps exactly one handler attached while the
            // page is started, even across repeated start and stop cycles.
            _nextButton.Click += _nextButton_Click;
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
            // A null state counts as invalid and disables the button.
            _nextButton.Enabled = _isValid.GetValueOrDefault();
        }


        #endregion

        #region View setup

        private void View_Initialise()
        {
            _nextButton.SetTitle(_localisationRepository.User_PasswordChange_Next_Button);

            _icon.Text = "S";
            _heading.Text = _localisationRepository.User_PasswordChange_PanelText;

            // Each input gets its label, the current model text and the handler that writes
            // changes back into the model.
            _passwordCurrentInput.SetInitialValues(_localisationRepository.User_PasswordChange_Password_Current, _model.PasswordCurrent, _passwordCurrent_TextChanged);
            _passwordNewInput.SetInitialValues(_localisationRepository.User_PasswordChange_Password_New, _model.PasswordNew, _passwordNew_TextChanged);
            _passwordConfirmInput.SetInitialValues(_localisationRepository.User_PasswordChange_Password_Confirm, _model.PasswordConfirm, _passwordConfirm_TextChanged);

            _passwordCurrentInput.ContentType_Set_NewPassword();
            _passwordNewInput.ContentType_Set_NewPassword();
            _passwordConfirmInput.ContentType_Set_NewPassword();

            // Runs once at setup so the button state and the neutral error display match the empty
            // model.
            ErrorsUpdate();
        }

        private void View_InitialiseForDisplay()
        {
            _toolBarProvider?.Heading_Set(_localisationRepository.User_PasswordChange_Heading);
            _toolBarProvider?.ToolBar_LeftButton(ButtonTypeEnum.Back);
        }

        private void _passwordCurrent_TextChanged(string text)
        {
            // Null text becomes an empty string, so the Length checks in ErrorsUpdate cannot fail
            // on null.
            _model.PasswordCurrent = text ?? "";
            ErrorsUpdate();
        }

        private void _passwordNew_TextChanged(string text)
        {
            _model.PasswordNew = text ?? "";
            ErrorsUpdate();
        }

        private void _passwordConfirm_TextChanged(string text)
        {
            _model.PasswordConfirm = text ?? "";
            ErrorsUpdate();
        }

        /// <summary>
        /// Checks every field on each call and sets isValid false if any field fails.
        /// </summary>
        private void ErrorsUpdate()
        {
            var isValid = true;



            // An empty field is always invalid. It shows an error only after the user has edited
            // the field, so a fresh form shows no errors.
            if (_model.PasswordCurrent.Length == 0)
            {
                if (_passwordCurrentInput.HasEdited)
                {
                    _passwordCurrentInput.ErrorSet(_localisationRepository.User_PasswordChange_PasswordCurrent_Invalid, InputIndicatorEnum.Invalid);
                }
                else
                {
                    _passwordCurrentInput.ErrorSet("", InputIndicatorEnum.Default);
                }

                isValid = false;
            }
            else if (_model.PasswordCurrent.Length < 3)
            {
                _passwordCurrentInput.ErrorSet(_localisationRepository.User_PasswordChange_PasswordCurrent_Invalid, InputIndicatorEnum.Invalid);
                isValid = false;
            }
            else
            {
                _passwordCurrentInput.ErrorSet();
            }

            if (_model.PasswordNew.Length == 0)
            {
                if (_passwordNewInput.HasEdited)
                {
                    _passwordNewInput.ErrorSet(_localisationRepository.User_PasswordChange_PasswordNew_Invalid, InputIndicatorEnum.Invalid);
                }
                else
                {
                    _passwordNewInput.ErrorSet("", InputIndicatorEnum.Default);
                }

                isValid = false;
            }
            else if (_model.PasswordNew.Length < 3)
            {
                _passwordNewInput.ErrorSet(_localisationRepository.User_PasswordChange_PasswordNew_Invalid, InputIndicatorEnum.Invalid);
                isValid = false;
            }
            else
            {
                _passwordNewInput.ErrorSet();
            }


            if (_model.PasswordConfirm.Length == 0)
            {
                if (_passwordConfirmInput.HasEdited)
                {
                    _passwordConfirmInput.ErrorSet(_localisationRepository.User_PasswordChange_PasswordConfirm_Invalid, InputIndicatorEnum.Invalid);
                }
                else
                {
                    _passwordConfirmInput.ErrorSet("", InputIndicatorEnum.Default);
                }

                isValid = false;
            }
            else if (String.CompareOrdinal(_model.PasswordConfirm, _model.PasswordNew) != 0)
            {
                _passwordConfirmInput.ErrorSet(_localisationRepository.User_PasswordChange_PasswordConfirm_Invalid, InputIndicatorEnum.Invalid);
                isValid = false;
            }
            else
            {
                _passwordConfirmInput.ErrorSet();
            }

            // The button is updated only when the overall result changes, not on every keystroke.
            if (_isValid != isValid)
            {
                _isValid = isValid;
                UpdateButton();
            }
        }

        #endregion

        #region Process methods

        private void OnNext()
        {
            // The progress view is created and shown on the calling thread before the background
            // work starts.
            var progress = _progressViewFactory.Create(_localisationRepository.User_PasswordChange_PleaseWait);
            progress.Show();

            _threadManager.RunOnBackgroundThread(async () =>
            {
                try
                {
                    HttpCallMobileResult<UserPasswordChangeResponse> result;
                    
                    // The result is checked inside the timing scope. A rejected result returns
                    // early, and the finally block still dismisses the progress view.
                    using (new AppMinExecTime(RelativeTimesMs._1Second))
                    {
                        var response = await _apiService.PasswordChangeAsync(_model);

                        result = response;

                        if (! _resultProcessorProvider.ProcessApiServiceResponseResult(result))
                            return;
                    }

                    await _threadManager.RunOnUiThreadAsync(() =>
                    {
                        var data = result.Response;

                        // The server can answer with field errors instead of a success. Only keys
                        // matching the model's PasswordCurrent and PasswordNew property names (the
                        // API service renames PasswordOld) are placed on fields.
                        if (data.ValidationErrors != null && data.ValidationErrors.Count > 0)
                        {
                            foreach (var entry in data.ValidationErrors)
                            {
                                if (String.CompareOrdinal(entry.Key, nameof(PasswordChangeModel.PasswordCurrent)) == 0)
                                    _passwordCurrentInput.ErrorSet(entry.Value, InputIndicatorEnum.Invalid);
                                
                                if (String.CompareOrdinal(entry.Key, nameof(PasswordChangeModel.PasswordNew)) == 0)
                                    _passwordNewInput.ErrorSet(entry.Value, InputIndicatorEnum.Invalid);
                            }

                            // Marks the form invalid and disables Next until a later text change
                            // runs ErrorsUpdate again.
                            _isValid = false;
                            UpdateButton();

                            // The "_" key carries a general message for the alert; without it the
                            // localised validation text is used. A null message becomes an empty
                            // string.
                            var msg = data.ValidationErrors.TryGetValue("_", out var error) ? error : _localisationRepository.ValidationErrMsg;
                            var alert = _alertViewFactory.CreateOk(_localisationRepository.Error_Title, msg ?? "");
                            alert.Show();
                            return;
                        }

                        // On success, the toast is created and the page is popped off the
                        // navigation stack.
                        _toastViewFactory.Create(_localisationRepository.User_PasswordChange_Complete_Toast);
                        _navigationProvider?.Pop();
                    });
                }
                finally
                {
                    // Runs on every path, including a rejected result, server validation errors
                    // and exceptions, so the progress view never stays open.
                    progress.Dismiss();
                }
            });
        }

        #endregion
    }
}
