/*
 * Drives the home screen of the Android app. It lists recent sessions, routes the user to
 * on-street zone parking, and offers a manual "open" button that scans for nearby Bluetooth
 * devices and asks the business service to open the one the user picks. Click and timer handlers
 * are attached in OnResume and detached in OnPause. Topic subscriptions refresh the list, the
 * error heading and the on-street button. The open flow runs from the click checks, through a
 * permission chain, to OpenProcess. It then goes either straight to a device picker or through a
 * 5-second scan timer, and ends in OnManualOpenResult or the timeout, both of which re-enable the
 * button. List loading runs on a background thread, and every view update is marshalled back to
 * the UI thread.
 */
using Android.App;
using Android.OS;
using Android.Views;
using Android.Widget;
using AndroidX.ConstraintLayout.Widget;
using AndroidX.RecyclerView.Widget;
using AndroidX.SwipeRefreshLayout.Widget;
using Com.Google.Android.Play.Core.Review;
using Microsoft.Extensions.DependencyInjection;
using Microsoft.Extensions.Logging;
using NodaTime;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using System.Timers;
using Timer = System.Timers.Timer;
using DorriBex.Common.Mobile.Application.UserLib.Enumerations;
using DorriBex.Common.Mobile.Application.UserLib.Guids;
using DorriBex.Mobile.Application.User.BusinessLib.Enumerations;
using DorriBex.Mobile.Application.User.BusinessLib.Interfaces;
using DorriBex.Mobile.Application.User.Common;
using DorriBex.Mobile.Application.User.Common.DAL.DO;
using DorriBex.Mobile.Application.User.Common.Enumerations;
using DorriBex.Mobile.Application.User.Common.Interfaces;
using DorriBex.Mobile.Application.User.Common.Models.OnStreet;
using DorriBex.Mobile.Application.User.Common.Models.Session;
using DorriBex.Mobile.Application.User.Common.Topics;
using DorriBex.Mobile.Application.User.CommonLib.Abstractions.Enumerations;
using DorriBex.Mobile.Application.User.CommonLib.Abstractions.Logging;
using DorriBex.Mobile.Application.User.CommonLib.Abstractions.Topics;
using DorriBex.Mobile.Application.User.Droid.Activities.Base;
using DorriBex.Mobile.Application.User.Droid.Activities.OnStreet;
using DorriBex.Mobile.Application.User.Droid.Activities.Session;
using DorriBex.Mobile.Application.User.Droid.Adapters;
using DorriBex.Mobile.CommonLib.Attributes;
using DorriBex.Mobile.CommonLib.Droid.Extensions;
using DorriBex.Mobile.CommonLib.Droid.Interfaces;
using DorriBex.Mobile.CommonLib.Extensions;
using DorriBex.Mobile.CommonLib.Interfaces;

namespace DorriBex.Mobile.Application.User.Droid.Activities;

/// <summary>
/// Also acts as the SwipeRefreshLayout listener, so a pull-to-refresh gesture lands in OnRefresh.
/// </summary>
public class HomeFragment : FragmentBase, SwipeRefreshLayout.IOnRefreshListener
{
    /// <summary>
    /// Layout inflated by LoadViews; it must contain every view id looked up there.
    /// </summary>
    public static int LayoutResource = Resource.Layout.HomeFragment;

    [Inject] protected readonly IPermissionProvider _permissionProvider;
    [Inject] protected readonly IAppPermissions _appPermissions;

    private SessionListAdapter _adapter;

    private SwipeRefreshLayout _swipeRefresh;
    private ConstraintLayout _constraintLayout;
    private ConstraintLayout _errorHeading;
    private TextView _errorIcon;
    private TextView _errorAccelerator;
    private TextView _errorText;

    private AndroidX.CardView.Widget.CardView _openButton;
    private TextView _openIconLeft;
    private TextView _openIconRight;
    private TextView _openText;

    private AndroidX.CardView.Widget.CardView _onStreetButton;
    private TextView _onStreetIcon;
    private TextView _onStreetAccelerator;
    private TextView _onStreetText;

    private TextView _line;
    private TextView _topPadding;

    private RecyclerView _mainTable;
    private TextView _emptyTextView;

    [Inject] protected readonly IServiceScopeFactory _factory;
    [Inject] protected readonly ILocationServicesController _locationServicesController;
    [Inject] protected readonly IBluetoothController _bluetoothController;
    [Inject] protected readonly IBluetoothLogger _bluetoothLogger;
    [Inject] protected readonly IPlatformService _platformService;
    [Inject] protected readonly IBusinessService _businessService;
    [Inject] protected readonly ISessionSyncService _sessionSyncService;
    [Inject] protected readonly IApiService _apiService;
    [Inject] protected readonly ILogger _logger;
    [Inject] protected readonly INativeSettingsManager _nativeSettingsManager;
    [Inject] protected readonly IProgressViewFactory _progressViewFactory;
    [Inject] protected readonly IClock _clock;

