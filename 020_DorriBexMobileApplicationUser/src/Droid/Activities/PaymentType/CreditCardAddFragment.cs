/*
 * Runs an Android form for adding a credit card. A site-card flag is read from the fragment's
 * arguments, five input views are wired up, and the typed text is kept in fields with separators
 * stripped. Every text change reruns all validators through the card helper, and the Next button
 * is enabled only while all of them pass. On Next, credentials are fetched and the card is posted
 * on a background thread. The response is handled on the UI thread: the returned card is stored
 * locally, other cards are set Available, and the form is popped (site cards then open their
 * detail page). The click handler is attached in OnStart and removed in OnStop.
 */
using System;
using System.Threading.Tasks;
using Android.OS;
using Android.Views;
using Microsoft.Extensions.DependencyInjection;
using NodaTime.Text;
using NodaTime.Extensions;
using DorriBex.CommonLib;
using DorriBex.CommonLib.Extensions;
using DorriBex.Common.Mobile.Application.UserLib.Messages.CreditCard;
using DorriBex.Mobile.Application.User.Common;
using DorriBex.Mobile.Application.User.Common.DAL;
using DorriBex.Mobile.Application.User.Common.DAL.DO;
using DorriBex.Mobile.Application.User.Common.Enumerations;
using DorriBex.Mobile.Application.User.Common.Interfaces;
using DorriBex.Mobile.Application.User.Common.Utilities;
using DorriBex.Mobile.Application.User.Droid.Activities.Base;
using DorriBex.Mobile.Application.User.Droid.Extensions;
using DorriBex.Mobile.Application.User.Droid.Interfaces;
using DorriBex.Mobile.Application.User.Droid.Views;
using DorriBex.Mobile.CommonLib.Abstractions.Interfaces;
using DorriBex.Mobile.CommonLib.Attributes;
using DorriBex.Mobile.CommonLib.Interfaces;

namespace DorriBex.Mobile.Application.User.Droid.Activities.PaymentType
{
	public class CreditCardAddFragment : FragmentBase
	{
		private TextInputView _displayNameInput;

		private TextInputView _nameOnCardInput;

		private CreditCardNumberInputView _cardNumberInput;

		private TextInputView _expiryInput;

		private TextInputView _cvvInput;

		private Android.Widget.Button _nextButton;

		public static int LayoutResource = 2131492901;

		/// <summary>
		/// Null until the first validation run, so the first ErrorsUpdate always differs from it
		/// and sets the button once; after that the button is touched only when the combined result
		/// flips.
		/// </summary>
		private bool? _isValid;

		[Inject]
		private readonly IProgressViewFactory _progressViewFactory;

		[Inject]
		private readonly ICreditCardHelper _creditCardHelper;

		[Inject]
		private readonly IApiService _apiService;

		[Inject]
		private readonly IResultProcessorProvider _resultProcessorProvider;

		[Inject]
		private readonly IServiceScopeFactory _factory;

		/// <summary>
		/// Copied from the arguments in OnCreateView. It chooses between the site-card and
		/// personal-card tables when saving, and it is sent as Hold in the request.
		/// </summary>
		private bool _siteCreditCard;

		/// <summary>
		/// Passed by ref to Validate_Expiry on every validation run; OnNext sends its local date
		/// part as the card expiry.
		/// </summary>
		private DateTime _expiryDate;

		public override DorriBex.Mobile.Application.User.Common.Enumerations.PageEnum TabSelected => PageEnum.Payment;

		private string _displayName = "";

		/// <summary>
		/// Each of the four number groups is stored with dashes and spaces removed, so typing "41
		/// 11" into part 1 stores "4111".
		/// </summary>
		private string _cardNumberPart1 = "";

		private string _cardNumberPart2 = "";

		private string _cardNumberPart3 = "";

		private string _cardNumberPart4 = "";

		private string _cvv = "";

		private string _expiry = "";

		private string _nameOnCard = "";

		public CreditCardAddFragment()
		{
		}

