/*
 * Drives the fifth registration step, where the user enters a payment card and it is registered
 * against the new account. The card number arrives as four separate parts, and expiry, CVV and
 * name each come from their own input. Each change is normalised, stored in a field and
 * re-validated through the injected credit card helper, which also sets each input's error
 * display. Next first fetches credentials from the API, then sends them with a
 * CreditCardAddRequest. On success the card is saved locally under a shared lock and the flow
 * moves on to page 6; otherwise the server's error message is shown.
 */
using System;
using Android.OS;
using Android.Views;
using Android.Widget;
using DorriBex.CommonLib.Extensions;
using NodaTime.Extensions;
using DorriBex.Mobile.Application.User.Droid.Activities.Base;
using DorriBex.Mobile.Application.User.Droid.Views;
using DorriBex.Mobile.CommonLib.Abstractions.Results;
using DorriBex.Mobile.CommonLib.Attributes;
using DorriBex.Mobile.CommonLib.Droid.Extensions;
using DorriBex.Mobile.CommonLib.Interfaces;
using DorriBex.Common.Mobile.Application.UserLib.Enumerations;
using DorriBex.Common.Mobile.Application.UserLib.Messages.CreditCard;
using DorriBex.Mobile.Application.User.Common;
using DorriBex.Mobile.Application.User.Common.DAL;
using DorriBex.Mobile.Application.User.Common.DAL.DO;
using DorriBex.Mobile.Application.User.Common.Enumerations;
using DorriBex.Mobile.Application.User.Common.Interfaces;
using DorriBex.Mobile.Application.User.Common.Utilities;
using Microsoft.Extensions.DependencyInjection;

namespace DorriBex.Mobile.Application.User.Droid.Activities.Login;

public class RegisterPage5Fragment : FragmentBase
{
    public static int LayoutResource = Resource.Layout.RegisterPage5Layout;

    public override PageEnum TabSelected => PageEnum.Default;

    private TextView? _instructionsLabel;
    private TextView? _moreButton;
    private TextInputView? _nameOnCardInput;
    private CreditCardNumberInputView? _cardNumberInput;
    private TextInputView? _expiryInput;
    private TextInputView? _cvvInput;

    private Button? _nextButton;

    /// <summary>
    /// Null until the first validation so that the ErrorsUpdate call at the end of View_Initialise
    /// always sets the button state.
    /// </summary>
    private bool? _isValid;

    [Inject] private readonly IProgressViewFactory? _progressViewFactory;
    [Inject] private readonly ICreditCardHelper? _creditCardHelper;
    [Inject] private readonly IApiService? _apiService;
    [Inject] private readonly IResultProcessorProvider? _resultProcessorProvider;
    [Inject] private readonly IServiceScopeFactory? _factory;
    
    //Nothing is valid
    private string _cardNumberPart1 = "";
    private string _cardNumberPart2 = "";
    private string _cardNumberPart3 = "";
    private string _cardNumberPart4 = "";
    private string _cvv = "";
    private string _expiry = "";
    private string _nameOnCard = "";
    /// <summary>
    /// Filled by reference from the helper's expiry validation and read by OnNext to build the
    /// request; until then it holds the default DateTime.
    /// </summary>
    private DateTime _expiryDate;

    public RegisterPage5Fragment()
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
    /// Each handler added here is removed in OnStop, so a restart does not stack duplicate
    /// handlers.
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
        HideKeyboard();

