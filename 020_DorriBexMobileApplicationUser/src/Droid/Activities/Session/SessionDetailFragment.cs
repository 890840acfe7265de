/*
 * Shows one parking session, or every session in its group, as a detail page. It reads the session
 * data from the local repository and renders costs, times, vehicles, add-ons, panels and history,
 * with action buttons that depend on the session state. LoadData builds a ViewData snapshot from
 * repository records in a fresh service scope, and LoadViewData then rebuilds the dynamic views
 * from it. That pair runs on every resume, after successful vehicle-attach or payment-retry calls,
 * and from the sessions-changed topic. Actions such as validation and extension hand a model to
 * the next page through the contextual service provider, and network calls run on a background
 * thread with a progress indicator.
 */
using _Microsoft.Android.Resource.Designer;
using Android.Content;
using Android.Graphics;
using Android.OS;
using Android.Runtime;
using Android.Views;
using Android.Widget;
using AndroidX.CardView.Widget;
using AndroidX.ConstraintLayout.Widget;
using Java.Lang;
using Microsoft.Extensions.DependencyInjection;
using Microsoft.Extensions.Logging;
using NodaTime;
using System.Linq;
using DorriBex.Common.Mobile.Application.UserLib.Guids;
using DorriBex.Mobile.Application.User.BusinessLib.Guids;
using DorriBex.Mobile.Application.User.BusinessLib.Interfaces;
using DorriBex.Mobile.Application.User.Common;
using DorriBex.Mobile.Application.User.Common.DAL.DO;
using DorriBex.Mobile.Application.User.Common.Enumerations;
using DorriBex.Mobile.Application.User.Common.Interfaces;
using DorriBex.Mobile.Application.User.Common.Models.Localisation;
using DorriBex.Mobile.Application.User.Common.Models.OnStreet;
using DorriBex.Mobile.Application.User.Common.Models.Session;
using DorriBex.Mobile.Application.User.Common.Utilities;
using DorriBex.Mobile.Application.User.CommonLib.Abstractions.Enumerations;
using DorriBex.Mobile.Application.User.CommonLib.Abstractions.Logging;
using DorriBex.Mobile.Application.User.CommonLib.Abstractions.Topics;
using DorriBex.Mobile.Application.User.Droid.Activities.Base;
using DorriBex.Mobile.Application.User.Droid.Activities.OnStreet;
using DorriBex.Mobile.Application.User.Droid.Activities.Session.Views;
using DorriBex.Mobile.Application.User.Droid.Extensions;
using DorriBex.Mobile.Application.User.Droid.Interfaces;
using DorriBex.CommonLib.Extensions;
using DorriBex.Mobile.CommonLib.Abstractions.Results;
using DorriBex.Mobile.CommonLib.Attributes;
using DorriBex.Mobile.CommonLib.Droid.Extensions;
using DorriBex.Mobile.CommonLib.Extensions;
using R = DorriBex.Mobile.Application.User.Droid.Resource;



namespace DorriBex.Mobile.Application.User.Droid.Activities.Session;


/// <summary>
/// Fragment for a single session's details. The session key arrives through Initialise and the
/// Arguments bundle. The layout is inflated once in OnCreateView, but its contents are rebuilt from
/// the repository each time LoadData runs.
/// </summary>
public class SessionDetailFragment : FragmentBase
{
    /// <summary>
    /// Checked both after the scanner permission request completes and before validation starts, so
    /// validation only opens once the Scanner permission is granted.
    /// </summary>
    [Inject]
    protected readonly IPermissionProvider _permissionProvider = default!;

    /// <summary>
    /// Optional sections are created per load and kept here so the next LoadViewData call can
    /// remove them from _mainLayout before adding fresh ones.
    /// </summary>
    private SessionDetailHistoryView? _historyView;
    private SessionDetailAddOnView? _addOnView;
    /// <summary>
    /// Holds every error card added in the last load, so their views can be removed and their
    /// handlers detached by RemoveEvents.
    /// </summary>
    private readonly List<SessionDetailErrorView> _errorViews = new();
    /// <summary>
    /// Panel views added to _mainLayout in the last load, kept so they can be removed on reload.
    /// </summary>
    private readonly List<SessionPanelView> _panelViews = new();
    /// <summary>
    /// Parent of the dynamic error, add-on, panel and history views, which are appended after the
    /// fixed layout content.
    /// </summary>
    private LinearLayout _mainLayout = default!;
    private ConstraintLayout _itemconstraint = default!;
    private View _colorView = default!;
    private TextView _icon = default!;
    private TextView _siteName = default!;
    private TextView _siteAddress = default!;
    private View _line1 = default!;
    private TextView _dateValue = default!;
    private View _line2 = default!;
    private TextView _startHeading = default!;
    private TextView _endHeading = default!;
    private LinearLayout _timeListLayout = default!;
    private View _line3 = default!;
    private TextView _costParkingHeading = default!;
    private TextView _costParkingValue = default!;
    private TextView _costDiscountHeading = default!;
    private TextView _costDiscountValue = default!;
    private TextView _costRefundHeading = default!;
    private TextView _costRefundValue = default!;
    private TextView _costTotalHeading = default!;
    private TextView _costTotalValue = default!;
    private View _line4 = default!;
    private TextView _vehicleHeading = default!;
    private TextView _vehicleValue = default!;
    private View _line5 = default!;
    /// <summary>
    /// The two action cards are reused across loads; their text, icon and click handler are
    /// reassigned by LoadViewData to match the session state.
    /// </summary>
    private CardView _button1 = default!;
    private ConstraintLayout _button1Layout = default!;
    private TextView _button1Icon = default!;
    private TextView _button1Text = default!;
    private CardView _button2 = default!;
    private ConstraintLayout _button2Layout = default!;
    private TextView _button2Icon = default!;
    private TextView _button2Text = default!;

    [Inject]
    protected readonly IServiceScopeFactory _factory = default!;
    [Inject]
    protected readonly IApiService _apiService = default!;
    [Inject]
    protected readonly IGeneralLogger _generalLogger = default!;
    [Inject]
    private readonly DorriBex.Mobile.CommonLib.Interfaces.IResultProcessorProvider _resultProcessorProvider = default!;
    [Inject]
    private readonly DorriBex.Mobile.CommonLib.Interfaces.IContextualServiceProvider _contextualServiceProvider = default!;
    [Inject]
    protected readonly ILocalResourceManager _localResourceManager = default!;
    [Inject]
    protected readonly NodaTime.IClock _clock = default!;

    /// <summary>
    /// Layout inflated by LoadViews for this fragment.
    /// </summary>
    public static int LayoutResource = R.Layout.fragment_session_detail_common;
    /// <summary>
    /// Key of the displayed session, restored from Arguments in OnCreateView and used by every
    /// repository and API call in this class.
    /// </summary>
    private SessionGuid _sessionGuid;
    /// <summary>
    /// Highest SyncLevel seen among the displayed sessions, raised by LoadData. OnSessionsChanged
    /// compares new repository levels against it to decide on a reload.
    /// </summary>
    private ulong? _sessionSyncLevel;

    public override DorriBex.Mobile.Application.User.Common.Enumerations.PageEnum TabSelected => PageEnum.Default;

