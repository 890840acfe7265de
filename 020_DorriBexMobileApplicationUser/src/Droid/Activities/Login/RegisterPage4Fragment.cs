/*
 * Drives the fourth registration step, where the user enters age and phone number and the whole
 * registration is then submitted. OnCreateView inflates the layout, caches the views and fills
 * them from the localisation repository and the injected RegisterModel, whose age and phone values
 * are pre-filled into the inputs. Each text change writes into that shared model and re-runs
 * validation, which enables Next only when both fields pass. OnStart and OnStop attach and detach
 * the click handlers. Next posts the model to the user-register API on a background thread, then
 * on the UI thread either stores the login result and moves on, or routes the user back to the
 * page that owns the failing field.
 */
using System;
using System.Linq;
using Android.OS;
using Android.Views;
using Android.Widget;
using DorriBex.Common.Mobile.Application.UserLib.Messages.Authentication;
using DorriBex.Common.Mobile.TransportLib.Enumerations;
using DorriBex.Common.TopicLib.Interfaces;
using DorriBex.Mobile.Application.User.Droid.Activities.Base;
using DorriBex.Mobile.Application.User.Droid.Views;
using DorriBex.Mobile.CommonLib.Abstractions.Results;
using DorriBex.Mobile.CommonLib.Attributes;
using DorriBex.Mobile.CommonLib.Droid.Extensions;
using DorriBex.Mobile.CommonLib.Interfaces;
using DorriBex.Mobile.Application.User.Common;
using DorriBex.Mobile.Application.User.Common.Enumerations;
using DorriBex.Mobile.Application.User.Common.Interfaces;
using DorriBex.Mobile.Application.User.Common.Models;
using DorriBex.Mobile.Application.User.Common.Topics;
using DorriBex.Mobile.Application.User.Common.Utilities;
using DorriBex.Mobile.Application.User.CommonLib.Abstractions.Topics;

namespace DorriBex.Mobile.Application.User.Droid.Activities.Login;

public class RegisterPage4Fragment : FragmentBase
{
    /// <summary>
    /// Static so it can be read without an instance; LoadViews inflates from it.
    /// </summary>
    public static int LayoutResource = Resource.Layout.RegisterPage4Layout;

    public override PageEnum TabSelected => PageEnum.Default;

    private TextView? _instructionsLabel;
    private TextView? _moreButton;
    private TextInputView? _ageInput;

    private TextInputView? _phoneNumberInput;

    private Button? _nextButton;

    [Inject] private readonly IProgressViewFactory? _progressViewFactory;
    [Inject] private readonly IApiService? _apiService;
    [Inject] private readonly IResultProcessorProvider? _resultProcessorProvider;
    [Inject] private readonly IUserManager? _userManager;
    [Inject] private readonly ITopicPublisher? _messagePublisher;

    /// <summary>
    /// Null until the first validation so that the first ErrorsUpdate always differs and pushes a
    /// state to the Next button.
    /// </summary>
    private bool? _isValid;

    [Inject] private readonly RegisterModel? _model;

    public RegisterPage4Fragment()
    {
            
    }

    #region Lifecycle

    public override View OnCreateView(LayoutInflater inflater, ViewGroup container, Bundle savedInstanceState)
    {
        var view = LoadViews(inflater, container);

        View_Initialise();

        return view;
    }

    /// <summary>
    /// Handlers are added here and removed in OnStop; without the matching removal, each restart of
    /// the fragment would attach another copy and one tap would run OnNext several times.
    /// </summary>
    public override void OnStart()
    {
        base.OnStart();

        _nextButton!.Click += _nextButton_Click;
        _moreButton!.Click += _moreButton_Click;
        _instructionsLabel!.Click += _instructionsLabel_Click;
    }
        
    private void _instructionsLabel_Click(object? sender, EventArgs e)
    {
        ShowDetail();
    }

    private void _moreButton_Click(object? sender, EventArgs e)
    {
        ShowDetail();
    }
        
