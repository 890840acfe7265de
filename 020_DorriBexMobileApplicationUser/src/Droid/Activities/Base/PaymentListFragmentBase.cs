/*
 * Shows a payment screen that lists stored cards from the injected payment model and, when the
 * model offers an AndroidPayType, also offers Google Pay. OnCreateView binds the views and asks
 * the Google Pay payments client in the background whether the user can pay; the Google Pay
 * controls appear only on a positive answer. Tapping a card or finishing Google Pay builds a
 * payment token and passes it to the abstract MakePayment, which subclasses implement. The Google
 * Pay result returns through OnPayResult. Button handlers are attached in OnStart and removed in
 * OnStop, and the card list is rebuilt on every OnResume.
 */
using Android.App;
using Android.Content;
using Android.Gms.Extensions;
using Android.Gms.Wallet;
using Android.OS;
using Android.Runtime;
using Android.Views;
using Android.Widget;
using AndroidX.ConstraintLayout.Widget;
using AndroidX.Fragment.App;
using AndroidX.RecyclerView.Widget;
using Microsoft.Extensions.Logging;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using System;
using System.Collections.Generic;
using System.Linq;
using DorriBex.Common.Mobile.Application.UserLib;
using DorriBex.Common.Mobile.Application.UserLib.Guids;
using DorriBex.Common.Mobile.Application.UserLib.Messages.Payment.Android;
using DorriBex.Common.Mobile.Application.UserLib.Messages.Payment.Base;
using DorriBex.Common.Mobile.Application.UserLib.Messages.Payment.Card;
using DorriBex.Mobile.Application.User.Common.Enumerations;
using DorriBex.Mobile.Application.User.Common.Extensions;
using DorriBex.Mobile.Application.User.Common.Interfaces;
using DorriBex.Mobile.Application.User.Common.Models.Payment;
using DorriBex.Mobile.Application.User.CommonLib;
using DorriBex.Mobile.Application.User.CommonLib.Abstractions.Logging;
using DorriBex.Mobile.Application.User.Droid.Adapters;
using DorriBex.Mobile.Application.User.Droid.Interfaces;
using DorriBex.Mobile.Application.User.Droid.Models.Payment.GoogleWallet;
using DorriBex.Mobile.CommonLib.Attributes;
using DorriBex.Mobile.CommonLib.Droid.Extensions;

namespace DorriBex.Mobile.Application.User.Droid.Activities.Base
{
    public abstract class PaymentListFragmentBase : FragmentBase, IOnGooglePayResult
    {
        /// <summary>
        /// Created once in the constructor with Item_Click as its row callback. It is attached to
        /// each new RecyclerView that OnCreateView inflates, so it outlives view recreation.
        /// </summary>
        private readonly PaymentAdapter _adapter;



        [Inject]
        protected readonly IGeneralLogger _generalLogger;

        /// <summary>
        /// The Google Pay click handler checks this first and does nothing while it is false. It
        /// starts false and becomes true when the readiness check reports true.
        /// </summary>
        private bool _gogglePayAllowed;

        /// <summary>
        /// Created only when the model has an AndroidPayType. Otherwise it stays null, and the
        /// click handler returns early.
        /// </summary>
        PaymentsClient _paymentsClient;

        /// <summary>
        /// Holds the first AndroidPayType among the model's payment types, or null. It decides
        /// whether Google Pay is offered and supplies the merchant, network and key settings for
        /// the request.
        /// </summary>
        AndroidPayType? _androidPaymentType;

        /// <summary>
        /// LoadViews inflates this layout. Because the field is static and writable, changing it
        /// affects every instance.
        /// </summary>
        public static int LayoutResource = Resource.Layout.FragmentPaymentList;
        private ConstraintLayout _constraintLayout;
        private TextView _header;
        private TextView _googlePayHeader;
        private RelativeLayout _googlePayButton;
        private TextView _cardHeader;
        private RecyclerView _mainTable;
        private TextView _emptyTextView;
        private Button _addButton;

        [Inject]
        private readonly ICreditCardHelper _creditCardHelper;

        /// <summary>
        /// Supplies PaymentTypes and TotalCost to the list, the headings and the Google Pay
        /// request. Item_Click writes the chosen card's CardGuid back to it.
        /// </summary>
        [Inject]
        private MakePaymentModel _model;

        public override PageEnum TabSelected => PageEnum.Home;

        protected PaymentListFragmentBase()
        {
            _adapter = new PaymentAdapter(Item_Click, _localisationRepository);
        }