    /// <summary>
    /// Call before the fragment is shown. It stores the session Guid in a new Arguments bundle,
    /// which Android keeps across fragment recreation, and returns this instance so it can be used
    /// inside PushView's setup lambda.
    /// </summary>
    public SessionDetailFragment Initialise(SessionGuid sessionGuid)
    {
        var bundle = new Bundle();
        // The key is nameof(_sessionGuid), so OnCreateView must read with the same key; renaming
        // the field changes both sides together.
        bundle.PutGuid(nameof(_sessionGuid), sessionGuid.ToGuid());
        Arguments = bundle;
        return this;
    }

    /// <summary>
    /// Restores the session key, inflates and binds the fixed views, applies colour resources once,
    /// and then consumes any pending validation result. Data is not loaded here; OnResume does
    /// that.
    /// </summary>
    public override View OnCreateView(LayoutInflater inflater, ViewGroup? container, Bundle? savedInstanceState)
    {
        // Without Arguments the key stays at its default value, and later repository lookups will
        // not find a session.
        if (Arguments != null)
        {
            _sessionGuid = new SessionGuid(Arguments.GetGuid(nameof(_sessionGuid)));
        }

        // Must run before the colour calls below, because those fields are only assigned inside
        // LoadViews.
        View view = LoadViews(inflater, container);

        view.SetBackgroundColor_FromResource(R.Color.background_SessionDetailFragment);
        _line1.SetBackgroundColor_FromResource(R.Color.background_SessionDetailFragment_Line);
        _line2.SetBackgroundColor_FromResource(R.Color.background_SessionDetailFragment_Line2);
        _line3.SetBackgroundColor_FromResource(R.Color.background_SessionDetailFragment_Line2);
        _line4.SetBackgroundColor_FromResource(R.Color.background_SessionDetailFragment_Line2);
        _line5.SetBackgroundColor_FromResource(R.Color.background_SessionDetailFragment_Line2);
        _button1Layout.SetBackgroundColor_FromResource(R.Color.background_SessionDetailFragment_Line);
        _button2Layout.SetBackgroundColor_FromResource(R.Color.background_SessionDetailFragment_Line_Area);
        // These default colours are overwritten in LoadViewData, which picks the on-street or
        // off-street colours for the icon area.
        _colorView.SetBackgroundColor_FromResource(R.Color.background_SessionDetailFragment_Icon_Aircare);
        _icon.SetTextColor_FromResource(R.Color.text_SessionDetailFragment_Icon_Aircare);
        _button1Icon.SetTextColor_FromResource(R.Color.text_SessionDetailFragment_ButtonIcon1);
        _button1Text.SetTextColor_FromResource(R.Color.text_SessionDetailFragment_ButtonIcon1);
        _button2Icon.SetTextColor_FromResource(R.Color.text_SessionDetailFragment_ButtonIcon2);
        _button2Text.SetTextColor_FromResource(R.Color.text_SessionDetailFragment_ButtonIcon2);
        _siteName.SetTextColor_FromResource(R.Color.text_SessionDetailFragment_Line);
        _siteAddress.SetTextColor_FromResource(R.Color.text_SessionDetailFragment_Line);
        _dateValue.SetTextColor_FromResource(R.Color.text_SessionDetailFragment_Line);
        _startHeading.SetTextColor_FromResource(R.Color.text_SessionDetailFragment_Line);
        _endHeading.SetTextColor_FromResource(R.Color.text_SessionDetailFragment_Line);
        _vehicleHeading.SetTextColor_FromResource(R.Color.text_SessionDetailFragment_Line);
        _vehicleValue.SetTextColor_FromResource(R.Color.text_SessionDetailFragment_Line);

        // TryStartValidation registers a SessionValidationModel before pushing
        // SessionValidationFragment. A model found here when the view is created again belongs to
        // that flow.
        SessionValidationModel? validationModel = _contextualServiceProvider.GetService<SessionValidationModel>();
        if (validationModel != null)
        {
            // Unregistered before processing so a later OnCreateView does not find and submit the
            // same model again.
            _contextualServiceProvider.ServiceUnRegister<SessionValidationModel>();
            ProcessValidationResult(validationModel);
        }

        return view;
    }

    /// <summary>
    /// Every return to this page reloads the data from the repository, so changes made on pushed
    /// pages show up here.
    /// </summary>
    public override void OnResume()
    {
        base.OnResume();

        View_InitialiseForDisplay();
    }