    /// <summary>
    /// The keyboard is hidden before OnNext so it does not cover the progress view or any alert
    /// that follows.
    /// </summary>
    private void _nextButton_Click(object? sender, EventArgs e)
    {
        HideKeyboard();

        OnNext();
    }

    /// <summary>
    /// Used only after a successful registration, to move on to page 5.
    /// </summary>
    private void Navigate_Forward()
    {
        _navigationProvider?.PushRootView<RegisterPage5Fragment>(true);
    }

    /// <summary>
    /// PopTo returns to an earlier registration page so the user can correct a field the server
    /// rejected; pages 2 and 3 below work the same way.
    /// </summary>
    private void Navigate_Page1()
    {
        _navigationProvider?.PopTo<RegisterPage1Fragment>(true);
    }

    private void Navigate_Page2()
    {
        _navigationProvider?.PopTo<RegisterPage2Fragment>(true);
    }

    private void Navigate_Page3()
    {
        _navigationProvider?.PopTo<RegisterPage3Fragment>(true);
    }

    public override void OnStop()
    {
        base.OnStop();

        _nextButton!.Click -= _nextButton_Click;            
        _moreButton!.Click -= _moreButton_Click;
        _instructionsLabel!.Click -= _instructionsLabel_Click;
    }
        
    /// <summary>
    /// A null _isValid gives false, so Next stays disabled until validation has succeeded at least
    /// once.
    /// </summary>
    private void UpdateButton()
    {
        _nextButton!.Enabled = _isValid.GetValueOrDefault();
    }

    /// <summary>
    /// Inflates without attaching to the container, then the overload below caches every child
    /// view; View_Initialise depends on these fields being set first.
    /// </summary>
    private View LoadViews(LayoutInflater inflater, ViewGroup container)
    {
        var rootView = inflater.Inflate(LayoutResource, container, false);

        LoadViews(rootView);

        return rootView;
    }

    private void LoadViews(View rootView)
    {
        _instructionsLabel = rootView.FindViewById<TextView>(Resource.Id.InstructionsLabel);
        _moreButton = rootView.FindViewById<TextView>(Resource.Id.MoreButton);
        _ageInput = rootView.FindViewById<TextInputView>(Resource.Id.AgeInput);
        _phoneNumberInput = rootView.FindViewById<TextInputView>(Resource.Id.PhoneNumberInput);
        _nextButton = rootView.FindViewById<Button>(Resource.Id.NextButton);
    }

    #endregion
        
    private void View_Initialise()
    {
        _instructionsLabel!.Text = _localisationRepository!.Login_Register_Page4_Instructions;
        _nextButton!.SetTitle(_localisationRepository.Login_Register_Page4_Next_Button);
        // Each input is seeded from the shared model, so values entered earlier are shown again,
        // and the callback keeps the model updated from then on.
        _ageInput!.SetInitialValues(_localisationRepository!.Login_Register_Age, _model!.Age, _age_TextChanged);
        _phoneNumberInput!.SetInitialValues(_localisationRepository!.Login_Register_PhoneNumber, _model.PhoneNumber, _phoneNumber_TextChanged);
            
        _toolBarProvider?.Heading_Set(_localisationRepository!.Login_Register_Page4_Heading);
        _toolBarProvider?.ToolBar_LeftButton(ButtonTypeEnum.Back);
            
        // The content type sets the keyboard the platform offers; the validation below still
        // checks the values.
        _ageInput.ContentType_Set_Numeric();/* No contact info so iOS does not have a content type, and Android defaults to alpha */
        _phoneNumberInput.ContentType_Set_PhoneNumber();/* No contact info so iOS does not have a content type, and Android defaults to alpha */

        // With no detail text the More button is hidden; ShowDetail makes the same check because
        // the instructions label can still be tapped.
        if (string.IsNullOrEmpty(_localisationRepository!.Login_Register_Page4_Instructions_Detail))
        {
            _moreButton!.Hide();
        }
    }