    /// <summary>
    /// Progress view shown while a fresh scan runs; OpenButtonEnable and DelayedOpenClick hide it
    /// and set it back to null.
    /// </summary>
    private DorriBex.Mobile.CommonLib.Abstractions.Interfaces.IProgressView _delayedProgressView;

    /// <summary>
    /// Set when the status polling loop starts and cleared in OnStop, which makes the loop exit on
    /// its next check.
    /// </summary>
    private bool _monitoring;

    /// <summary>
    /// Re-enables the open button 5 s after an open attempt if no result topic arrives first;
    /// OpenButtonEnable stops it.
    /// </summary>
    private System.Timers.Timer _openTimeOutTimer;

    /// <summary>
    /// Gives a freshly started Bluetooth scan 5 s to find devices before DelayedOpenClick shows the
    /// picker or a not-found alert.
    /// </summary>
    private System.Timers.Timer _delayedOpenClickTimer;

    public override PageEnum TabSelected => PageEnum.Home;

    public HomeFragment() : base()
    {
    }

    /// <summary>
    /// Runs once per view creation. It binds views, builds the adapter and creates both timers with
    /// 5000 ms intervals, but leaves event wiring to OnResume.
    /// </summary>
    public override View OnCreateView(LayoutInflater inflater, ViewGroup container, Bundle savedInstanceState)
    {
        View view = LoadViews(inflater, container);

        _mainTable.SetLayoutManager(new LinearLayoutManager(Context));
        _mainTable.SetItemAnimator(new DefaultItemAnimator());

        // The adapter is attached to the RecyclerView only while resumed (OnResume/OnPause), but
        // it lives as long as the fragment so DataReload can keep feeding it.
        _adapter = new SessionListAdapter(OnItemClick, _localisationRepository, _clock, _threadManager);
        _adapter.RegisterEmptyMessage(_emptyTextView, _localisationRepository.Sessions_History_No_Sessions);

        _swipeRefresh.SetOnRefreshListener(this);

        // Only the interval is set here. The timers stay stopped until OpenProcess or
        // DelayedOpenClick starts them, and their Elapsed handlers are bound in OnResume.
        _openTimeOutTimer = new Timer();
        _openTimeOutTimer.Interval = 5000;
        _delayedOpenClickTimer = new Timer();
        _delayedOpenClickTimer.Interval = 5000;

        _openText.Text = _localisationRepository.ManualOpen_Button_Text;
        _onStreetText.Text = _localisationRepository.OnStreet_Start_Button;

        View_Created();

        return view;
    }

    /// <summary>
    /// Each handler added here is removed in OnPause. Keeping the two in step stops a button press
    /// from firing twice after several resume/pause cycles.
    /// </summary>
    public override void OnResume()
    {
        base.OnResume();

        _mainTable.SetAdapter(_adapter);

        _errorHeading.Click += _errorHeading_Click;

        _onStreetButton.Click += _onStreetButton_Click;
        _openButton.Click += _openButton_Click;

        if (_delayedOpenClickTimer != null)
            _delayedOpenClickTimer.Elapsed += _delayedOpenClickTimer_Elapsed;

        if (_openTimeOutTimer != null)
            _openTimeOutTimer.Elapsed += _openTimeOutTimer_Elapsed;

        // Refreshes headings, monitoring, the error banner and the on-street button, then reloads
        // sessions, on every resume.
        View_InitialiseForDisplay();
    }

    /// <summary>
    /// Closes every activity in the task and then kills this app's own process.
    /// </summary>
    private void Restart()
    {
        Activity?.FinishAffinity();
        Android.OS.Process.KillProcess(Android.OS.Process.MyPid());
    }

    /// <summary>
    /// Clears the SessionCreateModel and ZoneInfoModel registrations in the DI context before
    /// pushing the zone map.
    /// </summary>
    private void _onStreetButton_Click(object sender, EventArgs e)
    {
        _diContext.ServiceUnRegister<SessionCreateModel>();
        _diContext.ServiceUnRegister<ZoneInfoModel>();

        _navigationProvider?.PushView<ZoneMapFragment>(true, _ =>
        {
        });
    }