    /// <summary>
    /// Renders a ViewData snapshot into the views. It can run many times on the same view tree, so
    /// it first detaches handlers and removes every view that the previous run added.
    /// </summary>
    void LoadViewData(ViewData data)
    {
        // The button handlers below are attached with +=, so without detaching first, each reload
        // would add another subscription and one tap would fire the action several times.
        RemoveEvents();

        // Error cards, time rows, the add-on view, panels and history are all cleared before
        // rebuilding, so a reload never duplicates them.
        foreach (SessionDetailErrorView errorView in _errorViews)
        {
            _mainLayout.RemoveView(errorView.View);
        }
        _errorViews.Clear();
        _timeListLayout.RemoveAllViews();

        if (_addOnView != null)
        {
            _mainLayout.RemoveView(_addOnView.View);
            _addOnView = null;
        }

        if (_historyView != null)
        {
            _mainLayout.RemoveView(_historyView.View);
            _historyView = null;
        }

        if (_panelViews.Any())
        {
            foreach (SessionPanelView panelView in _panelViews)
            {
                _mainLayout.RemoveView(panelView.View);
            }
            _panelViews.Clear();
        }

        // Location, address and date come already formatted from LoadData.
        _siteName.Text = data.Location;
        _siteAddress.Text = data.Address;
        _dateValue.Text = data.Date;

        _startHeading.Text = _localisationRepository.Session_StartHeading;
        _endHeading.Text = _localisationRepository.Session_EndHeading;

        // One row per session in the group, in start-time order as built by LoadData; FinishTime
        // is null for a session with no end time.
        foreach (ViewData.SessionTime sessionTime in data.SessionTimes)
        {
            var timeView = new SessionDetailTimeView(LayoutInflater);
            timeView.Initialise(sessionTime.StartTime, sessionTime.FinishTime);
            _timeListLayout.AddView(timeView.View);
        }

        // A discount counts when its amount is non-zero, or, with no amount, when it has a name.
        // In the second case only the name or calculation text can be shown, not a sum.
        double discountAmount = 0;
        double? refund = null;
        bool hasDiscount = false;
        if (data.DiscountAmount.GetValueOrDefault() != 0)
        {
            hasDiscount = true;
            discountAmount = data.DiscountAmount.GetValueOrDefault();
        }
        else if (string.IsNullOrEmpty(data.DiscountName) == false)
        {
            hasDiscount = true;
        }

        // All cost rows are reset to empty first; the branches below fill only those that apply,
        // and GoneIfEmpty is then applied to the rows still empty.
        _costTotalHeading.Text = _localisationRepository.Session_CostHeading;
        _costTotalValue.Text = "";
        _costRefundValue.Text = "";
        _costParkingValue.Text = "";
        _costDiscountValue.Text = "";
        _costRefundHeading.Text = "";
        _costParkingHeading.Text = "";
        _costDiscountHeading.Text = "";

        // Gross is set by LoadData only when every displayed session has an end time, so open
        // sessions fall to the Currency_Null branch.
        if (data.Gross.HasValue)
        {
            // A refund of exactly zero is treated as no refund, so no Refund row appears.
            if (data.Refund.GetValueOrDefault() != 0)
            {
                refund = data.Refund;
            }

            // The breakdown rows appear only when there is a refund or a discount; otherwise just
            // the total is shown.
            if (refund.HasValue || hasDiscount)
            {
                // Example: Gross 12.00 with DiscountAmount 2.00 and no refund gives Parking 10.00
                // and Total 12.00, each formatted with Currency_Format.
                _costParkingValue.Text = string.Format(_localisationRepository.Currency_Format, data.Gross.Value - discountAmount);
                _costTotalValue.Text = string.Format(_localisationRepository.Currency_Format, data.Gross.Value + refund.GetValueOrDefault());
                _costParkingHeading.Text = "Parking";
                if (refund.HasValue)
                {
                    _costRefundValue.Text = string.Format(_localisationRepository.Currency_Format, refund.Value);
                    _costRefundHeading.Text = "Refund";
                }

                // Within the breakdown, a non-zero amount is shown as currency; with no amount,
                // the discount's calculation text is shown instead, when present.
                if (hasDiscount)
                {
                    // The heading prefers the session's discount name and otherwise falls back to
                    // the literal "Discount".
                    if (discountAmount != 0)
                    {
                        _costDiscountValue.Text = string.Format(_localisationRepository.Currency_Format, discountAmount);
                        if (string.IsNullOrEmpty(data.DiscountName) == false)
                        {
                            _costDiscountHeading.Text = data.DiscountName;
                        }
                        else
                        {
                            _costDiscountHeading.Text = "Discount";
                        }

                    }
                    else
                    {
                        // Name-only discount: the value column gets DiscountCalcText when there is
                        // one and otherwise stays empty and is hidden.
                        if (string.IsNullOrEmpty(data.DiscountCalcText) == false)
                        {
                            _costDiscountValue.Text = data.DiscountCalcText;
                        }
                        if (string.IsNullOrEmpty(data.DiscountName) == false)
                        {
                            _costDiscountHeading.Text = data.DiscountName;
                        }
                        else
                        {
                            _costDiscountHeading.Text = "Discount";
                        }
                    }
                }
            }
            else
            {
                _costTotalValue.Text = string.Format(_localisationRepository.Currency_Format, data.Gross.Value);
            }
        }
        else
        {
            // No total is known yet, so the localised null-currency text is shown, though a
            // discount's name and calculation text can still appear.
            _costTotalValue.Text = _localisationRepository.Currency_Null;
            if (hasDiscount) {
                if (string.IsNullOrEmpty(data.DiscountCalcText) == false)
                {
                    _costDiscountValue.Text = data.DiscountCalcText;
                }
                if (string.IsNullOrEmpty(data.DiscountName) == false)
                {
                    _costDiscountHeading.Text = data.DiscountName;
                }
                else
                {
                    _costDiscountHeading.Text = "Discount";
                }
            }
        }

        // Each cost row cleared above and not refilled is passed to GoneIfEmpty.
        _costRefundValue.GoneIfEmpty();
        _costParkingValue.GoneIfEmpty();
        _costDiscountValue.GoneIfEmpty();
        _costRefundHeading.GoneIfEmpty();
        _costParkingHeading.GoneIfEmpty();
        _costDiscountHeading.GoneIfEmpty();

        // Vehicles is a comma-joined list of distinct vehicle names; when it is empty the heading,
        // value and divider line are all hidden together.
        if (string.IsNullOrEmpty(data.Vehicles) == false)
        {
            _vehicleHeading.Visibility = Android.Views.ViewStates.Visible;
            _vehicleValue.Visibility = Android.Views.ViewStates.Visible;
            _line5.Visibility = Android.Views.ViewStates.Visible;

            _vehicleHeading.Text = _localisationRepository.Session_VehicleHeading;
            _vehicleValue.Text = data.Vehicles;
        }
        else
        {
            _vehicleHeading.Visibility = Android.Views.ViewStates.Gone;
            _vehicleValue.Visibility = Android.Views.ViewStates.Gone;
            _line5.Visibility = Android.Views.ViewStates.Gone;
        }

        // On-street sessions get their own colours and icon, and at most one button: resend
        // receipt when completed, otherwise add more time or park again, depending on the flags
        // LoadData computed.
        if (data.IsOnStreet)
        {
            _colorView.SetBackgroundColor_FromResource(R.Color.background_SessionDetailFragment_Icon_streetmark);
            _icon.SetTextColor_FromResource(R.Color.text_SessionDetailFragment_Icon_streetmark);
            _icon.Text = "K";
            // LoadData sets CanExtend only for an on-street session that is not completed, and
            // CanParkAgain only for one that is, so at most one of these branches can apply.
            if (data.IsCompleted)
            {
                _button1Text.Text = _localisationRepository.Session_ResendReceipt;
                _button1Icon.Text = "Q";
                _button1.Click += ResendReceipt_Clicked;
                _button2.Visibility = Android.Views.ViewStates.Gone;
            }
            else if (data.CanExtend)
            {
                _button1Text.Text = _localisationRepository.Session_AddMoreTime;
                _button1Icon.Text = "H";
                _button1.Click += AddMoreTime_Clicked;
                _button2.Visibility = Android.Views.ViewStates.Gone;
            }
            else if (data.CanParkAgain)
            {
                _button1Text.Text = _localisationRepository.Session_AddMoreTime;
                _button1Icon.Text = "K";
                _button1.Click += ParkAgain_Clicked;
                _button2.Visibility = Android.Views.ViewStates.Gone;
            }
            else
            {
                // No action applies, so both cards are hidden.
                _button1.Visibility = Android.Views.ViewStates.Gone;
                _button2.Visibility = Android.Views.ViewStates.Gone;
            }
        }
        else
        {
            // Off-street sessions use the same colours that OnCreateView applied.
            _colorView.SetBackgroundColor_FromResource(R.Color.background_SessionDetailFragment_Icon_Aircare);
            _icon.SetTextColor_FromResource(R.Color.text_SessionDetailFragment_Icon_Aircare);
            _icon.Text = "U";
            // A completed off-street session offers only the receipt resend.
            if (data.IsCompleted)
            {
                _button1Text.Text = _localisationRepository.Session_ResendReceipt;
                _button1Icon.Text = "Q";
                _button1.Click += ResendReceipt_Clicked;
                _button2.Visibility = Android.Views.ViewStates.Gone;
            }
            else
            {
                // An active off-street session offers transfer on the first card and validation on
                // the second.
                _button1Text.Text = _localisationRepository.Session_Transfer;
                _button1Icon.Text = "[";
                _button1.Click += SessionTransfer_Clicked;

                // The second card's label is the site's discount name in upper case when the site
                // has one, otherwise the localised validation text.
                if (string.IsNullOrEmpty(data.DiscountType))
                {
                    _button2Text.Text = _localisationRepository.Session_Validation;
                }
                else
                {
                    _button2Text.Text = data.DiscountType.ToUpper();
                }
                _button2Icon.Text = "c";
                _button2.Click += Validation_Clicked;
            }
        }

        // Each error card gets its own callback, and is tracked in _errorViews so RemoveEvents and
        // the next reload can detach and remove it.
        if (data.VehicleRequired)
        {
            var errorView = new SessionDetailErrorView(LayoutInflater, ChooseVehicle_Clicked);
            errorView.Initialise("I", data.VehicleMessage, "E", _localisationRepository.Session_ChooseVehicle);
            _errorViews.Add(errorView);
            _mainLayout.AddView(errorView.View);
        }

        // Shown when any displayed session has PaymentInvalid set; its button runs OnPaymentMake
        // to retry payment.
        if (data.PaymentInvalid)
        {
            var errorView = new SessionDetailErrorView(LayoutInflater, PaymentMake_Clicked);
            errorView.Initialise("I", _localisationRepository.Session_Payment_Invalid, "W", _localisationRepository.Session_Payment_Make);
            _errorViews.Add(errorView);
            _mainLayout.AddView(errorView.View);
        }

        // Add-on, panel and history sections are added only when there is data, in this order,
        // after any error cards.
        if (data.AddOns.Any())
        {
            _addOnView = new SessionDetailAddOnView(LayoutInflater);
            _addOnView.Initialise(data.AddOns, _localisationRepository);
            _mainLayout.AddView(_addOnView.View);
        }

        if (data.Panels.Any())
        {
            // Panels receive today's local date from the injected clock, read once per load so
            // every panel uses the same date.
            LocalDateTime now = _clock.LocalDateTime();
            LocalDate nowDate = now.Date;
            foreach (var sessionPanelData in data.Panels)
            {
                var panelView = new SessionPanelView(LayoutInflater);
                panelView.Initialise(sessionPanelData, nowDate, _localisationRepository, _localResourceManager);
                _panelViews.Add(panelView);
                _mainLayout.AddView(panelView.View);
            }
        }

        // History gets the events already sorted newest first, plus the ReferenceDate from
        // LoadData for date formatting.
        if (data.Events.Any())
        {
            _historyView = new SessionDetailHistoryView(LayoutInflater);
            _historyView.Initialise(data.Events, data.ReferenceDate, _localisationRepository);
            _mainLayout.AddView(_historyView.View);
        }
    }