        public override View OnCreateView(LayoutInflater inflater, ViewGroup container, Bundle savedInstanceState)
        {
            View rootView = LoadViews(inflater, container);

            _mainTable.SetLayoutManager(new LinearLayoutManager(Context));
            _mainTable.SetItemAnimator(new DefaultItemAnimator());
            // The empty view shows the no-stored-cards message while the adapter has no items.
            // DataReload refreshes it through EmptyMessage_Update.
            _adapter.RegisterEmptyMessage(_emptyTextView, _localisationRepository.Payment_No_StoredCreditCards);
            _mainTable.SetAdapter(_adapter);

            // The Google Pay controls start hidden and appear only after a successful readiness
            // check. This class never shows the add button.
            _addButton.Visibility = ViewStates.Gone;
            _googlePayButton.Visibility = ViewStates.Gone;
            _googlePayHeader.Visibility = ViewStates.Gone;
            _cardHeader.Text = _localisationRepository.Payment_Card_Use;

            // Subclass hook. It runs after the list is wired but before the Google Pay readiness
            // check starts.
            View_Initialise();

            // OfType skips every other payment type. FirstOrDefault gives null when there is none,
            // so no client is created and Google Pay stays hidden.
            this._androidPaymentType = _model.PaymentTypes.OfType<AndroidPayType>().FirstOrDefault();

            if (_androidPaymentType != null)
            {
                WalletClass.WalletOptions.Builder walletOptions = new WalletClass.WalletOptions.Builder();
                // Only an IsTest value of true selects the test environment. Any other value
                // selects production.
                if (_androidPaymentType.IsTest == true) 
                    walletOptions.SetEnvironment(WalletConstants.EnvironmentTest);
                else
                    walletOptions.SetEnvironment(WalletConstants.EnvironmentProduction);

                _paymentsClient = WalletClass.GetPaymentsClient(Android.App.Application.Context, walletOptions.Build());

                
                // The readiness request reuses the full payment request body serialized to JSON,
                // so it carries the same allowed networks and auth methods as the later payment
                // request.
                IsReadyToPayRequest request = IsReadyToPayRequest.FromJson(
                    JsonConvert.SerializeObject(GetBaseRequest(_androidPaymentType)));

                // The Play services task is turned into a .NET task. The continuation may run off
                // the UI thread, so every view change is passed to the UI thread.
                _paymentsClient.IsReadyToPay(request)
                    .AsAsync<Java.Lang.Boolean>()
                    .ContinueWith(x =>
                    {
                        _threadManager.RunOnUiThread(() =>
                    {
                        // x.Result is read only when the readiness task completed successfully.
                        if (x.Status == System.Threading.Tasks.TaskStatus.RanToCompletion && x.Result.BooleanValue())
                        {
                            // The card heading switches to its "or" variant so that cards read as
                            // the alternative to Google Pay.
                            _gogglePayAllowed = true;
                            _googlePayButton.Visibility = ViewStates.Visible;
                            _googlePayHeader.Visibility = ViewStates.Visible;
                            _googlePayHeader.Text = _localisationRepository.Payment_GooglePay_Use;
                            _cardHeader.Text = _localisationRepository.Payment_Card_Use_Or;
                        }
                    });
                    });
            }

            return rootView;
        }

        public override void OnResume()
        {
            base.OnResume();

            // Runs on every resume, so the card list and headings reflect the model as it stands
            // now.
            View_InitialiseForDisplay();
        }

        public override void OnStart()
        {
            base.OnStart();

            // Handlers are added here and removed in OnStop. Without the removal, a second OnStart
            // would attach each handler twice and a tap would fire it twice.
            _googlePayButton.Click += _googlePayButton_Click;
            _addButton.Click += _addButton_Click;
        }

        public override void OnStop()
        {
            base.OnStop();

            _addButton.Click -= _addButton_Click;
            _googlePayButton.Click -= _googlePayButton_Click;
        }

        private void _addButton_Click(object sender, EventArgs e)
        {

        }

        protected virtual void _googlePayButton_Click(object sender, EventArgs e)
        {
            // All three guards must pass: readiness succeeded, an AndroidPayType exists and the
            // client was created.
            if (!_gogglePayAllowed)
                return;
            if (_androidPaymentType == null)
                return;
            if (_paymentsClient == null)
                return;

            var requestPayment = GetBaseRequest(_androidPaymentType);

            // Only the payment data request asks for the email. The readiness request, built by
            // the same method, does not.
            requestPayment.IsEmailRequired = true;

            PaymentDataRequest request = PaymentDataRequest.FromJson(JsonConvert.SerializeObject(requestPayment));

            // The result comes back to the current activity with REQUEST_CODE_GOOGLEPAY_RESULT. That
            // activity is expected to pass it on to OnPayResult.
            AutoResolveHelper.ResolveTask(_paymentsClient.LoadPaymentData(request), _appContext.ActivityCurrent, ActivityBase.REQUEST_CODE_GOOGLEPAY_RESULT);
        }