    /// <summary>
    /// Undoes OnResume's wiring in the same pairs. It also detaches the adapter so the RecyclerView
    /// lets go of it while the fragment is not visible.
    /// </summary>
    public override void OnPause()
    {
        base.OnPause();

        _errorHeading.Click -= _errorHeading_Click;

        _onStreetButton.Click -= _onStreetButton_Click;
        _openButton.Click -= _openButton_Click;

        if (_openTimeOutTimer != null)
            _openTimeOutTimer.Elapsed -= _openTimeOutTimer_Elapsed;

        if (_delayedOpenClickTimer != null)
            _delayedOpenClickTimer.Elapsed -= _delayedOpenClickTimer_Elapsed;

        _mainTable.SetAdapter(null);
    }

    /// <summary>
    /// Clearing the flag ends the StartMonitoring loop after its current delay; the next OnResume
    /// restarts it through View_InitialiseForDisplay.
    /// </summary>
    public override void OnStop()
    {
        base.OnStop();

        _monitoring = false;
    }

    private void _errorHeading_Click(object sender, EventArgs e)
    {
        _navigationProvider?.PopupView<SettingErrorDialogFragment>(true, _ =>
        {
        });
    }

    /// <summary>
    /// Opens the detail page for the tapped session, passing its Guid through the fragment's
    /// Initialise callback.
    /// </summary>
    private void OnItemClick(object sender, SessionModel item)
    {
        _navigationProvider?.PushView<SessionDetailFragment>(true, f => 
        { 
            f.Initialise(item.Guid); 
        });
    }

    /// <summary>
    /// Shows the fixed "No Sessions" text when the adapter is empty and hides it otherwise.
    /// </summary>
    public void AdapterChanged()
    {
        if (_adapter.ItemCount == 0)
        {
            _emptyTextView.Visibility = ViewStates.Visible;
            _emptyTextView.Text = "No Sessions";
        }
        else
            _emptyTextView.Visibility = ViewStates.Gone;
    }

    /// <summary>
    /// Methods marked TopicSubscription react to published topics. Those that touch views either go
    /// through RunOnUiThread themselves or call a helper that does.
    /// </summary>
    [TopicSubscription]
    private void OnPermissionChangedTopic(PermissionChangedTopic a)
    {
        UpdateErrorHeading();
    }

    private void Error_Show()
    {
        _errorHeading.Visibility = ViewStates.Visible;
    }

    private void Error_Hide()
    {
        _errorHeading.Visibility = ViewStates.Gone;
    }

    /// <summary>
    /// Shows the on-street button and divider line, or the top padding instead, depending on the
    /// user's on-street setting. The work is posted to the UI thread because UserChangedTopic may
    /// arrive on another thread.
    /// </summary>
    private void UpdateOnStreet()
    {
        _threadManager.RunOnUiThread(() =>
        {
            if (_settingsRepository.User_ShowOnStreet)
            {
                _onStreetButton.Visibility = ViewStates.Visible;
                _line.Visibility = ViewStates.Visible;
                _topPadding.Visibility = ViewStates.Gone;
            }
            else
            {
                _onStreetButton.Visibility = ViewStates.Gone;
                _line.Visibility = ViewStates.Gone;
                _topPadding.Visibility = ViewStates.Visible;
            }
        });
    }

    /// <summary>
    /// Checks the preconditions in a fixed order and shows only the first failing alert: card, then
    /// Bluetooth on, then location services permitted. Only when all pass does it run the
    /// permission chain.
    /// </summary>
    private void _openButton_Click(object sender, EventArgs e)
    {
        bool cardRequired = false;
        // Externally registered users always get the card-required alert here, even if a card is
        // stored.
        if (_settingsRepository.User_RegistrationState == UserRegistrationStateEnum.External)
            cardRequired = true;

        // A short-lived DI scope supplies the repository just for this check and is disposed
        // straight after.
        using (var scope = _factory.CreateScope())
        {
            IDBRepository repository = scope.ServiceProvider.GetRequiredService<IDBRepository>();
            if (!repository.CreditCard_Exists())
                cardRequired = true;
        }

        if (cardRequired)
        {
            _alertViewFactory.CreateOk(
                _localisationRepository.PushIt_CreditCard_Required_Alert_Heading, 
                _localisationRepository.PushIt_CreditCard_Required_Alert_Message).Show();
        }
        else if (_bluetoothController.State_Get() != BluetoothStateEnum.On)
        {
            _alertViewFactory.CreateOk(
                _localisationRepository.PushIt_Bluetooth_Required_Alert_Heading, 
                _localisationRepository.PushIt_Bluetooth_Required_Alert_Message).Show();
        }
        else if (_locationServicesController.State_Get() != LocationServicesStateEnum.Permitted)
        {
            _alertViewFactory.CreateOk(
                _localisationRepository.PushIt_Location_Required_Alert_Heading, 
                _localisationRepository.PushIt_Location_Required_Alert_Message).Show();
        }
        else
        {
            // Chains the runtime permission requests: Bluetooth scanning is asked first, coarse
            // location only once that is granted, and OpenProcess only once both are granted.
            RequestBluetoothPermission(() => RequestLocationPermission(() => OpenProcess()));
        }
    }