    #region Data Entry    

    /// <summary>
    /// Text that is not a whole number, including an empty field, stores 0, which ErrorsUpdate
    /// treats as "nothing entered". For example "abc" gives 0 and "17" gives 17.
    /// </summary>
    private void _age_TextChanged(string? text)
    {
        if (long.TryParse(text, out long age))
        {
            _model!.Age = age;
        }
        else
        {
            _model!.Age = 0;
        }

        ErrorsUpdate();
    }

    /// <summary>
    /// A null text is stored as an empty string, so the length checks in ErrorsUpdate never meet
    /// null.
    /// </summary>
    private void _phoneNumber_TextChanged(string? text)
    {
        _model!.PhoneNumber = text ?? "";

        ErrorsUpdate();
    }

    /// <summary>
    /// Re-checks both fields on every change and sets each input's error display. The Next button
    /// is updated only when the overall result flips between valid and invalid.
    /// </summary>
    private void ErrorsUpdate()
    {
        var isValid = true;

        //We do it like this so the user does not see the invalid message until they have entered something
        if (_model!.Age == 0)
        {
            // HasEdited keeps a field the user has not touched neutral, while it still counts as
            // invalid.
            if (_ageInput!.HasEdited)
            {
                _ageInput.ErrorSet(_localisationRepository!.Login_Age_Invalid, InputIndicatorEnum.Invalid);
            }
            else
            {
                _ageInput.ErrorSet("", InputIndicatorEnum.Default);
            }

            isValid = false;
        }
        else if (_model.Age < 18)
        {
            // Ages 1 to 17 fail here; for example, 17 shows the under-18 message.
            _ageInput!.ErrorSet(_localisationRepository!.Login_Age_Invalid_18, InputIndicatorEnum.Invalid);

            isValid = false;
        }
        else if (_model.Age > 100)
        {
            // Ages above 100 fail here; 18 to 100 inclusive pass and clear the error.
            _ageInput!.ErrorSet(_localisationRepository!.Login_Age_Invalid_100, InputIndicatorEnum.Invalid);

            isValid = false;
        }
        else
        {
            _ageInput!.ErrorSet();
        }

        // Phone checking only looks at the length: "" is treated like an empty age, 9 characters
        // fail, and 10 or more pass. For example "0412345678" passes.
        if (_model.PhoneNumber.Length == 0)
        {
            if (_phoneNumberInput!.HasEdited)
            {
                _phoneNumberInput.ErrorSet(_localisationRepository!.Login_PhoneNumber_Invalid, InputIndicatorEnum.Invalid);
            }
            else
            {
                _phoneNumberInput.ErrorSet("", InputIndicatorEnum.Default);
            }

            isValid = false;
        }
        else if (_model.PhoneNumber.Length < 10)
        {
            _phoneNumberInput!.ErrorSet(_localisationRepository!.Login_PhoneNumber_Invalid, InputIndicatorEnum.Invalid);

            isValid = false;
        }
        else
        {
            _phoneNumberInput!.ErrorSet();
        }

        // Comparing with the stored nullable value avoids resetting the button on every keystroke.
        if (_isValid != isValid)
        {
            _isValid = isValid;

            UpdateButton();
        }
    }

    #endregion
        
    /// <summary>
    /// Used by both the More button and the instructions label.
    /// </summary>
    private void ShowDetail()
    {
        if (string.IsNullOrEmpty(_localisationRepository!.Login_Register_Page4_Instructions_Detail))
        {
            return;
        }

        _alertViewFactory!.CreateOk(_localisationRepository!.Login_Register_Page4_Instructions_Detail_Heading, _localisationRepository!.Login_Register_Page4_Instructions_Detail).Show();
    }