    /// <summary>
    /// Handlers are detached while paused; OnResume reloads, which attaches them again.
    /// </summary>
    public override void OnPause()
    {
        base.OnPause();

        RemoveEvents();
    }

    /// <summary>
    /// Detaches every handler LoadViewData may have attached. Unsubscribing a handler that was
    /// never added has no effect, so this is valid whatever state was last shown.
    /// </summary>
    void RemoveEvents()
    {
        _button1.Click -= ResendReceipt_Clicked;
        _button1.Click -= AddMoreTime_Clicked;
        _button1.Click -= ParkAgain_Clicked;
        _button1.Click -= ResendReceipt_Clicked;
        _button1.Click -= SessionTransfer_Clicked;
        _button2.Click -= Validation_Clicked;
        // Error cards manage their own callbacks, so each is asked to detach them.
        foreach (SessionDetailErrorView view in _errorViews)
        {
            view.RemoveEvents();
        }
    }

    /// <summary>
    /// Click handlers below only forward to the matching action method.
    /// </summary>
    private void ResendReceipt_Clicked(object sender, EventArgs args)
    {
        OnResendReceipt();
    }

    private void AddMoreTime_Clicked(object sender, EventArgs args)
    {
        OnAddMoreTime();
    }

    private void ParkAgain_Clicked(object sender, EventArgs args)
    {
        OnParkAgain();
    }

    private void OnParkAgain()
    {
        //None
    }

    /// <summary>
    /// Error-card callbacks take no arguments, unlike the card Click handlers.
    /// </summary>
    private void ChooseVehicle_Clicked()
    {
        OnChooseVehicle();
    }

    private void PaymentMake_Clicked()
    {
        OnPaymentMake();
    }

    /// <summary>
    /// Opens the transfer page for this session, passing the key through that fragment's
    /// Initialise.
    /// </summary>
    private void SessionTransfer_Clicked(object sender, EventArgs args)
    {
        _navigationProvider?.PushView<SessionTransferFragment>(true, f => f.Initialise(_sessionGuid));
    }

    /// <summary>
    /// Requests the Scanner permission and, once the request task completes, starts validation only
    /// if the permission is now granted.
    /// </summary>
    private void Validation_Clicked(object sender, EventArgs args)
    {
        var permissionsActivity = _diContext.GetRequiredService<IPermissionsActivity>();
        permissionsActivity.PermissionRequest(BusinessPermissionEnum.Scanner)
            .ContinueWith(_ =>
            {
                if (_permissionProvider.IsGranted(BusinessPermissionEnum.Scanner))
                {
                    TryStartValidation();
                }
            });
    }

    /// <summary>
    /// Permission changes can also start validation, which covers a Scanner grant that arrives
    /// through the topic rather than through the request task above.
    /// </summary>
    [TopicSubscription]
    private void OnPermissionChangedTopic(PermissionChangedTopic topic)
    {
        if (topic.Permission == BusinessPermissionEnum.Scanner)
        {
            TryStartValidation();
        }
    }

    /// <summary>
    /// Registers an empty SessionValidationModel in the contextual provider and opens the
    /// validation page; OnCreateView picks the model up when this page's view is created again.
    /// </summary>
    private void TryStartValidation()
    {
        if (_permissionProvider.IsGranted(BusinessPermissionEnum.Scanner))
        {
            var validationModel = new SessionValidationModel();
            _contextualServiceProvider.ServiceRegister<SessionValidationModel>(validationModel);

            _navigationProvider?.PushView<SessionValidationFragment>(true);
        }
    }

    /// <summary>
    /// SessionExtensionCreateFragment takes its input from the SessionExtensionModel that
    /// OnAddMoreTime registers just before calling this.
    /// </summary>
    void Navigate_Extension()
    {
        _navigationProvider?.PushView<SessionExtensionCreateFragment>(true);
    }

    /// <summary>
    /// Inflates without attaching to the container, as Android requires for fragment views, and
    /// then binds every fixed view field.
    /// </summary>
    View LoadViews(LayoutInflater inflater, ViewGroup container)
    {
        View rootView = inflater.Inflate(LayoutResource, container, false);
        LoadViews(rootView);
        return rootView;
    }