    private void OpenButtonEnable_Set(bool enable)
    {
        _openButton.Enabled = enable;
    }

    /// <summary>
    /// Runs grantedAction at once if the Bluetooth scanning permission is already held. Otherwise
    /// it asks for it and, on refusal, offers to open the system settings app instead of running
    /// the action.
    /// </summary>
    private void RequestBluetoothPermission(Action grantedAction)
    {
        if (_permissionProvider.IsGranted(BusinessPermissionEnum.BluetoothScanning))
        {
            grantedAction();
        }
        else
        {
            _diContext.GetRequiredService<Interfaces.IPermissionsActivity>()
            .PermissionRequest(BusinessPermissionEnum.BluetoothScanning)
            .ContinueWith(e =>
            {
                // ContinueWith may resume off the UI thread, so both the granted action and the
                // alert are posted back to it.
                _threadManager.RunOnUiThread(() =>
                {
                    if (e.Result == true)
                    {
                        grantedAction();
                    }
                    else
                    {
                        _alertViewFactory.CreateYesNo(
                            _localisationRepository.PushIt_Nearby_Permission_Required_Alert_Heading,
                            _localisationRepository.PushIt_Nearby_Permission_Required_Alert_Message,
                            () => _nativeSettingsManager.LaunchSettingsApp(Activity)).Show();
                    }
                });
            });
        }
    }

    /// <summary>
    /// Same pattern as RequestBluetoothPermission, for coarse location, with location-specific
    /// alert text.
    /// </summary>
    private void RequestLocationPermission(Action grantedAction)
    {
        if (_permissionProvider.IsGranted(BusinessPermissionEnum.CoarseLocation))
        {
            grantedAction();
        }
        else
        {
            _diContext.GetRequiredService<Interfaces.IPermissionsActivity>()
            .PermissionRequest(BusinessPermissionEnum.CoarseLocation)
            .ContinueWith(e =>
            {
                _threadManager.RunOnUiThread(() =>
                {
                    if (e.Result == true)
                    {
                        grantedAction();
                    }
                    else
                    {
                        _alertViewFactory.CreateYesNo(
                            _localisationRepository.PushIt_Location_Permission_Required_Alert_Heading,
                            _localisationRepository.PushIt_Location_Permission_Required_Alert_Message,
                            () => _nativeSettingsManager.LaunchSettingsApp(Activity)).Show();
                    }
                });
            });
        }
    }

    /// <summary>
    /// Asks for an in-app review at most once every 14 days. For example, if LastReview is day 0, a
    /// call on day 10 does nothing and a call on day 15 goes ahead.
    /// </summary>
    private void DoReview()
    {
        if (_settingsRepository.LastReview < _clock.GetCurrentInstant().Minus(Duration.FromDays(14)))
        {
            // LastReview is stamped before the review flow is requested, so the 14-day window
            // counts from the request whether or not the flow completes.
            _settingsRepository.LastReview = _clock.GetCurrentInstant();

            var reviewManager = ReviewManagerFactory.Create(Context);

            reviewManager.RequestReviewFlow().AddOnCompleteListener(new OnCompleteListener(task =>
            {
                if (task.IsSuccessful)
                {
                    ReviewInfo reviewInfo = (ReviewInfo)task.Result;
                    reviewManager.LaunchReviewFlow(Activity, reviewInfo).AddOnCompleteListener(new OnCompleteListener(flowTask =>
                    {
                    }));
                }
            }));
        }
    }

    /// <summary>
    /// Inflates without attaching to the container, as onCreateView requires, then resolves all
    /// child views.
    /// </summary>
    private View LoadViews(LayoutInflater inflater, ViewGroup container)
    {
        View rootView = inflater.Inflate(LayoutResource, container, false);
        LoadViews(rootView);
        return rootView;
    }

    /// <summary>
    /// Adapter that lets a lambda be passed where the Play Core tasks API expects a Java
    /// IOnCompleteListener object.
    /// </summary>
    private class OnCompleteListener : Java.Lang.Object, Com.Google.Android.Play.Core.Tasks.IOnCompleteListener
    {
        private readonly Action<Android.Gms.Tasks.Task> _onComplete;

        public OnCompleteListener(Action<Android.Gms.Tasks.Task> onComplete)
        {
            _onComplete = onComplete;
        }