        /// <summary>
        /// Any result other than Result.Ok, such as a cancel, is ignored without a message.
        /// </summary>
        public virtual void OnPayResult(Result resultCode, Intent data)
        {
            if (resultCode == Result.Ok)
            {
                try
                {
                    PaymentData paymentData = PaymentData.GetFromIntent(data);

                    JObject rawPaymentData = JObject.Parse(paymentData.ToJson());
                    // The gateway token is itself JSON text inside tokenizationData.token. It is
                    // parsed a second time and its id property is taken; token text whose JSON has
                    // id X yields X.
                    var tokenString = JObject.Parse(rawPaymentData.SelectToken("paymentMethodData.tokenizationData").Value<string>("token"))
                        .Value<string>("id");
                    // Network and details are joined with a space, so network VISA and details
                    // 1234 give "VISA 1234".
                    String cardNetwork = rawPaymentData["paymentMethodData"]["info"].Value<string>("cardNetwork");
                    String cardDetails = rawPaymentData["paymentMethodData"]["info"].Value<string>("cardDetails");

                    // A missing id gives an empty ProcessorToken rather than null.
                    var paymentToken = new AndroidPayToken
                    {
                        ProcessorToken = tokenString ?? "",
                        ProcessorGuid = this._androidPaymentType.ProcessorGuid,
                        ProcessorTokenDetails = cardNetwork + " " + cardDetails
                    };

                    MakePayment(paymentToken);
                }
                catch (Exception e)
                {
                    // Any exception from parsing the result or from MakePayment ends here. It is
                    // logged, an alert is shown and the Google Pay controls are hidden.
                    _generalLogger.LogError(e, "Android pay failed");

                    _alertViewFactory
                    .CreateOk(_localisationRepository.Error_Title, _localisationRepository.Payment_GooglePay_Failed)
                    .Show();

                    _gogglePayAllowed = true;
                    // Invisible hides the controls but keeps their layout space, unlike the Gone
                    // used at creation.
                    _googlePayButton.Visibility = ViewStates.Invisible;
                    _googlePayHeader.Visibility = ViewStates.Invisible;
                    _cardHeader.Text = _localisationRepository.Payment_Card_Use;
                }
            }
        }

        // get the body for Googlepay
        protected virtual GooglePaymentRequestModel GetBaseRequest(DorriBex.Common.Mobile.Application.UserLib.Messages.Payment.Android.AndroidPayType context)
        {
            // Each flag that is set adds one constant. With both PAN and 3DS set, authMethods
            // becomes PAN_ONLY then CRYPTOGRAM_3DS; with no flags set, the arrays stay empty.
            List<string> authMethods = new List<string>();
            List<string> cardNetwork = new List<string>();

            if (context.AllowedAuthMethodPAN)
                authMethods.Add("PAN_ONLY");

            if (context.AllowedAuthMethod3DS)
                authMethods.Add("CRYPTOGRAM_3DS");

            if(context.AllowedCardNetworkAMEX)
                cardNetwork.Add("AMEX");
            if (context.AllowedCardNetworkDiscover)
                cardNetwork.Add("DISCOVER");
            if (context.AllowedCardNetworkMastercard)
                cardNetwork.Add("MASTERCARD");
            if (context.AllowedCardNetworkVisa)
                cardNetwork.Add("VISA");

            // TotalPrice uses two fixed decimals, so a TotalCost of 12.5 becomes "12.50".
            return new()
            {
                ApiVersion = 2,
                ApiVersionMinor = 0,
                TransactionInfo = new TransactionInfo
                {
                    CurrencyCode = _androidPaymentType.CurrencyCode,
                    TotalPriceStatus = "FINAL",
                    TotalPrice = _model.TotalCost.ToString("0.00"),
                },

                MerchantInfo = new MerchantInfo
                {
                    MerchantName = context.MerchantName
                },

                AllowedPaymentMethods = new PaymentMethod[]
                    {
                        new()
                        {
                            // The request offers a single CARD method with gateway tokenization.
                            // The key comes from the AndroidPayType's ProcessorPublicKey.
                            Type = "CARD",
                            Parameters = new PaymentParameters
                            {
                                AllowedAuthMethods=authMethods.ToArray(),
                                AllowedCardNetworks= cardNetwork.ToArray(),
                                AllowCreditCards = context.AllowedAuthMethodCredit,
                                AllowPrepaidCards = context.AllowedAuthMethodDebit,
                            },

                            TokenizationSpecification = new TokenizationSpecification
                            {
                                Type = "PAYMENT_GATEWAY",
                                Parameters = new TokenizationSpecificationParameters
                                {
                                     Gateway = "stripe",
                                     StripeVersion = "2020-03-02",
                                     StripeKey = context.ProcessorPublicKey
                                }
                            }
                        }
                    }
            };

        }