    /// <summary>
    /// Binds each fixed view by its id in the layout; every field used in OnCreateView and
    /// LoadViewData is assigned here.
    /// </summary>
    void LoadViews(View rootView)
    {
        _mainLayout = rootView.FindViewById<LinearLayout>(R.Id.mainLayout);
        _itemconstraint = rootView.FindViewById<ConstraintLayout>(R.Id.itemconstraint);
        _colorView = rootView.FindViewById<View>(R.Id.colorView);
        _icon = rootView.FindViewById<TextView>(R.Id.icon);
        _siteName = rootView.FindViewById<TextView>(R.Id.siteName);
        _siteAddress = rootView.FindViewById<TextView>(R.Id.siteAddress);
        _line1 = rootView.FindViewById<View>(R.Id.line1);
        _dateValue = rootView.FindViewById<TextView>(R.Id.dateValue);
        _line2 = rootView.FindViewById<View>(R.Id.line2);
        _startHeading = rootView.FindViewById<TextView>(R.Id.startHeading);
        _endHeading = rootView.FindViewById<TextView>(R.Id.endHeading);
        _timeListLayout = rootView.FindViewById<LinearLayout>(R.Id.timeListLayout);
        _line3 = rootView.FindViewById<View>(R.Id.line3);
        _costParkingHeading = rootView.FindViewById<TextView>(R.Id.costParkingHeading);
        _costParkingValue = rootView.FindViewById<TextView>(R.Id.costParkingValue);
        _costDiscountHeading = rootView.FindViewById<TextView>(R.Id.costDiscountHeading);
        _costDiscountValue = rootView.FindViewById<TextView>(R.Id.costDiscountValue);
        _costRefundHeading = rootView.FindViewById<TextView>(R.Id.costRefundHeading);
        _costRefundValue = rootView.FindViewById<TextView>(R.Id.costRefundValue);
        _costTotalHeading = rootView.FindViewById<TextView>(R.Id.costTotalHeading);
        _costTotalValue = rootView.FindViewById<TextView>(R.Id.costTotalValue);
        _line4 = rootView.FindViewById<View>(R.Id.line4);
        _vehicleHeading = rootView.FindViewById<TextView>(R.Id.vehicleHeading);
        _vehicleValue = rootView.FindViewById<TextView>(R.Id.vehicleValue);
        _line5 = rootView.FindViewById<View>(R.Id.line5);
        _button1 = rootView.FindViewById<CardView>(R.Id.button1);
        _button1Layout = rootView.FindViewById<ConstraintLayout>(R.Id.button1Layout);
        _button1Icon = rootView.FindViewById<TextView>(R.Id.button1Icon);
        _button1Text = rootView.FindViewById<TextView>(R.Id.button1Text);
        _button2 = rootView.FindViewById<CardView>(R.Id.button2);
        _button2Layout = rootView.FindViewById<ConstraintLayout>(R.Id.button2Layout);
        _button2Icon = rootView.FindViewById<TextView>(R.Id.button2Icon);
        _button2Text = rootView.FindViewById<TextView>(R.Id.button2Text);
    }

    /// <summary>
    /// Sets the toolbar heading from the user's given name, the subheading from the formatted user
    /// id, and a back button, then reloads the session data.
    /// </summary>
    private void View_InitialiseForDisplay()
    {
        _toolBarProvider?.Heading_Set(string.Format(_localisationRepository.Main_Heading, _settingsRepository.User_GivenName));
        _toolBarProvider?.HeadingSub_Set(string.Format(_localisationRepository.Main_SubHeading, _settingsRepository.User_DorriBexId_Formatted));
        _toolBarProvider?.ToolBar_LeftButton(ButtonTypeEnum.Back);

        LoadData();
    }

    /// <summary>
    /// Asks the server to resend the receipt, with a progress message on a background thread. The
    /// server's message is shown in a popup on the UI thread.
    /// </summary>
    void OnResendReceipt()
    {
        _threadManager.RunOnBackgroundThreadWithProgress(_localisationRepository.SessionReceipt_Resend_Progress,
            async _ =>
        {
            HttpCallMobileResult<DorriBex.Common.Mobile.Application.UserLib.Messages.Session.SessionResendReceiptResponse> result;
            // The API call runs inside an AppMinExecTime scope with a one-second value.
            using (new AppMinExecTime(RelativeTimesMs._1Second))
            {
                result = await _apiService.SessionResendReceiptAsync(_sessionGuid);
                // When the result processor rejects the result, the work ends here without a
                // popup.
                if (_resultProcessorProvider.ProcessApiServiceResponseResult(result) == false)
                {
                    return;
                }
            }

            // Android views may only be touched on the UI thread, so the popup is marshalled
            // there.
            await _threadManager.RunOnUiThreadAsync(() =>
            {
                _alertViewFactory.CreateOk(_localisationRepository.SessionReceipt_Resend_PopupTitle, result.Response.Message).Show();
            });
        });
    }

    /// <summary>
    /// Fills a SessionExtensionModel from the stored session, registers it in the contextual
    /// provider, and opens the extension page that uses it.
    /// </summary>
    void OnAddMoreTime()
    {
        var extensionCreateModel = new SessionExtensionModel();
        extensionCreateModel.SessionGuid = _sessionGuid;

        using (IServiceScope scope = _factory.CreateScope())
        {
            IDBRepository iDBRepository = scope.ServiceProvider.GetRequiredService<IDBRepository>();
            // Reads from a scope created only for this method; the scope is disposed when the
            // model has been filled.
            SessionDO session = iDBRepository.Session_Get(extensionCreateModel.SessionGuid);
            extensionCreateModel.Location = session.Location;
            extensionCreateModel.StartDateTime = session.StartTimeLocal;
            // FinishInstant and ExistingFinishDateTime are left unset when the session has no end
            // time.
            if (session.EndTimeUTC.HasValue)
            {
                extensionCreateModel.FinishInstant = session.EndTimeUTC.Value;
            }

            // Extension is only offered for sessions that are not completed, and such a session
            // may have no local end time; then the park-until default is one hour from now.
            if (session.EndTimeLocal.HasValue)
            {
                extensionCreateModel.ExistingFinishDateTime = session.EndTimeLocal.Value;
            }
            // Example: an end time of Monday 23:30 gives 00:30 on Tuesday, so ParkUntil_Time is
            // 00:30 and ParkUntil_Day is Tuesday; seconds are dropped when the LocalTime is built.
            LocalDateTime add = (session.EndTimeLocal ?? _clock.LocalDateTime()).PlusHours(1L);
            extensionCreateModel.ParkFor_DurationType = DurationTypeEnum.Hours;
            extensionCreateModel.ParkUntil_Time = new LocalTime(add.TimeOfDay.Hour, add.TimeOfDay.Minute);
            extensionCreateModel.ParkUntil_Day = add.DayOfWeek;
        }

        // Must be registered before navigating so the extension page can find the model.
        _contextualServiceProvider.ServiceRegister<SessionExtensionModel>(extensionCreateModel);
        Navigate_Extension();
    }

    /// <summary>
    /// With no stored vehicles the user goes straight to adding one; otherwise the vehicle chooser
    /// opens.
    /// </summary>
    void OnChooseVehicle()
    {
        using (IServiceScope scope = _factory.CreateScope())
        {
            IDBRepository iDBRepository = scope.ServiceProvider.GetRequiredService<IDBRepository>();
            if (iDBRepository.Vehicles_Get_Count() == 0)
            {
                SessionVehicleAdd();
                return;
            }

            SessionVehicleChoose();
        }
    }