        public void OnComplete(Com.Google.Android.Play.Core.Tasks.Task p0)
        {
        }
    }

    /// <summary>
    /// Every view field used elsewhere is assigned here. It must run before any of them is touched,
    /// which OnCreateView guarantees.
    /// </summary>
    private void LoadViews(View rootView)
    {
        _swipeRefresh = rootView.FindViewById<SwipeRefreshLayout>(Resource.Id.swipeRefresh);
        _constraintLayout = rootView.FindViewById<ConstraintLayout>(Resource.Id.constraintLayout_Address);
        _errorHeading = rootView.FindViewById<ConstraintLayout>(Resource.Id.constraint_error);
        _errorIcon = rootView.FindViewById<TextView>(Resource.Id.icon_error);
        _errorAccelerator = rootView.FindViewById<TextView>(Resource.Id.constraint_error_button);
        _errorText = rootView.FindViewById<TextView>(Resource.Id.text_error);

        _openButton = rootView.FindViewById<AndroidX.CardView.Widget.CardView>(Resource.Id.layout_open_button);
        _openIconLeft = rootView.FindViewById<TextView>(Resource.Id.open_icon_left);
        _openIconRight = rootView.FindViewById<TextView>(Resource.Id.open_icon_right);
        _openText = rootView.FindViewById<TextView>(Resource.Id.open_button_text);

        _onStreetButton = rootView.FindViewById<AndroidX.CardView.Widget.CardView>(Resource.Id.layout_onstreet_button);
        _onStreetIcon = rootView.FindViewById<TextView>(Resource.Id.onstreet_icon_thirdparty);
        _onStreetAccelerator = rootView.FindViewById<TextView>(Resource.Id.constraint_onstreet_button);
        _onStreetText = rootView.FindViewById<TextView>(Resource.Id.onstreet_button_text);

        _line = rootView.FindViewById<TextView>(Resource.Id.view_line);
        _topPadding = rootView.FindViewById<TextView>(Resource.Id.view_toppadding);

        _mainTable = rootView.FindViewById<RecyclerView>(Resource.Id.recyclerview);
        _emptyTextView = rootView.FindViewById<TextView>(Resource.Id.empty_text_view);
    }

    private void View_Created()
    {
    }

    /// <summary>
    /// Sets the toolbar heading from the user's given name and the subheading from the formatted
    /// user id.
    /// </summary>
    private void View_InitialiseForDisplay()
    {
        _toolBarProvider?.Heading_Set(string.Format(_localisationRepository.Main_Heading, _settingsRepository.User_GivenName));
        _toolBarProvider?.HeadingSub_Set(string.Format(_localisationRepository.Main_SubHeading, _settingsRepository.User_DorriBexId_Formatted));
        _toolBarProvider?.ToolBar_LeftButton(ButtonTypeEnum.Menu);

        // On a blacklisted app version the alert replaces status monitoring, so the scanning
        // subtitle is never updated.
        if (_settingsRepository.App_BlacklistedVersion == _appContext.Version)
        {
            ShowBlacklistedVersionAlert();
        }
        else
        {
            StartMonitoring();
        }

        UpdateErrorHeading();

        UpdateOnStreet();

        // The session list is loaded from the local database only; the server sync happens only on
        // refresh.
        _threadManager.RunOnBackgroundThread(DataReload);
    }

    /// <summary>
    /// Reloads the list from the database without syncing first, unlike OnSessionsChanged.
    /// </summary>
    [TopicSubscription]
    private void OnSessionsDirtyTopic(SessionsDirtyTopic a)
    {
        _threadManager.RunOnBackgroundThread(DataReload);
    }

    [TopicSubscription]
    private void OnCreditCardStatusChangedTopic(CreditCardStatusChangedTopic a)
    {
        UpdateErrorHeading();
    }

    [TopicSubscription]
    private void OnCreditCardsChangedTopic(CreditCardsChangedTopic a)
    {
        UpdateErrorHeading();
    }

    [TopicSubscription]
    private void OnBluetoothStateChangeTopic(BluetoothStateChangeTopic a)
    {
        UpdateErrorHeading();
    }

    [TopicSubscription]
    private void OnLocationServicesStateChangeTopic(LocationServicesStateChangeTopic a)
    {
        UpdateErrorHeading();
    }

    [TopicSubscription]
    private void OnAppVersionBlacklistedTopic(AppVersionBlacklistedTopic a)
    {
        ShowBlacklistedVersionAlert();
    }

    [TopicSubscription]
    private void OnOperationLogicChanged(OperationLogicChangedTopic a)
    {
        UpdateErrorHeading();
    }

