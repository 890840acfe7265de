/*
 * Lets the user hand one session over to another user by entering the recipient's 12-character
 * numeric id. Initialise stores the session guid in the fragment arguments, and OnCreateView reads
 * it back, inflates and colours the views and fills the session card through LoadData, which runs
 * again on every resume. While the fragment is started, each edit re-validates the id and enables
 * the next button only for exactly 12 characters. Pressing the button sends a transfer request in
 * the background behind a progress indicator and shows the server's message in an alert, popping
 * the screen on success.
 */
using Android.OS;
using Android.Text;
using Android.Views;
using Android.Widget;
using AndroidX.CardView.Widget;
using AndroidX.ConstraintLayout.Widget;
using Java.Lang;
using Microsoft.Extensions.DependencyInjection;
using NodaTime;
using DorriBex.Common.Mobile.Application.UserLib.Messages.Session;
using DorriBex.Mobile.Application.User.Common;
using DorriBex.Mobile.Application.User.Common.Enumerations;
using DorriBex.Mobile.Application.User.Common.Interfaces;
using DorriBex.Mobile.Application.User.Common.Models.Session;
using DorriBex.Mobile.Application.User.Common.Utilities;
using DorriBex.Mobile.Application.User.Droid.Activities.Base;
using DorriBex.Mobile.CommonLib.Abstractions.Results;
using DorriBex.Mobile.CommonLib.Attributes;
using DorriBex.Mobile.CommonLib.Droid.Extensions;
using DorriBex.Mobile.CommonLib.Extensions;
using DorriBex.Mobile.CommonLib.Interfaces;
using DorriBex.Common.Mobile.Application.UserLib.Guids;

namespace DorriBex.Mobile.Application.User.Droid.Activities.Session
{
	public class SessionTransferFragment : FragmentBase
	{
		public static readonly int LayoutResource = Resource.Layout.app_session_transfer_fragment;

		CardView _detailcard;
		ConstraintLayout _itemconstraint;
		View _colorView;
		TextView _icon;
		TextView _siteName;
		TextView _siteAddress;
		View _line1;
		TextView _dateValue;
		View _line2;
		TextView _startHeading;
		TextView _startValue;

		ConstraintLayout _dorriBexIdLayout;
		TextView _dorriBexIdHeadingLabel;
		CardView _card;
		TextView _dorriBexIdIcon;
		EditText _dorriBexIdTextField;
		TextView _dorriBexIdErrorLabel;
		Button _nextButton;

		[Inject] protected readonly IServiceScopeFactory _factory;
		[Inject] protected readonly IClock _clock;
		[Inject] private readonly IApiService _apiService;
		[Inject] private readonly IResultProcessorProvider _resultProcessorProvider;

		/// <summary>
		/// This is set only from the fragment arguments in OnCreateView, and both LoadData and
		/// DoSessionTransfer depend on it.
		/// </summary>
		SessionGuid _sessionGuid;

		/// <summary>
		/// It stays null until ErrorsUpdate first runs, and UpdateButton treats null as invalid.
		/// </summary>
		bool? _isValid;
		/// <summary>
		/// It mirrors the text field and is kept non-null, so ErrorsUpdate can compare it and read
		/// its length directly.
		/// </summary>
		string _dorriBexIdValue = "";

		public override PageEnum TabSelected => PageEnum.Default;

		#region Initialise
		/// <summary>
		/// Call this before the fragment is shown. The guid goes into Arguments as a string under
		/// the key nameof(_sessionGuid), which OnCreateView reads back with the same key, and
		/// Android keeps Arguments when it recreates the fragment. It returns this so the call can
		/// be chained.
		/// </summary>
		public SessionTransferFragment Initialise(SessionGuid sessionGuid)
		{
			var bundle = new Bundle();
			bundle.PutString(nameof(_sessionGuid), sessionGuid.ToString());
			Arguments = bundle;
			return this;
		}
		#endregion
		#region Create