        private View LoadViews(LayoutInflater inflater, ViewGroup container)
        {
            // attachToRoot is false because the fragment attaches the returned view itself.
            var view = inflater.Inflate(LayoutResource, container, false);
            LoadViews(view);
            return view;
        }

        /// <summary>
        /// Fills every view field. Later members use these fields without null checks, so each id
        /// must exist in the layout.
        /// </summary>
        private void LoadViews(View rootView)
        {
            _constraintLayout = rootView.FindViewById<ConstraintLayout>(Resource.Id.constraintLayout);
            _header = rootView.FindViewById<TextView>(Resource.Id.txtHeader);
            _googlePayHeader = rootView.FindViewById<TextView>(Resource.Id.txtHeaderGooglePay);
            _googlePayButton = rootView.FindViewById<RelativeLayout>(Resource.Id.GooglePayButtonLayout);
            _cardHeader = rootView.FindViewById<TextView>(Resource.Id.txtHeaderCards);
            _mainTable = rootView.FindViewById<RecyclerView>(Resource.Id.recyclerView);
            _emptyTextView = rootView.FindViewById<TextView>(Resource.Id.tvEmpty);
            _addButton = rootView.FindViewById<Button>(Resource.Id.btnSave);
        }

        /// <summary>
        /// Implemented by subclasses. It receives an AndroidPayToken from Google Pay or a
        /// CardPaymentToken from a tapped card.
        /// </summary>
        protected abstract void MakePayment(PaymentTokenBase paymentToken);

        /// <summary>
        /// Empty hook, called once on each OnCreateView.
        /// </summary>
        protected virtual void View_Initialise()
        {

        }

        /// <summary>
        /// Reloads the cards first, then sets the headings.
        /// </summary>
        protected virtual void View_InitialiseForDisplay()
        {
            DataReload();

            // The null-conditional calls skip the toolbar updates when there is no toolbar
            // provider.
            _toolBarProvider?.Heading_Set(_localisationRepository.Payment_Heading);
            // The :C format uses the current culture's currency symbol and decimals.
            _header.Text = $"Pay {_model.TotalCost:C}";
            // Main_SubHeading is a format string whose placeholder receives the formatted user id.
            _toolBarProvider?.HeadingSub_Set(string.Format(_localisationRepository.Main_SubHeading,
                    _settingsRepository.User_DorriBexId_Formatted));

            _toolBarProvider?.ToolBar_LeftButton(ButtonTypeEnum.Back);
        }

        protected virtual void DataReload()
        {
            // Projects each CardPaymentToken source, a CardPaymentType, into a list row. The
            // expiry becomes a two-digit month, a slash and a four-digit year, and the card type
            // is derived from the number by the helper. The query is deferred until ToList runs.
            IEnumerable<CreditCardModel>? creditCardModels = from o in _model.PaymentTypes.OfType<CardPaymentType>()
                                                             let cModel = new CreditCardModel
                                                             {
                                                                 Guid = o.Guid,
                                                                 Expiry = o.Expiry.ToString("MM/yyyy", null),
                                                                 Number = o.Number,
                                                                 Name = o.DisplayName,
                                                                 Type = _creditCardHelper.CardType_Get(o.Number)
                                                             }
                                                             select cModel;


            // Items are replaced at once on the calling thread, while the redraw and the
            // empty-message update are queued to the UI thread.
            _adapter.Items_Set(creditCardModels.ToList());
            _threadManager.RunOnUiThread(() =>
            {
                _mainTable.ReloadData();
                _adapter.EmptyMessage_Update();
            });
        }

        private void Item_Click(CreditCardModel item)
        {
            // The chosen card is recorded in the shared model before MakePayment, so subclasses
            // can read it from the model as well as from the token.
            _model.CardGuid = item.Guid;

            CardPaymentToken paymentToken = new CardPaymentToken
            {
                CardGuid = item.Guid
            };

            MakePayment(paymentToken);
        }
    }
}