    private void ShowBlacklistedVersionAlert()
    {
        _alertViewFactory.CreateOk(_localisationRepository.AppBlacklist_AlertTitle, _localisationRepository.AppBlacklist_AlertMessage, null).Show();
    }

    /// <summary>
    /// Every topic that leads here ends with the error banner hidden; the work is posted to the UI
    /// thread because topics may arrive on any thread.
    /// </summary>
    private void UpdateErrorHeading()
    {
        _threadManager.RunOnUiThread(() =>
        {
            Error_Hide();
        });
    }

    /// <summary>
    /// Starts one background polling loop. The flag check stops a second resume from starting a
    /// parallel loop while the first is still running.
    /// </summary>
    private void StartMonitoring()
    {
        if (_monitoring)
            return;
        _monitoring = true;
        _threadManager.RunOnBackgroundThread(async () =>
        {
            while (_monitoring)
            {
                // Reads the scan state on the background thread, then hands only the bool to the
                // UI thread for the toolbar update.
                bool scanningBluetooth = _businessService.BluetoothIsScanning;
                await _threadManager.RunOnUiThreadAsync(() =>
                {
                    UpdateScanWalkStatus(scanningBluetooth);
                });
                // The polling period comes from settings, so a period of 0 makes the loop poll
                // back to back.
                await Task.Delay(_settingsRepository.DorriBexStatusMonitoringPeriod_MS);
            }
        });
    }
        
    /// <summary>
    /// Swaps the toolbar subheading between the normal and the "scanning" format, both filled with
    /// the formatted user id.
    /// </summary>
    private void UpdateScanWalkStatus(bool scanningBluetooth)
    {
        string subTitle = _localisationRepository.Main_SubHeading;

        if (scanningBluetooth)
        {
            subTitle = _localisationRepository.Main_SubHeadingScanning;
        }

        _toolBarProvider?.HeadingSub_Set(string.Format(subTitle, _settingsRepository.User_DorriBexId_Formatted));
    }

    /// <summary>
    /// Runs on a background thread and builds the list from the newest sessions in a fresh DI
    /// scope. It then posts the adapter update, the redraw and the end of the refresh spinner to
    /// the UI thread.
    /// </summary>
    private void DataReload()
    {
        using (var scope = _factory.CreateScope())
        {
            IDBRepository repository = scope.ServiceProvider.GetRequiredService<IDBRepository>();

            // Only the five newest sessions are fetched; filtering below can shrink that list
            // further.
            var searchResults = repository.SessionSearch_GetNewest(5);

            var items = new List<SessionModel>();
            var sites = new Dictionary<SiteGuid, SiteDO>();

            // Cut-off for dropping closed sessions. With a local time of 12:00 it is 11:50, so a
            // session that exited at 11:45 is dropped, one that exited at 11:55 stays, and an open
            // one with no exit time always stays.
            LocalDateTime recentTimeLocal = _clock.LocalDateTime().Minus(Period.FromMinutes(10));

            // Open sessions come first, and each group is ordered newest first by
            // SortDateTimeLocal.
            foreach (var searchResult in searchResults.OrderBy(x => x.IsOpen ? 0 : 1).ThenByDescending(x => x.SortDateTimeLocal))
            {
                // The same sites dictionary is passed to every Create call. A null result is
                // skipped rather than added.
                SessionModel model = SessionModel.Create(searchResult, sites, _localisationRepository, repository);
                if (model is not null)
                {
                    // filter out any closed sessions more than 10 minutes old.
                    if (model.ExitTimeLocal is not null && model.ExitTimeLocal < recentTimeLocal)
                        continue;

                    items.Add(model);
                }
            }

            // Items are set on the UI thread, like the RecyclerView redraw that follows, because
            // DataReload also runs on the refresh's background thread.
            _threadManager.RunOnUiThread(() => _adapter.Items_Set(items));

            _threadManager.RunOnUiThread(() =>
            {
                _mainTable.ReloadData();
                _adapter.EmptyMessage_Update();
                _swipeRefresh.EndRefreshing();
            });
        }
    }

    [TopicSubscription]
    private void OnUserChanged(UserChangedTopic a)
    {
        UpdateOnStreet();
    }

    /// <summary>
    /// After a zoned session is created, asks for a review when the newest-five query returns three
    /// or more sessions; DoReview still applies its own 14-day limit.
    /// </summary>
    [TopicSubscription]
    private void OnZonedSessionCreated(ZonedSessionCreatedTopic a)
    {
        bool doReview = false;
        using (var scope = _factory.CreateScope())
        {
            IDBRepository repository = scope.ServiceProvider.GetRequiredService<IDBRepository>();
            if (repository.SessionSearch_GetNewest(5).Count() >= 3)
            {
                doReview = true;
            }
        }
        if (doReview)
            DoReview();
    }