    /// <summary>
    /// Opens the add-vehicle page; its callback attaches the new vehicle with wasAdd set, so that
    /// page is popped after a successful attach.
    /// </summary>
    void SessionVehicleAdd()
    {
        HideKeyboard();
        _navigationProvider?.PushView<VehicleAddFragment>(true, v =>
        {
            v.AddCallBack = delegate (VehicleGuid g)
            {
                Vehicle_Selected(g.ToGuid(), wasAdd: true);
            };
        });
    }

    /// <summary>
    /// Opens a dialog listing stored vehicles as "DisplayName (Plate)", sorted by display name,
    /// followed by an "Add New" item.
    /// </summary>
    void SessionVehicleChoose()
    {
        HideKeyboard();
        _navigationProvider?.PopupView<SelectDictionaryDialogFragment>(true, c =>
        {
            using (IServiceScope scope = _factory.CreateScope())
            {
                foreach (VehicleDO vehicle in from x in scope.ServiceProvider.GetRequiredService<IDBRepository>().Vehicles_GetAll()
                                              orderby x.DisplayName
                                              select x)
                {
                    c.AddItem(vehicle.Guid.ToGuid(), vehicle.DisplayName + " (" + vehicle.Plate + ")");
                }

                // Guid.Empty marks the "Add New" item; Vehicle_Selected turns that choice into the
                // add-vehicle flow.
                c.AddItem(Guid.Empty, "Add New");
            }

            // Initialise takes the heading, the cancel text and the selection callback; the text
            // argument of the callback is ignored.
            c.Initialise(_localisationRepository.Session_Create_Vehicle_Choose_Heading, _localisationRepository.Session_Create_Vehicle_Choose_Cancel, delegate (Guid guid, string _)
            {
                Vehicle_Selected(guid, wasAdd: false);
            });
        });
    }

    /// <summary>
    /// Routes a choice: Guid.Empty means add a new vehicle, and any other Guid attaches that
    /// vehicle to this session.
    /// </summary>
    private void Vehicle_Selected(Guid vehicleGuid, bool wasAdd)
    {
        if (vehicleGuid == Guid.Empty)
        {
            SessionVehicleAdd();
            return;
        }

        Session_Attach_Vehicle(new VehicleGuid(vehicleGuid), wasAdd);
    }

    /// <summary>
    /// Attaches a vehicle through the API and, on success, updates the local session and reloads
    /// the page. Errors from the server are shown as a popup; exceptions are logged.
    /// </summary>
    private void Session_Attach_Vehicle(VehicleGuid vehicleGuid, bool wasAdd)
    {
        _threadManager.RunOnBackgroundThreadWithProgress(_localisationRepository.Login_Register_Page1_PleaseWait,
            async _ =>
        {
            try
            {
                HttpCallMobileResult<DorriBex.Common.Mobile.Application.UserLib.Messages.Session.SessionAttachVehicleResponse> result;
                using (new AppMinExecTime(RelativeTimesMs._1Second))
                {
                    result = await _apiService.SessionAttachVehicleAsync(_sessionGuid, vehicleGuid);
                    if (_resultProcessorProvider.ProcessApiServiceResponseResult(result) == false)
                    {
                        return;
                    }
                }

                // A non-empty ErrorMessage means the attach was refused, so the local session is
                // left unchanged.
                if (string.IsNullOrEmpty(result.Response.ErrorMessage) == false)
                {
                    await _threadManager.RunOnUiThreadAsync(() =>
                    {
                        _alertViewFactory.CreateOk("", result.Response.ErrorMessage).Show();
                    });
                    return;
                }

                // The local record is updated to match, clearing VehicleRequired so the next load
                // drops the choose-vehicle error card.
                using (IServiceScope scope = _factory.CreateScope())
                {
                    IDBRepository iDBRepository = scope.ServiceProvider.GetRequiredService<IDBRepository>();
                    SessionDO session = iDBRepository.Session_Get(_sessionGuid);
                    session.VehicleRequired = false;
                    session.Vehicle = result.Response.Vehicle;
                    iDBRepository.Save(session);
                }

                // Reload, pop and popup run together on the UI thread; the pop closes the
                // add-vehicle page only when that page started this attach.
                await _threadManager.RunOnUiThreadAsync(() =>
                {
                    LoadData();
                    if (wasAdd)
                    {
                        _navigationProvider?.Pop();
                    }
                    _alertViewFactory.CreateOk("", result.Response.Message).Show();
                });
            }
            catch (System.Exception ex)
            {
                // Only the exception message is logged; the user sees no popup for an exception.
                _generalLogger.LogError("API call to Attach session failed with {Exception}", ex.Message);
            }            
        });

    }

    /// <summary>
    /// Sends scanned validation data for this session to the server and shows a success or failure
    /// popup with the server's message.
    /// </summary>
    private void ProcessValidationResult(SessionValidationModel validationModel)
    {
        // An empty ValidationData means nothing was captured, so no call is made.
        if (string.IsNullOrEmpty(validationModel.ValidationData))
        {
            return;
        }

        _threadManager.RunOnBackgroundThreadWithProgress(_localisationRepository.Validation_Progress,
            async _ =>
        {
            try
            {
                HttpCallMobileResult<DorriBex.Common.Mobile.Application.UserLib.Messages.ParkingValidation.ParkingValidationResponse> result;
                using (new AppMinExecTime(RelativeTimesMs._1Second))
                {
                    result = await _apiService.ValidateParkingAsync(validationModel.ValidationData, _sessionGuid);
                    if (_resultProcessorProvider.ProcessApiServiceResponseResult(result) == false)
                    {
                        return;
                    }
                }

                await _threadManager.RunOnUiThreadAsync(() =>
                {
                    // Both outcomes show the server's message; only the popup title differs.
                    if (result.Response.Success)
                    {
                        _alertViewFactory.CreateOk(_localisationRepository.Session_Validation_Success_Title, result.Response.Message).Show();
                    }
                    else
                    {
                        _alertViewFactory.CreateOk(_localisationRepository.Session_Validation_Failed_Title, result.Response.Message).Show();
                    }
                });
            }
            catch (System.Exception ex)
            {
                _generalLogger.LogError("API call to ValidateParkingAsync failed with {Exception}", ex.Message);
            }
        });
    }

    /// <summary>
    /// Retries payment for this session through the API. On success it clears the local
    /// PaymentInvalid flag and reloads, so the payment error card disappears.
    /// </summary>
    private void OnPaymentMake()
    {
        _threadManager.RunOnBackgroundThreadWithProgress(_localisationRepository.Login_Register_Page1_PleaseWait,
            async _ =>
        {
            try
            {
                HttpCallMobileResult<DorriBex.Common.Mobile.Application.UserLib.Messages.Session.SessionPaymentRetryResponse> result;
                using (new AppMinExecTime(RelativeTimesMs._1Second))
                {
                    result = await _apiService.SessionPaymentRetryAsync(_sessionGuid);
                    if (_resultProcessorProvider.ProcessApiServiceResponseResult(result) == false)
                    {
                        return;
                    }
                }

                // Error set on the response means the retry did not succeed; the message is shown
                // and the local record is left unchanged.
                if (result.Response.Error)
                {
                    await _threadManager.RunOnUiThreadAsync(() =>
                    {
                        _alertViewFactory.CreateOk("", result.Response.Message).Show();
                    });
                    return;
                }

                using (IServiceScope scope = _factory.CreateScope())
                {
                    IDBRepository iDBRepository = scope.ServiceProvider.GetRequiredService<IDBRepository>();
                    SessionDO session = iDBRepository.Session_Get(_sessionGuid);
                    session.PaymentInvalid = false;
                    iDBRepository.Save(session);
                }

                await _threadManager.RunOnUiThreadAsync(() =>
                {
                    LoadData();
                    _alertViewFactory.CreateOk("", result.Response.Message).Show();
                });
            }
            catch (System.Exception ex)
            {
                _generalLogger.LogError("API call to MakePayment failed with {Exception}", ex.Message);
            }
        });
    }