		/// <summary>
		/// The flag goes into a new Arguments bundle rather than a field, so OnCreateView can read
		/// it even when the framework recreates the fragment. Returning this lets the call be
		/// chained after construction.
		/// </summary>
		public CreditCardAddFragment Initialise(bool siteCreditCards)
		{
			base.Arguments = new Bundle();
			base.Arguments.PutBoolean("_siteCreditCard", siteCreditCards);
			return this;
		}

		public override View OnCreateView(LayoutInflater inflater, ViewGroup container, Bundle savedInstanceState)
		{
			// A fragment built without Initialise has no arguments, so the flag stays false and
			// the card is treated as a personal card.
			if (base.Arguments != null)
			{
				_siteCreditCard = base.Arguments.GetBoolean("_siteCreditCard");
			}
			View result = LoadViews(inflater, container);
			// Must run after LoadViews, because it dereferences the view fields that LoadViews
			// fills.
			View_Initialise();
			_nextButton.Text = _localisationRepository.CreditCard_Add_Button;
			return result;
		}

		public override void OnStart()
		{
			base.OnStart();
			// Subscribing here and unsubscribing in OnStop keeps a single handler attached across
			// repeated start and stop cycles.
			_nextButton.Click += _nextButton_Click;
			View_InitialiseForDisplay();
		}

		private void _nextButton_Click(object sender, EventArgs e)
		{
			OnNext();
		}

		public override void OnStop()
		{
			base.OnStop();
			_nextButton.Click -= _nextButton_Click;
		}

		private void UpdateButton()
		{
			_nextButton.Enabled = _isValid == true;
		}

		private View LoadViews(LayoutInflater inflater, ViewGroup container)
		{
			// attachToRoot is false because the fragment framework adds the returned view to the
			// container itself.
			View view = inflater.Inflate(LayoutResource, container, attachToRoot: false);
			LoadViews(view);
			return view;
		}

		private void LoadViews(View rootView)
		{
			_displayNameInput = rootView.FindViewById<TextInputView>(DorriBex.Mobile.Application.User.Droid.Resource.Id.creditCardAdd_displayNameInput);
			_nameOnCardInput = rootView.FindViewById<TextInputView>(DorriBex.Mobile.Application.User.Droid.Resource.Id.creditCardAdd_nameOnCardInput);
			_cardNumberInput = rootView.FindViewById<CreditCardNumberInputView>(DorriBex.Mobile.Application.User.Droid.Resource.Id.creditCardAdd_cardNumberInput);
			_expiryInput = rootView.FindViewById<TextInputView>(DorriBex.Mobile.Application.User.Droid.Resource.Id.creditCardAdd_expiryInput);
			_cvvInput = rootView.FindViewById<TextInputView>(DorriBex.Mobile.Application.User.Droid.Resource.Id.creditCardAdd_cvvInput);
			_nextButton = rootView.FindViewById<Android.Widget.Button>(DorriBex.Mobile.Application.User.Droid.Resource.Id.creditCardAdd_nextButton);
		}

		private void View_Initialise()
		{
			_nextButton.SetTitle(_localisationRepository.Login_Register_Page5_Next_Button);
			_displayNameInput.SetInitialValues(_localisationRepository.CreditCard_DisplayName, _displayName, _displayName_TextChanged);
			_cardNumberInput.SetInitialValues(_localisationRepository.CreditCard_CardNumber, _cardNumberPart1, _cardNumberPart2, _cardNumberPart3, _cardNumberPart4, _cardNumber_TextChanged);
			_cvvInput.SetInitialValues(_localisationRepository.CreditCard_CVV, _cvv, _cvv_TextChanged);
			_expiryInput.SetInitialValues(_localisationRepository.CreditCard_Expiry, _expiry, _expiry_TextChanged);
			_nameOnCardInput.SetInitialValues(_localisationRepository.CreditCard_NameOnCard, _nameOnCard, _nameOnCard_TextChanged);
			_cvvInput.ContentType_Set_Numeric();
			_expiryInput.ContentType_Set_Date();
			_nextButton.SetTitle(_localisationRepository.CreditCard_Add_Button);
			// Runs one validation pass over the starting values, so _isValid and the button state
			// are set before any typing.
			ErrorsUpdate();
		}