    /// <summary>
    /// A sessions-changed topic triggers a full refresh, meaning a server sync followed by a
    /// reload.
    /// </summary>
    [TopicSubscription]
    private void OnSessionsChanged(SessionsChangedTopic a)
    {
        _threadManager.RunOnUiThread(() =>
        {
            OnRefresh();
        });
    }

    /// <summary>
    /// Called by SwipeRefreshLayout and by OnSessionsChanged. The sync is awaited before the local
    /// reload, so the list shows synced data, and DataReload ends the refresh spinner.
    /// </summary>
    public void OnRefresh()
    {
        _threadManager.RunOnBackgroundThread(async () =>
        {
            await _sessionSyncService.SyncAsync();

            DataReload();
        });
    }

    [TopicSubscription]
    private void OnSiteDetected(SiteDetectedTopic a)
    {
    }

    /// <summary>
    /// Builds a display name from localisation keys, trying the most specific key first. Example:
    /// for type 2, subtype 1 and id 7, when only DeviceSubType_1_Name = "Exit" exists, the result
    /// is "Exit Gate (7)".
    /// </summary>
    private string DeviceName(ushort deviceId, ushort deviceType, ushort subType)
    {
        // A name defined for this exact type and subtype pair wins over every other key.
        if (_localisationRepository.TryValueGet($"Device_{deviceType}_{subType}_Name", out var deviceSubTypeName))
            return deviceSubTypeName;

        // Next comes a subtype name that applies to any device type.
        if (_localisationRepository.TryValueGet($"Device_A_{subType}_Name", out var deviceSubTypeNameAll))
            return deviceSubTypeNameAll;

        // Without a type name, the fallback includes the device id so devices can still be told
        // apart.
        if (!_localisationRepository.TryValueGet($"DeviceType_{deviceType}_Name", out var deviceTypeName))
        {
            deviceTypeName = $"Gate ({deviceId})";
        }

        // The subtype prefix is optional; without it only the type name (or the "Gate" fallback)
        // is returned.
        if (!_localisationRepository.TryValueGet($"DeviceSubType_{subType}_Name", out var deviceSubType))
            return deviceTypeName;

        return deviceSubType + " " + deviceTypeName;

    }

    private IEnumerable<DorriBex.Mobile.DetectionLib.Interfaces.IBluetoothObject> ActiveDevices => _businessService.ActiveDevices;

    /// <summary>
    /// Handles an open request once every check and permission has passed. It starts a fresh scan,
    /// reports that nothing was found, or shows the picker. The button is disabled until a result
    /// topic or the timeout re-enables it.
    /// </summary>
    private void OpenProcess()
    {
        // The device list is snapshotted before any branch runs, so a scan started below does not
        // affect this call.
        var items = ActiveDevices.ToList();

        _openTimeOutTimer?.Start();
        OpenButtonEnable_Set(false);

        // When no scan is running, the decision moves to DelayedOpenClick 5 s later so the new
        // scan has time to find devices.
        if (!_businessService.BluetoothIsScanning)
        {
            _logger.LogInformation("BlueButton StartedScanning");

            _businessService.BluetoothScan_Start();

            _delayedOpenClickTimer?.Start();

            _delayedProgressView = _progressViewFactory.Create(_localisationRepository.PushIt_Search_Progress);
            _delayedProgressView.Show();
        }
        else if (items.Count == 0)
        {
            _logger.LogInformation("BlueButton Nothing Found");

            var alert = _alertViewFactory.CreateOk(_localisationRepository.PushIt_Search_NotFound_Alert_Heading, _localisationRepository.PushIt_Search_NotFound_Alert_Message);
            alert.Show();
            alert.AutoCloseTimer_Set(5000);
        }
        else
        {
            // Devices are listed in ascending DeviceId order, and each offered option is logged.
            HideKeyboard();

            _navigationProvider?.PopupView<SelectDeviceDialogFragment>(true, c =>
            {
                foreach (var item in items.OrderBy(x => x.DeviceId))
                {
                    string deviceName = DeviceName(item.DeviceId, (byte)item.DeviceType, item.Subtype);
                    c.AddItem(item, deviceName);
                    _logger.LogInformation("BlueButton Device Option {SiteCode}:{DeviceCode}:{DeviceSubType}:{DeviceName}", item.SiteCode, item.DeviceId, item.Subtype, deviceName);
                }
                c.Initialise(_localisationRepository.ManualOpen_Choose_Heading, _localisationRepository.ManualOpen_Choose_Cancel, Device_Selected);
                c.AutoCloseTimer_Set(5000);
            });
        }
    }