    /// <summary>
    /// Builds a ViewData snapshot for the session and, when present, its group, then renders it
    /// through LoadViewData. It also raises _sessionSyncLevel to the highest SyncLevel among those
    /// sessions.
    /// </summary>
    private void LoadData()
    {
        var data = new ViewData();
        using (IServiceScope scope = _factory.CreateScope())
        {
            IDBRepository iDBRepository = scope.ServiceProvider.GetRequiredService<IDBRepository>();
            var sessions = new List<SessionDO>();
            // When the session is missing, an error popup is shown and the existing views are left
            // as they were.
            SessionDO? session = iDBRepository.Session_Get(_sessionGuid);
            if (session == null)
            {
                _alertViewFactory.CreateOk(_localisationRepository.Error_Title, _localisationRepository.Session_NotFound).Show();
                return;
            }

            // The site may be null; DiscountType then stays null and the validation card uses its
            // localised label.
            SiteDO? site = iDBRepository.Site_Get(session.SiteGuid);

            var now = _clock.LocalDateTime();
            // ReferenceDate is today's local date, used for relative date text here and in the
            // history view.
            data.ReferenceDate = now.Date;

            data.Location = session.Location;
            data.DiscountType = site?.DiscountName;
            data.Address = session.Address!;
            // NiceDate formats the start date relative to today using the session date format.
            data.Date = session.StartTimeLocal.Date.NiceDate(data.ReferenceDate, _localisationRepository.Session_Date_Format, _localisationRepository);
            data.HasEndTime = session.EndTimeLocal.HasValue;
            // A grouped session shows every session in its group, in start order; a group Guid
            // equal to SessionGroupGuid.Empty is treated as no group.
            if (session.GroupGuid.HasValue && session.GroupGuid.Value != SessionGroupGuid.Empty)
            {
                sessions.AddRange(iDBRepository.Sessions_GetFor_GroupGuid(session.GroupGuid.Value));
                foreach (SessionDO item in from x in sessions
                                           orderby x.StartTimeLocal
                                           select x)
                {
                    ViewData.SessionTime sessionTime = new ViewData.SessionTime();
                    sessionTime.StartTime = item.StartTimeLocal.TimeOfDay.ToString(_localisationRepository.Time_Format, null);
                    if (item.EndTimeLocal.HasValue)
                    {
                        sessionTime.FinishTime = item.EndTimeLocal!.Value.TimeOfDay.ToString(_localisationRepository.Time_Format, null);
                    }

                    data.SessionTimes.Add(sessionTime);
                    // HasEndTime ends up true only when every session in the group has an end
                    // time.
                    if (item.EndTimeLocal.HasValue == false)
                    {
                        data.HasEndTime = false;
                    }
                }
            }
            else
            {
                // An ungrouped session contributes one time row, and the list of sessions holds
                // just that session.
                ViewData.SessionTime sessionTime = new ViewData.SessionTime();
                sessionTime.StartTime = session.StartTimeLocal.TimeOfDay.ToString(_localisationRepository.Time_Format, null);
                if (session.EndTimeLocal.HasValue)
                {
                    sessionTime.FinishTime = session.EndTimeLocal!.Value.TimeOfDay.ToString(_localisationRepository.Time_Format, null);
                }

                data.SessionTimes.Add(sessionTime);
                sessions.Add(session);
            }

            // Keeps the highest non-null SyncLevel seen, which OnSessionsChanged later compares
            // against.
            foreach (SessionDO sessionDO in sessions)
            {
                if (sessionDO.SyncLevel != null)
                {
                    if (_sessionSyncLevel == null)
                    {
                        _sessionSyncLevel = sessionDO.SyncLevel;
                    }
                    else if (sessionDO.SyncLevel.Value > _sessionSyncLevel.Value)
                    {
                        _sessionSyncLevel = sessionDO.SyncLevel;
                    }
                }
            }

            // Costs are summed only when every session has ended.
            if (data.HasEndTime)
            {
                // Payer amounts are used when any session has one; sessions without a value add
                // zero. Example: payer amounts 4.00 and null with refunds 1.00 and null give Gross
                // 4.00 and Refund 1.00.
                if (sessions.Any(x => x.PayerAmountGross != null))
                {
                    data.Refund = sessions.Sum(x => x.PayerRefundGross.GetValueOrDefault());
                    data.Gross = sessions.Sum(x => x.PayerAmountGross.GetValueOrDefault());
                    // Discount details come from a single session only; a group of several shows
                    // totals without a discount row.
                    if (sessions.Count == 1)
                    {
                        data.DiscountAmount = session.DiscountAmount;
                        data.DiscountName = session.DiscountName.NullIfWhiteSpace();
                        data.DiscountCalcText = session.DiscountCalcText.NullIfWhiteSpace();
                    }
                }
                else
                {
                    // With no payer amounts, Gross is the plain sum of Amount, for example 3.50
                    // plus 2.00 gives 5.50.
                    data.Gross = sessions.Sum(x => x.Amount);
                }
            }
            else if (sessions.Count == 1)
            {
                // An open single session has no Gross, but can still show its discount name and
                // calculation text.
                data.DiscountName = session.DiscountName.NullIfWhiteSpace();
                data.DiscountCalcText = session.DiscountCalcText.NullIfWhiteSpace();
            }

            // Duplicate vehicle names are shown once, for example "A, B" from sessions with A, B
            // and A.
            if (sessions.Any(x => string.IsNullOrEmpty(x.Vehicle) == false))
            {
                data.Vehicles = string.Join(", ", (from x in sessions
                                                   where string.IsNullOrEmpty(x.Vehicle) == false
                                                   select x.Vehicle).Distinct().ToArray());
            }

            // On-street sessions count as completed once their local end time has passed;
            // off-street sessions count as completed as soon as they have an end time.
            data.IsOnStreet = session.IsOnStreet;
            if (session.IsOnStreet)
            {
                if (session.EndTimeLocal.HasValue && now > session.EndTimeLocal.GetValueOrDefault())
                {
                    data.IsCompleted = true;
                }

                if (data.IsCompleted)
                {
                    if (session.ZoneGuid.HasValue)
                    {
                        if (session.VehicleGuid.HasValue)
                        {
                            // Park-again needs both a zone and a vehicle on the completed session;
                            // a missing flag counts as false.
                            data.CanParkAgain = session.CanParkAgain.GetValueOrDefault();
                            data.ZoneGuid = session.ZoneGuid.Value;
                            data.VehicleGuid = session.VehicleGuid.Value;
                        }
                    }
                }
                else
                {
                    // A missing CanExtend flag counts as true, so an active on-street session
                    // offers add more time by default.
                    data.CanExtend = session.CanExtend.GetValueOrDefault(true);
                }
            }
            else
            {
                if (session.EndTimeLocal.HasValue)
                {
                    data.IsCompleted = true;
                }

                // Off-street sessions never offer extend or park-again.
                data.CanParkAgain = false;
                data.CanExtend = false;
            }

            // The vehicle-required card appears only when the session's site is found, since its
            // instructions come from the site.
            if (sessions.Any(x => x.VehicleRequired))
            {
                SiteDO? vehicleSite = iDBRepository.Site_Get(session.SiteGuid);
                if (vehicleSite != null)
                {
                    data.VehicleMessage = vehicleSite.SessionVehicleRequiredInstructions;
                    data.VehicleRequired = true;
                }
            }

            // One session with PaymentInvalid set is enough to show the payment error card.
            data.PaymentInvalid = sessions.Any(x => x.PaymentInvalid.GetValueOrDefault());
            foreach (SessionDO eventSession in sessions)
            {
                data.Events.AddRange(eventSession.Events);
            }

            // Event details may contain the placeholder {DiscountName}, which is replaced with the
            // site's discount name or with the literal "Discount".
            foreach (SessionEventExData sessionEvent in data.Events)
            {
                if (sessionEvent.Details.Contains("{DiscountName}"))
                {
                    if (string.IsNullOrEmpty(data.DiscountType) == false)
                    {
                        sessionEvent.Details = sessionEvent.Details.Replace("{DiscountName}", data.DiscountType);
                    }
                    else
                    {
                        sessionEvent.Details = sessionEvent.Details.Replace("{DiscountName}", "Discount");
                    }
                }
            }

            foreach (SessionDO addOnSession in sessions)
            {
                data.AddOns.AddRange(addOnSession.AddOns);
            }

            // Expired panels are skipped by comparing Expiry with the clock's current instant;
            // panels with no expiry are always kept.
            foreach (SessionDO panelSession in sessions)
            {
                foreach (SessionPanelExData panelData in panelSession.Panels)
                {
                    if (panelData.Expiry.HasValue && panelData.Expiry.GetValueOrDefault() < _clock.GetCurrentInstant())
                    {
                        continue;
                    }

                    // Each stored panel is turned into a new SessionPanelModel; its messages are
                    // copied key by key and its parameters wrapped one by one.
                    var add = new SessionPanelModel();
                    add.Color = panelData.Color;
                    add.Icon = panelData.Icon;
                    add.Heading = panelData.Heading;
                    add.Message = new LocalisedMessageModel();
                    foreach (KeyValuePair<string, string> message in panelData.Message.Messages)
                    {
                        add.Message.Messages[message.Key] = message.Value;
                    }

                    foreach (var parameter in panelData.Message.Parameters)
                    {
                        add.Message.Parameters.Add(new LocalisedMessageParameterModel(parameter));
                    }

                    data.Panels.Add(add);
                }
            }

            // Add-ons are sorted by text and history is sorted newest first, ready for their
            // views.
            data.AddOns = data.AddOns.OrderBy((x) => x.Text).ToList();
            data.Events = data.Events.OrderByDescending((x) => x.DateTime).ToList();
        }

        // Runs outside the using block, after the scope has been disposed, and only when the
        // session was found.
        LoadViewData(data);
    }