		public override View OnCreateView(Android.Views.LayoutInflater inflater, Android.Views.ViewGroup container, Android.OS.Bundle savedInstanceState)
		{
			if (Arguments != null)
			{
				_sessionGuid = Arguments.GetGuid<SessionGuid>(nameof(_sessionGuid));
			}

			var view = LoadViews(inflater, container);

			// This fills the session card while the views are fresh, and View_InitialiseForDisplay
			// loads it again on each resume.
			LoadData();

			view.SetBackgroundColor_FromResource(Resource.Color.app_main_color_white);

			_line1.SetBackgroundColor_FromResource(Resource.Color.app_main_color_entry_disabled);
			_line2.SetBackgroundColor_FromResource(Resource.Color.app_session_connected_colorA);

			_colorView.SetBackgroundColor_FromResource(Resource.Color.app_session_color_pending);
			_icon.SetTextColor_FromResource(Resource.Color.app_session_icon_color_pending);
			_siteName.SetTextColor_FromResource(Resource.Color.app_main_color_text_main);
			_siteAddress.SetTextColor_FromResource(Resource.Color.app_main_color_text_main);
			_dateValue.SetTextColor_FromResource(Resource.Color.app_main_color_text_main);
			_startHeading.SetTextColor_FromResource(Resource.Color.app_main_color_text_main);
			_startValue.SetTextColor_FromResource(Resource.Color.app_main_color_text_main);

			_dorriBexIdHeadingLabel.Text = _localisationRepository.SessionTransfer_DorriBexId;
			// Number-class input brings up a numeric keyboard for the id.
			_dorriBexIdTextField.InputType = (global::Android.Text.InputTypes.ClassNumber);
			_nextButton.Text = _localisationRepository.SessionTransfer_Button;

			return view;
		}

		public override void OnResume()
		{
			base.OnResume();

			View_InitialiseForDisplay();
		}

		public override void OnStart()
		{
			base.OnStart();
			// Handlers are attached in OnStart and removed in OnStop, so each start/stop cycle
			// adds exactly one subscription. ErrorsUpdate then sets the icon, the error text and
			// the button from whatever value is already held.
			_nextButton.Click += _nextButton_Click;
			_dorriBexIdTextField.TextChanged += _dorriBexIdTextField_TextChanged;
			ErrorsUpdate();
		}

		public override void OnStop()
		{
			base.OnStop();
			_nextButton.Click -= _nextButton_Click;
			_dorriBexIdTextField.TextChanged -= _dorriBexIdTextField_TextChanged;
		}
		#endregion 
		#region Event Handlers

		void _dorriBexIdTextField_TextChanged(object sender, TextChangedEventArgs e)
		{
			_dorriBexIdValue = _dorriBexIdTextField.Text ?? "";
			ErrorsUpdate();
		}

		/// <summary>
		/// Sorts the entered id into three states. Empty gives a neutral icon, no message and
		/// invalid. Any length other than 12 gives the error icon, the invalid message and invalid.
		/// Exactly 12 characters gives the ok icon and valid. For example, "12345" has length 5 and
		/// disables the button, while "123456789012" enables it. Only the length is checked here.
		/// </summary>
		void ErrorsUpdate()
		{
			_isValid = true;

			if (_dorriBexIdValue == "")
			{
				_dorriBexIdIcon.Text = "G";
				_dorriBexIdIcon.SetTextColor_FromResource(Resource.Color.app_main_color_entry_icon_empty);
				_dorriBexIdErrorLabel.Text = "";
				_isValid = false;
			}
			else if (_dorriBexIdValue.Length != 12)
			{
				_dorriBexIdIcon.Text = "V";
				_dorriBexIdIcon.SetTextColor_FromResource(Resource.Color.app_main_color_entry_icon_err);
				_dorriBexIdErrorLabel.Text = _localisationRepository.SessionTransfer_DorriBexId_Invalid;
				_isValid = false;

			}
			else
			{
				_dorriBexIdIcon.Text = "G";
				_dorriBexIdIcon.SetTextColor_FromResource(Resource.Color.app_main_color_entry_icon_ok);
				_dorriBexIdErrorLabel.Text = "";

			}

			// The button state always follows the result just computed.
			UpdateButton();
		}

		void UpdateButton()
		{
			_nextButton.Enabled = _isValid.GetValueOrDefault();
		}

		void _nextButton_Click(object sender, System.EventArgs e)
		{
			HideKeyboard();
			DoSessionTransfer();
		}
		#endregion
		#region Private methods

		Android.Views.View LoadViews(Android.Views.LayoutInflater inflater, Android.Views.ViewGroup container)
		{
			var view = inflater?.Inflate(LayoutResource, container, false);
			LoadViews(view);
			return view;
		}