        ShowDetail();
    }

    /// <summary>
    /// Next only takes effect once ErrorsUpdate has enabled the button.
    /// </summary>
    private void _nextButton_Click(object? sender, EventArgs e)
    {
        OnNext();
    }

    public override void OnStop()
    {
        base.OnStop();

        _nextButton!.Click -= _nextButton_Click;
        _moreButton!.Click -= _moreButton_Click;
        _instructionsLabel!.Click -= _instructionsLabel_Click;
    }

    private void UpdateButton()
    {
        _nextButton!.Enabled = _isValid.GetValueOrDefault();
    }

    private void Navigate_Forward()
    {
        _navigationProvider?.PushRootView<RegisterPage6Fragment>(true);
    }
        
    private View LoadViews(LayoutInflater inflater, ViewGroup? container)
    {
        var rootView = inflater.Inflate(LayoutResource, container, false);

        LoadViews(rootView);

        return rootView;
    }

    private void LoadViews(View rootView)
    {
        _instructionsLabel = rootView.FindViewById<TextView>(Resource.Id.InstructionsLabel);
        _moreButton = rootView.FindViewById<TextView>(Resource.Id.MoreButton);
        _nameOnCardInput = rootView.FindViewById<TextInputView>(Resource.Id.NameOnCardInput);
        _cardNumberInput = rootView.FindViewById<CreditCardNumberInputView>(Resource.Id.CardNumberInput);
        _expiryInput = rootView.FindViewById<TextInputView>(Resource.Id.ExpiryInput);
        _cvvInput = rootView.FindViewById<TextInputView>(Resource.Id.CvvInput);
        _nextButton = rootView.FindViewById<Button>(Resource.Id.NextButton);
    }

    #endregion

    /// <summary>
    /// Seeds the inputs from the empty fields, sets the heading and back button, then validates
    /// once so the button reflects the empty form from the start.
    /// </summary>
    private void View_Initialise()
    {
        _instructionsLabel!.Text = _localisationRepository!.Login_Register_Page5_Instructions;
        _nextButton!.SetTitle(_localisationRepository.Login_Register_Page5_Next_Button);
        _cardNumberInput!.SetInitialValues(_localisationRepository!.CreditCard_CardNumber, _cardNumberPart1, _cardNumberPart2, _cardNumberPart3, _cardNumberPart4, _cardNumber_TextChanged);
        _cvvInput!.SetInitialValues(_localisationRepository!.CreditCard_CVV, _cvv, _cvv_TextChanged);
        _expiryInput!.SetInitialValues(_localisationRepository!.CreditCard_Expiry, _expiry, _expiry_TextChanged);
        _nameOnCardInput!.SetInitialValues(_localisationRepository!.CreditCard_NameOnCard, _nameOnCard, _nameOnCard_TextChanged);

        _toolBarProvider?.Heading_Set(_localisationRepository!.Login_Register_Page5_Heading);
        _toolBarProvider?.ToolBar_LeftButton(ButtonTypeEnum.Back);

        // The CVV gets a numeric keyboard and the expiry a date one; the card number and name keep
        // their view defaults.
        _cvvInput.ContentType_Set_Numeric();
        _expiryInput.ContentType_Set_Date();

        if (string.IsNullOrEmpty(_localisationRepository!.Login_Register_Page5_Instructions_Detail))
        {
            _moreButton!.Hide();
        }

        // Runs after the inputs are set up, because the validators write errors into those input
        // views.
        ErrorsUpdate();
    }

    #region Data Entry

    /// <summary>
    /// The card view reports which of its four parts changed. Dashes and spaces are removed, so "
    /// 4111-" is stored as "4111". A part number outside 1 to 4 changes nothing, but validation
    /// still runs.
    /// </summary>
    private void _cardNumber_TextChanged(int part, string? text)
    {
        text ??= "";

        if (part == 1)
        {
            // Parts are stored already stripped, so the validator and the request get digits only.
            _cardNumberPart1 = text.Replace("-", "").Replace(" ", "");
        }

        if (part == 2)
        {
            _cardNumberPart2 = text.Replace("-", "").Replace(" ", "");
        }

        if (part == 3)
        {
            _cardNumberPart3 = text.Replace("-", "").Replace(" ", "");
        }

        if (part == 4)
        {
            _cardNumberPart4 = text.Replace("-", "").Replace(" ", "");
        }

        ErrorsUpdate();
    }

    private void _cvv_TextChanged(string? text)
    {
        _cvv = text ?? "";

        ErrorsUpdate();
    }

    /// <summary>
    /// Separators are removed before the value is stored, so "12/27" and "12-27" both become "1227"
    /// before the helper validates it.
    /// </summary>
    private void _expiry_TextChanged(string? text)
    {
        text ??= "";

        // The backslash is written as a verbatim string literal; the slash is removed as well.
        _expiry = text.Replace("-", "").Replace(" ", "").Replace(@"\", "").Replace("/","");

        ErrorsUpdate();
    }

    private void _nameOnCard_TextChanged(string? text)
    {
        _nameOnCard = text ?? "";

        ErrorsUpdate();
    }

    /// <summary>
    /// The non-short-circuit &amp;= calls all four validators every time, so each input gets its
    /// error state updated even after an earlier one fails.
    /// </summary>
    private void ErrorsUpdate()
    {
        var isValid = true;

        //They don't need to make a change so they are valid by default!
        //But we only show it once they started showing an error
        isValid &= _creditCardHelper!.Validate_CardNumber(_cardNumberPart1, _cardNumberPart2, _cardNumberPart3, _cardNumberPart4, _cardNumberInput!);
        // Passed by ref so the helper can write the parsed expiry date into _expiryDate for
        // OnNext.
        isValid &= _creditCardHelper.Validate_Expiry(_expiry, _expiryInput!, ref _expiryDate);
        isValid &= _creditCardHelper.Validate_NameOnCard(_nameOnCard, _nameOnCardInput!);
        isValid &= _creditCardHelper.Validate_CVV(_cvv, _cvvInput!);

        // The button is touched only when the overall result changes.
        if (_isValid != isValid)
        {
            _isValid = isValid;

            UpdateButton();
        }
    }

    #endregion        

    /// <summary>
    /// Shared by the More button and the instructions label; with no detail text nothing is shown.
    /// </summary>
    private void ShowDetail()
    {
        if (string.IsNullOrEmpty(_localisationRepository!.Login_Register_Page5_Instructions_Detail))
        {
            return;
        }

        _alertViewFactory!.CreateOk(_localisationRepository!.Login_Register_Page5_Instructions_Detail_Heading, _localisationRepository!.Login_Register_Page5_Instructions_Detail).Show();
    }

    /// <summary>
    /// Shows progress, runs both API calls on a background thread and does the local save and
    /// navigation on the UI thread. Progress is dismissed in the finally on every path.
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
                    HttpCallMobileResult<CreditCardCredentialsResponse> creditCardCredentialsResponse;
                    CreditCardAddRequest request;
                    HttpCallMobileResult<CreditCardAddResponse> result;

                    using (new AppMinExecTime(RelativeTimesMs._1Second))
                    {
                        //Get and encrypt the credit card details
                        creditCardCredentialsResponse = await _apiService!.CreditCardCredentialsGet();
                        // If the credentials call is rejected, the card request is never built or
                        // sent.
                        if (!_resultProcessorProvider!.ProcessApiServiceResponseResult(creditCardCredentialsResponse))
                        {
                            return;
                        }

                        // The request is filled from the fields stored by the change handlers, not
                        // read from the views again.
                        request = new CreditCardAddRequest();

                        request.CardPart1 = _cardNumberPart1;
                        request.CardPart2 = _cardNumberPart2;
                        request.CardPart3 = _cardNumberPart3;
                        request.CardPart4 = _cardNumberPart4;
                            
                        request.Cvc = _cvv;
                        // The stored DateTime is converted to a NodaTime local date-time, and only
                        // its date part is sent.
                        request.Expiry = _expiryDate.ToLocalDateTime().Date;
                        request.Hold = false;
                        request.NameOnCard = _nameOnCard;
                        // Every card added here is sent as not held and with this fixed display
                        // name.
                        request.DisplayName = "Default";
                            
                        // The credentials from the first call are passed to the second, so the two
                        // calls must happen in this order.
                        result = await _apiService!.CreditCardAdd(creditCardCredentialsResponse.Response, request);
                        if (!_resultProcessorProvider!.ProcessApiServiceResponseResult(result))
                        {
                            return;
                        }
                    }

                    // Awaited, so the progress view stays up until the save and navigation, or the
                    // alert, have been started.
                    await _threadManager!.RunOnUiThreadAsync(() =>
                    {
                        // Success is judged only by an empty ErrorMessage in the response.
                        if (string.IsNullOrEmpty(result.Response.ErrorMessage))
                        {
                            // Serialises this card read-and-insert with any other code that locks
                            // the same object, so a check for the same Guid cannot run between the
                            // read and the save.
                            lock (DBRepository.CreditCard_Lock)
                            {
                                // A new scope gives a repository instance for this save only, and
                                // it is disposed when the block ends.
                                using (var scope = _factory!.CreateScope())
                                {
                                    var dbRepository = scope.ServiceProvider.GetRequiredService<IDBRepository>();

                                    // The record is created only when no card with the returned
                                    // Guid exists; an existing record is left unchanged.
                                    var existingCard = dbRepository.CreditCard_Get(result.Response.CardGuid);
                                    if (existingCard == null)
                                    {
                                        // The masked number and expiry come from the response,
                                        // while the owner name comes from what the user typed.
                                        existingCard = new CreditCardDO();

                                        existingCard.Guid = result.Response.CardGuid;
                                        existingCard.MaskedCC = result.Response.CardNumberMasked;
                                        existingCard.OwnerName = _nameOnCard;
                                        // New cards always start as NotVerified.
                                        existingCard.State = CreditCardStateEnum.NotVerified;
                                        existingCard.Expiry = result.Response.Expiry.AtMidnight();

                                        dbRepository.Save(existingCard);
                                    }
                                }
                            }

                            // Navigation happens whether the card was newly saved or already
                            // stored.
                            Navigate_Forward();

                            return;
                        }

                        // On failure the message is shown and the user stays on this page with the
                        // entered values kept.
                        _alertViewFactory!.CreateOk(_localisationRepository!.Error_Title, result.Response.ErrorMessage).Show();
                    });
                }
                finally
                {
                    // Also runs when either API result is rejected and the lambda returns early.
                    progress.Dismiss();
                }
            });
    }        
}