    /// <summary>
    /// Runs when the sessions topic is published. It reads the session or its group from a fresh
    /// scope, looks for a SyncLevel above the one LoadData last recorded, and reloads on the UI
    /// thread, where LoadData also raises _sessionSyncLevel.
    /// </summary>
    [TopicSubscription]
    private void OnSessionsChanged(SessionsChangedTopic _)
    {
        // Holds a session's SyncLevel when it is above the stored level, or any non-null level
        // when none has been stored yet.
        ulong? newvalue = null;
        using (IServiceScope scope = _factory.CreateScope())
        {
            IDBRepository iDBRepository = scope.ServiceProvider.GetRequiredService<IDBRepository>();
            var sessions = new List<SessionDO>();
            SessionDO? session = iDBRepository.Session_Get(_sessionGuid);
            if (session == null)
            {
                // The session is gone from the repository, so nothing is reloaded.
                return;
            }

            if (session.GroupGuid.HasValue)
            {
                sessions.AddRange(iDBRepository.Sessions_GetFor_GroupGuid(session.GroupGuid.Value));
            }
            else
            {
                sessions.Add(session);
            }

            foreach (SessionDO sessionDO in sessions)
            {
                if (sessionDO.SyncLevel != null)
                {
                    if (_sessionSyncLevel == null)
                    {
                        newvalue = sessionDO.SyncLevel;
                    }
                    else
                    {
                        if (sessionDO.SyncLevel.Value > _sessionSyncLevel.Value)
                        {
                            newvalue = sessionDO.SyncLevel;
                        }
                    }
                }
            }
        }

        if (newvalue <= _sessionSyncLevel)
        {
            return;
        }

        // Topics may arrive off the UI thread, and LoadData touches views, so it is posted to the
        // UI thread.
        _threadManager.RunOnUiThread(() =>
        {
            LoadData();
        });
    }

    /// <summary>
    /// Display-ready snapshot built by LoadData and consumed once by LoadViewData; strings are
    /// already formatted and flags already resolved.
    /// </summary>
    class ViewData
    {
        public bool HasEndTime;
        public bool IsOnStreet;
        public LocalDate ReferenceDate;
        public bool VehicleRequired;
        public bool PaymentInvalid;
        public bool IsCompleted;
        public bool CanExtend;
        public bool CanParkAgain;
        public ZoneGuid ZoneGuid;
        public VehicleGuid VehicleGuid;
        /// <summary>
        /// Gross stays null until every session has ended; LoadViewData then shows the
        /// null-currency text.
        /// </summary>
        public double? Gross;
        public double? Refund;

        /// <summary>
        /// Set only when a single ended session has payer amounts; a zero or null amount means a
        /// name-only discount.
        /// </summary>
        public double? DiscountAmount { get; set; }

        public string DiscountName { get; set; }

        public string DiscountCalcText { get; set; }

        /// <summary>
        /// The site's discount name, used as the validation button label and in the {DiscountName}
        /// event placeholder.
        /// </summary>
        public string DiscountType { get; set; }

        public string Location = "";
        public string Address = "";
        public string Date = "";

        public string Vehicles = "";

        public List<SessionEventExData> Events = new();

        public List<SessionAddOnExData> AddOns = new();

        /// <summary>
        /// Read-only reference, but LoadData adds to it; the lists not marked readonly are replaced
        /// by their sorted copies.
        /// </summary>
        public readonly List<SessionPanelModel> Panels = new();

        public string VehicleMessage = "";

        public readonly List<SessionTime> SessionTimes = new();

        /// <summary>
        /// One row of start and finish times, already formatted with the localised time format.
        /// </summary>
        public class SessionTime
        {
            public string StartTime = "";
            /// <summary>
            /// Left null when the session has no end time.
            /// </summary>
            public string FinishTime;
        }
    }
}