    /// <summary>
    /// System.Timers raises Elapsed on a thread-pool thread. The timer is stopped first so it fires
    /// only once per scan, and the picker work is posted to the UI thread.
    /// </summary>
    private void _delayedOpenClickTimer_Elapsed(object sender, ElapsedEventArgs e)
    {
        _delayedOpenClickTimer?.Stop();

        _threadManager.RunOnUiThread(() =>
        {
            DelayedOpenClick();
        });
    }

    /// <summary>
    /// Decides the outcome of a delayed scan. With no devices it shows the not-found alert and
    /// re-enables the button; otherwise it restarts the timeout, hides the progress view and shows
    /// the picker.
    /// </summary>
    private void DelayedOpenClick()
    {
        var items = ActiveDevices.ToList();

        if (items.Count == 0)
        {
            var alert = _alertViewFactory.CreateOk(_localisationRepository.PushIt_Search_NotFound_Alert_Heading, _localisationRepository.PushIt_Search_NotFound_Alert_Message);
            alert.Show();
            alert.AutoCloseTimer_Set(5000);
            OpenButtonEnable();
        }
        else
        {
            _openTimeOutTimer?.Start();

            _delayedProgressView?.Hide();
            _delayedProgressView = null;

            HideKeyboard();

            _navigationProvider?.PopupView<SelectDeviceDialogFragment>(true, c =>
            {
                // Unlike OpenProcess, devices are added in the order ActiveDevices returns them,
                // without sorting.
                foreach (var item in items)
                {
                    c.AddItem(item, DeviceName(item.DeviceId, (byte)item.DeviceType, item.Subtype));
                }
                c.Initialise(_localisationRepository.ManualOpen_Choose_Heading, _localisationRepository.ManualOpen_Choose_Cancel, Device_Selected);
                c.AutoCloseTimer_Set(5000);
            });
        }
    }

    /// <summary>
    /// Called by the picker; a null item is ignored. The button stays disabled until
    /// OnManualOpenResult or the timeout re-enables it.
    /// </summary>
    private void Device_Selected(DorriBex.Mobile.DetectionLib.Interfaces.IBluetoothObject item, string name)
    {
        if(item is not null)
        {
            _logger.LogInformation("BlueButton Opening {SiteCode}:{DeviceCode}", item.SiteCode, item.DeviceId);
            _businessService.OpenDevice_Manual(item);
        }
    }

    [TopicSubscription]
    private void OnManualOpenResult(ManualOpenResultTopic topic)
    {
        _logger.LogInformation("BlueButton OpenResult {SiteCode}:{DeviceCode}:{Result}", topic.DeviceSite, topic.DeviceId, topic.Result);

        string content;
        string heading;
        if (topic.Result == ManualOpenResultEnum.Opened)
        {
            content = string.Format(_localisationRepository.ManualOpen_Success_Message, DeviceName(topic.DeviceId, topic.DeviceType, topic.DeviceSubType));
            heading = _localisationRepository.ManualOpen_Success_Heading;
        }
        else
        {
            if(topic.Result == ManualOpenResultEnum.InvalidCredential)
            {
                content = string.Format(_localisationRepository.ManualOpen_Fail_Message, DeviceName(topic.DeviceId, topic.DeviceType, topic.DeviceSubType), "No Access");
            }
            else
            {
                content = string.Format(_localisationRepository.ManualOpen_Fail_Message, DeviceName(topic.DeviceId, topic.DeviceType, topic.DeviceSubType), topic.Result.ToString());
            }
            heading = _localisationRepository.ManualOpen_Fail_Heading;
        }
        var alert = _alertViewFactory.CreateOk(heading, content);
        alert.Show();
        alert.AutoCloseTimer_Set(5000);

        // Ends the open attempt so the user can try again.
        OpenButtonEnable();
    }

    /// <summary>
    /// Fires when no result arrived within 5 s and restores the button.
    /// </summary>
    private void _openTimeOutTimer_Elapsed(object sender, ElapsedEventArgs e)
    {
        OpenButtonEnable();
    }

    /// <summary>
    /// Shared end of an open attempt: it clears the progress view, stops the timeout so it cannot
    /// fire again, and enables the button on the UI thread.
    /// </summary>
    private void OpenButtonEnable()
    {
        _delayedProgressView?.Hide();
        _delayedProgressView = null;

        _openTimeOutTimer?.Stop();

        _threadManager.RunOnUiThread(() =>
        {
            OpenButtonEnable_Set(true);
        });
    }
}