		private void View_InitialiseForDisplay()
		{
			_toolBarProvider?.Heading_Set(_localisationRepository.CreditCard_Add_Heading);
			_toolBarProvider?.ToolBar_LeftButton(ButtonTypeEnum.Back);
		}

		/// <summary>
		/// part selects which group (1 to 4) receives the text; any other value changes no group
		/// but still triggers revalidation.
		/// </summary>
		private void _cardNumber_TextChanged(int part, string? text)
		{
			if (text == null)
			{
				text = "";
			}
			if (part == 1)
			{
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

		private void _expiry_TextChanged(string? text)
		{
			if (text == null)
			{
				text = "";
			}
			// Strips dashes, spaces, backslashes and slashes, so "12/25" is stored as "1225"
			// before it is validated.
			_expiry = text.Replace("-", "").Replace(" ", "").Replace("\\", "")
				.Replace("/", "");
			ErrorsUpdate();
		}

		private void _nameOnCard_TextChanged(string? text)
		{
			_nameOnCard = text ?? "";
			ErrorsUpdate();
		}

		private void _displayName_TextChanged(string? text)
		{
			_displayName = text ?? "";
			ErrorsUpdate();
		}

		private void ErrorsUpdate()
		{
			// &= does not short-circuit, so every validator runs even after an earlier one fails;
			// each input gets its own call and Validate_Expiry still updates _expiryDate.
			bool flag = true;
			flag &= _creditCardHelper.Validate_CardNumber(_cardNumberPart1, _cardNumberPart2, _cardNumberPart3, _cardNumberPart4, _cardNumberInput);
			flag &= _creditCardHelper.Validate_Expiry(_expiry, _expiryInput, ref _expiryDate);
			flag &= _creditCardHelper.Validate_NameOnCard(_nameOnCard, _nameOnCardInput);
			flag &= _creditCardHelper.Validate_DisplayName(_displayName, _displayNameInput);
			flag &= _creditCardHelper.Validate_CVV(_cvv, _cvvInput);
			if (_isValid != flag)
			{
				_isValid = flag;
				UpdateButton();
			}
		}

		private void OnNext()
		{
			// The progress view is created and shown on the calling thread before the work moves
			// to the background. The finally block dismisses it on success, on early returns and
			// on exceptions.
			IProgressView progress = _progressViewFactory.Create(_localisationRepository.Login_Register_Page1_PleaseWait);
			progress.Show();
			_threadManager.RunOnBackgroundThread(async delegate
			{
				try
				{
					DorriBex.Mobile.CommonLib.Abstractions.Results.HttpCallMobileResult<CreditCardAddResponse> httpCallMobileResult;
					// Both API calls run inside the AppMinExecTime scope, which is disposed before
					// the UI-thread step begins.
					using (new AppMinExecTime(RelativeTimesMs._1Second))
					{
						var credentials = await _apiService.CreditCardCredentialsGet();
						// If the result processor rejects the credentials result, nothing is sent
						// and the method returns; the finally block still closes the progress
						// view.
						if (!_resultProcessorProvider.ProcessApiServiceResponseResult(credentials))
						{
							return;
						}
						CreditCardAddRequest req = new CreditCardAddRequest
						{
							CardPart1 = _cardNumberPart1,
							CardPart2 = _cardNumberPart2,
							CardPart3 = _cardNumberPart3,
							CardPart4 = _cardNumberPart4,
							Cvc = _cvv,
							Expiry = _expiryDate.ToLocalDateTime().Date,
							NameOnCard = _nameOnCard,
							DisplayName = _displayName,
							Hold = _siteCreditCard
						};
						// The payload of the credentials response is sent together with the
						// request built above.
						httpCallMobileResult = await _apiService.CreditCardAdd(credentials.Response, req);
						if (!_resultProcessorProvider.ProcessApiServiceResponseResult(httpCallMobileResult))
						{
							return;
						}
					}
					await _threadManager.RunOnUiThreadAsync(delegate
					{
						// A call the processor accepted can still carry an error message in its
						// body. Only an empty or null message counts as success; otherwise the
						// message is shown in an OK alert and nothing is saved.
						if (string.IsNullOrEmpty(httpCallMobileResult.Response.ErrorMessage))
						{
							// The lock serialises card-table writes with other code that locks
							// DBRepository.CreditCard_Lock. A fresh scope supplies the repository
							// used for this single update.
							lock (DBRepository.CreditCard_Lock)
							{
								using IServiceScope serviceScope = _factory.CreateScope();
								IDBRepository service = serviceScope.ServiceProvider.GetRequiredService<IDBRepository>();
								if (_siteCreditCard)
								{
									CreditCardSiteDO creditCardSiteDO = service.CreditCardSite_Get(httpCallMobileResult.Response.CardGuid);
									// A row that already has the returned guid is left as it is;
									// only a missing row is created, marked InUse, with the expiry
									// at midnight.
									if (creditCardSiteDO == null)
									{
										creditCardSiteDO = new CreditCardSiteDO();
										creditCardSiteDO.Guid = httpCallMobileResult.Response.CardGuid;
										creditCardSiteDO.MaskedCC = httpCallMobileResult.Response.CardNumberMasked;
										creditCardSiteDO.DisplayName = _displayName;
										creditCardSiteDO.State = DorriBex.Common.Mobile.Application.UserLib.Enumerations.CreditCardStateEnum.InUse;
										creditCardSiteDO.Expiry = httpCallMobileResult.Response.Expiry.AtMidnight();
										service.Save(creditCardSiteDO);
									}
									// Every site card whose guid differs from the returned one is
									// set to Available and saved, while the returned card keeps
									// its own state.
									foreach (CreditCardSiteDO item in service.CreditCardSites_GetAll())
									{
										if (!(item.Guid == httpCallMobileResult.Response.CardGuid))
										{
											item.State = DorriBex.Common.Mobile.Application.UserLib.Enumerations.CreditCardStateEnum.Available;
											service.Save(item);
										}
									}
								}
								else
								{
									// Repeats the same steps against the personal-card table,
									// where the display name is stored as OwnerName.
									CreditCardDO creditCardDO = service.CreditCard_Get(httpCallMobileResult.Response.CardGuid);
									if (creditCardDO == null)
									{
										creditCardDO = new CreditCardDO();
										creditCardDO.Guid = httpCallMobileResult.Response.CardGuid;
										creditCardDO.MaskedCC = httpCallMobileResult.Response.CardNumberMasked;
										creditCardDO.OwnerName = _displayName;
										creditCardDO.State = DorriBex.Common.Mobile.Application.UserLib.Enumerations.CreditCardStateEnum.InUse;
										creditCardDO.Expiry = httpCallMobileResult.Response.Expiry.AtMidnight();
										service.Save(creditCardDO);
									}
									foreach (CreditCardDO card in service.CreditCards_GetAll())
									{
										if (!(card.Guid == httpCallMobileResult.Response.CardGuid))
										{
											card.State = DorriBex.Common.Mobile.Application.UserLib.Enumerations.CreditCardStateEnum.Available;
											service.Save(card);
										}
									}
								}
							}
							// Pop leaves this form. For site cards the detail page is pushed next,
							// initialised with the returned guid and the site flag, which is true
							// on this branch.
							_navigationProvider?.Pop();
							if (_siteCreditCard)
							{
								_navigationProvider?.PushView<CreditCardDetailFragment>(true, delegate(CreditCardDetailFragment x)
								{
									x.Initialise(httpCallMobileResult.Response.CardGuid, _siteCreditCard);
								});
							}
						}
						else
						{
							_alertViewFactory.CreateOk(((ICommonLocalisationProvider)_localisationRepository).Error_Title, httpCallMobileResult.Response.ErrorMessage).Show();
						}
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