		void LoadViews(Android.Views.View rootView)
		{
			_detailcard = rootView.FindViewById<CardView>(Resource.Id.appSessionTransferFragment_detailCard);
			_itemconstraint = rootView.FindViewById<ConstraintLayout>(Resource.Id.appSessionTransferFragment_itemConstraint);
			_colorView = rootView.FindViewById<View>(Resource.Id.appSessionTransferFragment_colorView);
			_icon = rootView.FindViewById<TextView>(Resource.Id.appSessionTransferFragment_icon);
			_siteName = rootView.FindViewById<TextView>(Resource.Id.appSessionTransferFragment_siteName);
			_siteAddress = rootView.FindViewById<TextView>(Resource.Id.appSessionTransferFragment_siteAddress);
			_line1 = rootView.FindViewById<View>(Resource.Id.appSessionTransferFragment_line1);
			_dateValue = rootView.FindViewById<TextView>(Resource.Id.appSessionTransferFragment_dateValue);
			_line2 = rootView.FindViewById<View>(Resource.Id.appSessionTransferFragment_line2);
			_startHeading = rootView.FindViewById<TextView>(Resource.Id.appSessionTransferFragment_startHeading);
			_startValue = rootView.FindViewById<TextView>(Resource.Id.appSessionTransferFragment_startValue);
			_dorriBexIdLayout = rootView.FindViewById<ConstraintLayout>(Resource.Id.appSessionTransferFragment_dorriBexIdLayout);
			_dorriBexIdHeadingLabel = rootView.FindViewById<TextView>(Resource.Id.appSessionTransferFragment_dorriBexIdHeadingLabel);
			_card = rootView.FindViewById<CardView>(Resource.Id.dorriBexIdView_card);
			_dorriBexIdIcon = rootView.FindViewById<TextView>(Resource.Id.dorriBexIdView_icon);
			_dorriBexIdTextField = rootView.FindViewById<EditText>(Resource.Id.dorriBexIdView_textField);
			_dorriBexIdErrorLabel = rootView.FindViewById<TextView>(Resource.Id.appSessionTransferFragment_dorriBexIdErrorLabel);
			_nextButton = rootView.FindViewById<Button>(Resource.Id.appSessionTransferFragment_nextButton);
		}

		void View_InitialiseForDisplay()
		{
			_toolBarProvider?.Heading_Set(_localisationRepository.SessionTransfer_Heading);
			_toolBarProvider?.HeadingSub_Set(string.Format(_localisationRepository.Main_SubHeading, _settingsRepository.User_DorriBexId_Formatted));
			_toolBarProvider?.ToolBar_LeftButton(ButtonTypeEnum.Back);

			LoadData();
		}

		void LoadData()
		{
			using (var scope = _factory.CreateScope())
			{
				var session = scope.ServiceProvider.GetRequiredService<IDBRepository>().Session_Get(_sessionGuid);
				// A missing session shows an error alert and leaves the card fields as the layout
				// defines them, and the screen stays open.
				if (session == null)
				{
					_alertViewFactory.CreateOk(_localisationRepository.Error_Title, _localisationRepository.Session_NotFound).Show();
					return;
				}

				// Today's date is the reference that NiceDate compares the session's start date
				// against.
				var now = _clock.LocalDateTime().Date;
				_siteName.Text = session.Location;
				_siteAddress.Text = session.Address;
				_dateValue.Text = session.StartTimeLocal.Date.NiceDate(now, _localisationRepository.Session_Date_Format, _localisationRepository);
				_startHeading.Text = _localisationRepository.Session_StartHeading;
				// The time of day is formatted with the localised pattern, and a null format
				// provider means the current culture is used.
				_startValue.Text = session.StartTimeLocal.TimeOfDay.ToString(_localisationRepository.Time_Format, null);
			}
		}

		void DoSessionTransfer()
		{
			var model = new SessionTransferRequestModel();
			// The button is disabled unless ErrorsUpdate found exactly 12 characters, so the value
			// reaching here has passed that check.
			model.RecipientDorriBexId = long.Parse(_dorriBexIdValue); //This prevents an OverflowException when casting to integer, which only supports to 2147483647 (only 10 digits, 12 digits for Dorribex Id)
			model.SessionId = _sessionGuid;

			_threadManager.RunOnBackgroundThreadWithProgress(_localisationRepository.SessionTransfer_Progress, async (p) =>
			{
				HttpCallMobileResult<SessionTransferResponse> result;

				using (new AppMinExecTime(_settingsRepository.DetailsEdit_MinExecTime))
				{
					result = await _apiService.TransferSessionAsync(model);
				}

				if (!_resultProcessorProvider.ProcessApiServiceResponseResult(result)) //Will automatically notify user on errors
				{
					return;
				}

				var response = result.Response;

				// The progress indicator is dismissed before the result alert is posted to the UI
				// thread.
				p?.Dismiss();

				_threadManager.RunOnUiThread(() =>
				{
					// On success the alert's OK action pops this fragment. On failure only the
					// message is shown, and the user stays on this screen.
					if (response.Success)
					{
						_alertViewFactory.CreateOk(_localisationRepository.SessionTransfer_PopupTitle, response.Message, () =>
						{
							_navigationProvider?.Pop();
						}).Show();
					}
					else
					{
						_alertViewFactory.CreateOk(_localisationRepository.Error_Title, response.Message, null).Show();
					}
				});
			});
		}
		#endregion
	}
}