    /// <summary>
    /// Submits the registration. The progress view is shown on the calling thread, the API call
    /// runs on a background thread, and all view and navigation work is sent back to the UI thread.
    /// </summary>
    private void OnNext()
    {
        var progress = _progressViewFactory!.Create(_localisationRepository!.Login_Register_Page1_PleaseWait);

        progress.Show();

        _threadManager!.RunOnBackgroundThread(
            async () =>
            {
                try
                {
                    HttpCallMobileResult<UserRegisterResponse> result;

                    // A return inside this block leaves the lambda through the finally below, so
                    // the progress view is dismissed on every path.
                    using (new AppMinExecTime(RelativeTimesMs._1Second))
                    {
                        result = await _apiService!.UserRegister(_model);
                        // When the result processor rejects the result, nothing else is done here;
                        // no alert or navigation follows from this method.
                        if (!_resultProcessorProvider!.ProcessApiServiceResponseResult(result))
                        {
                            return;
                        }
                    }

                    // Awaited, so the finally dismisses the progress view only after the alert or
                    // navigation has been started.
                    await _threadManager!.RunOnUiThreadAsync(() =>
                    {
                        // For an error, only the first validation entry is used, even when the
                        // server returns several.
                        if (result.Response.Result == MobileResponseResultEnum.Error)
                        {
                            //Possible error for each page...
                            var pair = result.Response.ValidationErrors?.FirstOrDefault();

                            // A missing list or an entry with an empty message shows the generic
                            // error, and the user stays on this page.
                            if (string.IsNullOrEmpty(pair?.Value))
                            {
                                _alertViewFactory!
                                    .CreateOk(_localisationRepository!.Error_Title, _localisationRepository.Error_Response_Null)
                                    .Show();
                                    
                                return;
                            }

                            _alertViewFactory!
                                .CreateOk(_localisationRepository!.Error_Title, pair.Value.Value)
                                .Show();
                                
                            // The key names the rejected field and decides which page to go back
                            // to: Email and Password go to page 1, Salutation, GivenName and
                            // Surname go to page 2, and the address fields, Country, PostCode and
                            // State go to page 3.
                            var field = pair.Value.Key;

                            if (string.CompareOrdinal(field, "Email") == 0)
                            {
                                Navigate_Page1();

                                return;
                            }

                            if (string.CompareOrdinal(field, "Password") == 0)
                            {
                                Navigate_Page1();

                                return;
                            }

                            if (string.CompareOrdinal(field, "Salutation") == 0)
                            {
                                Navigate_Page2();
                                    
                                return;
                            }

                            if (string.CompareOrdinal(field, "GivenName") == 0)
                            {
                                Navigate_Page2();

                                return;
                            }

                            if (string.CompareOrdinal(field, "Surname") == 0)
                            {
                                Navigate_Page2();

                                return;
                            }

                            if (string.CompareOrdinal(field, "Address1") == 0)
                            {
                                Navigate_Page3();
                                    
                                return;
                            }

                            if (string.CompareOrdinal(field, "Address2") == 0)
                            {
                                Navigate_Page3();

                                return;
                            }

                            if (string.CompareOrdinal(field, "Country") == 0)
                            {
                                Navigate_Page3();

                                return;
                            }

                            if (string.CompareOrdinal(field, "PostCode") == 0)
                            {
                                Navigate_Page3();

                                return;
                            }

                            if (string.CompareOrdinal(field, "State") == 0)
                            {
                                Navigate_Page3();
                            }

                            // Any other key, such as an age or phone error, leaves the user on
                            // this page with the alert showing.
                            return;
                        }

                        // On success the token is stored and the user details are updated before
                        // the two topics are published, and navigation to page 5 comes last.
                        _settingsRepository!.User_Token = result.Response.Token;
                            
                        _userManager!.UserDetails_Update(result.Response.UserDetails);
                            
                        _messagePublisher!.Publish(new UserLoggedInTopic());
                        _messagePublisher.Publish(new SyncAllTopic());

                        Navigate_Forward();
                    });
                }
                finally
                {
                    // Runs after an early return, after the UI work and also when an exception is
                    // thrown.
                    progress.Dismiss();
                }
            });
    }
}
