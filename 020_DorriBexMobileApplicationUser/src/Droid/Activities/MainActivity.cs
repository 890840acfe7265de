/*
 * Hosts the app's main screen: a navigation drawer, a bottom tab bar and one fragment container,
 * and turns tab taps, drawer choices, toolbar buttons and back presses into fragment navigation.
 * SelectPage is the single switch that maps a PageEnum to a fragment and keeps the tab highlight
 * in step, with the static _lastPage recording the current page across recreation. Incoming https
 * ActionView links are parsed by ProcessIntent on creation and on OnNewIntent. Zone and discount
 * tokens then run an API call on a background thread and navigate on the UI thread. Button click
 * handlers are attached in OnResume and removed in OnPause, while topic subscriptions refresh tab
 * labels and the alert button.
 */
using Android.App;
using Android.Content;
using Android.OS;
using Android.Widget;
using Android.Views;
using NodaTime;
using DorriBex.Mobile.Application.User.Common.Enumerations;
using DorriBex.Mobile.Application.User.Common.Models;
using DorriBex.Mobile.Application.User.Common.Models.OnStreet;
using DorriBex.Mobile.Application.User.Common.Topics;
using DorriBex.Mobile.Application.User.Common.Utilities;
using DorriBex.Mobile.Application.User.Droid.Adapters;
using DorriBex.Mobile.Application.User.Droid.Activities.Alert;
using DorriBex.Mobile.Application.User.Droid.Activities.Base;
using DorriBex.Mobile.Application.User.Droid.Activities.Booking;
using DorriBex.Mobile.Application.User.Droid.Activities.OnStreet;
using DorriBex.Mobile.Application.User.Droid.Activities.PaymentType;
using DorriBex.Mobile.Application.User.Droid.Activities.Permit;
using DorriBex.Mobile.Application.User.Droid.Activities.Session;
using DorriBex.Mobile.Application.User.Droid.Activities.Site;
using DorriBex.Mobile.Application.User.Droid.Activities.User;
using DorriBex.Mobile.Application.User.Droid.Activities.Violations;
using DorriBex.Mobile.Application.User.Droid.Views;
using DorriBex.Mobile.CommonLib.Droid.Views;
using System;
using DorriBex.Mobile.CommonLib.Attributes;
using DorriBex.Mobile.Application.User.Common.Interfaces;
using DorriBex.Mobile.CommonLib.Contexts;
using DorriBex.Mobile.Application.User.Common;
using DorriBex.Common.Mobile.Application.UserLib.Enumerations;
using DorriBex.Mobile.CommonLib.Interfaces;
using DorriBex.Mobile.Application.User.Droid.Interfaces;
using DorriBex.Mobile.Application.User.BusinessLib.Interfaces;
using DorriBex.Mobile.CommonLib.Droid.Extensions;
using System.Linq;
using Android.Util;
using Android.Net;
using DorriBex.Mobile.Application.User.Common.Extensions;
using AndroidX.Core.View;
using AndroidX.RecyclerView.Widget;
using System.Collections.Generic;
using Android.Content.PM;
using Microsoft.Extensions.DependencyInjection;
using DorriBex.Common.Mobile.Application.UserLib.Messages.Zone;
using DorriBex.Common.Mobile.Application.UserLib.Messages.Session;

namespace DorriBex.Mobile.Application.User.Droid.Activities
{
    /// <summary>
    /// SingleInstance launch mode means a link opened while this activity already exists is
    /// delivered to OnNewIntent instead of creating a second instance, so both entry points funnel
    /// into ProcessIntent.
    /// </summary>
    [Activity(WindowSoftInputMode = SoftInput.AdjustResize, LaunchMode = LaunchMode.SingleInstance, ScreenOrientation = ScreenOrientation.Portrait, Exported = true)]
    [IntentFilter(
        actions: new[] { Intent.ActionView },
        Categories = new[] { Intent.CategoryDefault, Intent.CategoryBrowsable },
        AutoVerify = true,
        DataScheme = "https",
        DataHost = "app.website.example"
    )]
    public class MainActivity : RootActivityBase, IOnApplyWindowInsetsListener
    {
        [Inject] protected readonly IUserManager _userManager;
        [Inject] protected readonly IBusinessService _businessService;
        // Used only by AlertMenuUpdate, which opens a fresh scope for each check so the database
        // repository it resolves is disposed straight after use.
        [Inject] private readonly Microsoft.Extensions.DependencyInjection.IServiceScopeFactory _factory;

        // Resolves INavigationProvider in the token flows after _diContext has registered the
        // chosen ZoneInfoModel, so the pushed fragment can pick that model up.
        [Inject] protected readonly IContextualServiceProvider _contextualServiceProvider;

        private CustomActionBarDrawerToggle _drawerToggle;
        private LinearLayoutManager _layoutManager;
        private MenuAdapter _menuAdapter;

        private AndroidX.DrawerLayout.Widget.DrawerLayout _drawerLayout;
        private LinearLayout _rootLayout;
        private AndroidX.Fragment.App.FragmentContainerView _container;
        private LinearLayout _navBar;
        private LinearLayout _homeButton;
        private TextView _homeButton_Text;
        private LinearLayout _bookingButton;
        private TextView _bookingButton_Text;
        private LinearLayout _findUsButton;
        private TextView _findUsButton_Text;
        private LinearLayout _permitButton;
        private TextView _permitButton_Icon;
        private TextView _permitButton_Text;
        private LinearLayout _supportButton;
        private TextView _supportButton_Text;
        private LinearLayout _leftDrawerLayout;
        private RecyclerView _leftDrawer;

        // These two keys only label the call and email rows of the support popup; SupportSelected
        // compares the key it gets back against them to choose the action.
        private readonly Guid _supportEmailGuid = Guid.Parse("F2591F82-16C8-4F0D-8F50-77408A9B4515");
        private readonly Guid _supportPhoneGuid = Guid.Parse("4CAF36B0-A4FD-480F-82BE-865FDDC0A5FF");

        // Static, so the value is shared by every instance and outlives activity recreation within
        // the process; OnSaveInstanceState also writes it to the bundle so OnCreate can restore it
        // after the process is recreated. It starts as Default, which SelectPage treats as Home.
        private static PageEnum _lastPage = PageEnum.Default;

        public static int LayoutResource = Resource.Layout.main_activity;

        public MainActivity(IntPtr javaReference, Android.Runtime.JniHandleOwnership transfer) : base(javaReference, transfer)
        {
        }

        public MainActivity() { }

        public static Intent Intent_Get(Context context)
        {
            return new Intent(context, typeof(MainActivity));
        }

        protected override void OnNewIntent(Intent intent)
        {
            // Handles links that arrive while the single instance is alive; processing happens
            // before the base call.
            ProcessIntent(intent);
            base.OnNewIntent(intent);
        }

        // Recognises paths of the form type/token, optionally prefixed by a "dev" segment that
        // shifts both reads by one. For example "/dev/zone/abc" gives segments dev, zone, abc, so
        // isDev is true, type is "zone" and token is "abc"; "/discount/xyz" gives type "discount"
        // and token "xyz". A type can match at most one of the two comparisons, so only one flow
        // starts per link. The discount flow is handed the whole link string, not just the token
        // segment.
        protected void ProcessIntent(Intent intent)
        {
            var data = intent?.Data;
            if (intent?.Action == Intent.ActionView && data != null)
            {
                string zoneToken = null;
                string discountToken = null;

                if (data.PathSegments != null && data.PathSegments.Any())
                {
                    var isDev = string.Compare(data.PathSegments[0], "dev", StringComparison.OrdinalIgnoreCase) == 0;
                    var type = data.PathSegments.TryGetByIndex(isDev ? 1 : 0);
                    var token = data.PathSegments.TryGetByIndex(isDev ? 2 : 1);

                    // A link that lacks either segment, for example just "/zone", starts neither
                    // flow.
                    if (!string.IsNullOrEmpty(type) && !string.IsNullOrEmpty(token))
                    {
                        if (string.Compare(type, "zone", StringComparison.OrdinalIgnoreCase) == 0)
                        {
                            zoneToken = token;
                        }

                        if (string.Compare(type, "discount", StringComparison.OrdinalIgnoreCase) == 0)
                        {
                            discountToken = token;
                        }
                    }
                }

                if (!string.IsNullOrEmpty(zoneToken))
                {
                    OnZoneToken(zoneToken);
                }

                if (!string.IsNullOrEmpty(discountToken))
                {
                    OnDiscountToken(data.ToString());
                }
            }
        }

        protected override void OnCreate(Bundle savedInstanceState)
        {
            var xAction = Intent?.Action;
            var xData = Intent?.Data;

            LogMethod(nameof(MainActivity), nameof(OnCreate));

            // The base call comes first; _appContext and the other shared members are used from
            // here on.
            base.OnCreate(savedInstanceState);

            _appContext.ProgressDialog_Current?.Show();

            if (savedInstanceState != null)
            {
                // Falls back to the current static value if the bundle has no saved page.
                _lastPage = (PageEnum)savedInstanceState.GetInt("_lastPage", (int)_lastPage);
            }

            // Handles a link that launched the activity; later links come through OnNewIntent.
            ProcessIntent(Intent);

            // LoadViews depends on this layout being set first, since every FindViewById call
            // searches it.
            SetContentView(LayoutResource);
            LoadViews();

            // Draws edge to edge under the system bars; OnApplyWindowInsets then pads the root
            // layout and the drawer list at the top so content is not hidden under the status bar.
            // Light status bar appearance asks for dark status bar icons.
            WindowCompat.SetDecorFitsSystemWindows(Window, false);
            var controller = new WindowInsetsControllerCompat(Window, Window.DecorView);
            controller.AppearanceLightStatusBars = true;

            ViewCompat.SetOnApplyWindowInsetsListener(_rootLayout, this);
            ViewCompat.SetOnApplyWindowInsetsListener(_leftDrawer, this);

            // Both drawer events invalidate the options menu, and opening also hides the soft
            // keyboard so it does not stay over the drawer.
            _drawerToggle = new CustomActionBarDrawerToggle(this, _drawerLayout, Resource.String.open, Resource.String.close);
            _drawerToggle.DrawerClosed += (s, a) => { this.InvalidateOptionsMenu(); };
            _drawerToggle.DrawerOpened += (s, a) =>
            {
                this.InvalidateOptionsMenu();
                this.HideKeyboard();
            };

            _drawerLayout.AddDrawerListener(_drawerToggle);
            // Ensures the activity always starts with the drawer closed, including after
            // recreation.
            _drawerLayout.CloseDrawer(_leftDrawerLayout);

            _layoutManager = new LinearLayoutManager(this);
            _leftDrawer.SetLayoutManager(_layoutManager);

            // Forced because _lastPage may already equal the restored page; without force
            // SelectPage would skip pushing any fragment and the container would stay empty.
            SelectPage(_lastPage, true);

            // Calls the topic handler directly so the tab labels are filled on creation, not only
            // when the localisation topic is later delivered.
            OnLocalisationChanged(new LocalisationChangedTopic());

            _permitButton_Icon.Text= "q";
        }

        protected override void OnSaveInstanceState(Bundle outState)
        {
            base.OnSaveInstanceState(outState);

            outState.PutInt("_lastPage", (int)_lastPage);
        }

        protected override void OnResume()
        {
            base.OnResume();

            // Refreshes the toolbar alert icon each time the screen returns to the foreground.
            AlertMenuUpdate();

            // The drawer adapter is rebuilt on every resume, so menu labels come from the
            // localisation repository as it is at that moment; selections go to MenuNavigation.
            _menuAdapter = new MenuAdapter(GetMenuItems(), MenuNavigation);
            _leftDrawer.SetAdapter(_menuAdapter);

            // Subscribed here and unsubscribed in OnPause, so each button holds exactly one
            // handler while the activity is resumed and none while it is paused.
            _homeButton.Click += _homeButton_Click;
            _bookingButton.Click += _bookingButton_Click;
            _findUsButton.Click += _findUsButton_Click;
            _permitButton.Click += _permitButton_Click;
            _supportButton.Click += _supportButton_Click;
        }

        // Subscriptions

        [TopicSubscription]
        private void OnLocalisationChanged(LocalisationChangedTopic topic)
        {
            // Refreshes only the five bottom-tab labels; drawer labels are refreshed when OnResume
            // rebuilds the adapter.
            _homeButton_Text.Text = _localisationRepository.Tab_Home;
            _bookingButton_Text.Text = _localisationRepository.Tab_Booking;
            _findUsButton_Text.Text = _localisationRepository.Tab_FindUs;
            _permitButton_Text.Text = _localisationRepository.Tab_Permit;
            _supportButton_Text.Text = _localisationRepository.Tab_Help;
        }

        // Click Event

        private void _homeButton_Click(object sender, EventArgs e)
        {
            SelectPage(PageEnum.Home);
        }

        private void _bookingButton_Click(object sender, EventArgs e)
        {
            SelectPage(PageEnum.Booking);
        }

        private void _findUsButton_Click(object sender, EventArgs e)
        {
            SelectPage(PageEnum.FindUs);
        }

        private void _permitButton_Click(object sender, EventArgs e)
        {
            SelectPage(PageEnum.Permit);
        }

        private void _supportButton_Click(object sender, EventArgs e)
        {
            // Starts a Bluetooth scan through the business service before opening the call or
            // email choice; the support tab does not navigate to a page.
            _businessService.BluetoothScan_Start();

            SupportPopupShow();
        }

        // Navigation 

        private void SelectPage(PageEnum page)
        {
            SelectPage(page, false);
        }

        // Does nothing when the requested page is already current unless force is set; for example
        // tapping Booking while _lastPage is Booking pushes nothing, while Navigate_Home always
        // re-pushes Home. Video opens the link in an external viewer and leaves fragment null, so
        // every tab is deselected and _lastPage becomes Video. The highlighted tab comes from the
        // pushed fragment's TabSelected, not from the page requested, so drawer pages such as
        // History highlight whatever tab their fragment reports.
        private void SelectPage(PageEnum page, bool force)
        {
            FragmentBase fragment = null;

            if (page == PageEnum.Default)
            {
                page = PageEnum.Home;
            }

            if (page != _lastPage || force)
            {
                if (page == PageEnum.Home) fragment = PushRootView<HomeFragment>(true);
                if (page == PageEnum.Booking) fragment = PushRootView<BookingOptionsFragment>(true);
                if (page == PageEnum.Payment) fragment = PushView<PaymentTypeOptionsFragment>(true);
                if (page == PageEnum.Permit) fragment = PushRootView<PermitOptionsFragment>(true);
                if (page == PageEnum.History) fragment = PushRootView<SessionHistoryFragment>(true);
                if (page == PageEnum.Vehicle) fragment = PushRootView<VehicleListFragment>(true);
                if (page == PageEnum.DetailsEdit) fragment = PushView<DetailsEditV2Fragment>(true);
                if (page == PageEnum.Alert) fragment = PushRootView<AlertListFragment>(true);

                // The map fragment is initialised for the GrabAndGo search type before it is
                // shown.
                if (page == PageEnum.FindUs) fragment = PushRootView<SiteMapFragment>(true, f => f.Initialise(SiteSearchTypeEnum.GrabAndGo));

                // The four text pages share InfoTextFragment and differ only in the key, the
                // localised heading and the boolean passed to Arguments_Create, which is true only
                // for Terms.
                if (page == PageEnum.Terms) fragment = PushRootView<InfoTextFragment>(true, f => f.Arguments_Create(@"Terms", _localisationRepository.Terms_Heading, true));
                if (page == PageEnum.FAQ) fragment = PushRootView<InfoTextFragment>(true, f => f.Arguments_Create(@"FAQ", _localisationRepository.FAQ_Heading, false));
                if (page == PageEnum.Privacy) fragment = PushRootView<InfoTextFragment>(true, f => f.Arguments_Create(@"Privacy", _localisationRepository.Privacy_Heading, false));
                if (page == PageEnum.Support) fragment = PushRootView<InfoTextFragment>(true, f => f.Arguments_Create(@"Support", _localisationRepository.Support_Heading, false));

                if (page == PageEnum.Video)
                {
                    var intent = new Intent(Intent.ActionView);
                    intent.SetData(Android.Net.Uri.Parse(_localisationRepository.Video_Link));
                    this.StartActivity(intent);
                }

                if (page == PageEnum.Violations)
                {
                    fragment = PushRootView<ViolationsFragment>(true);
                }

                // Recorded even when no fragment was pushed, as with Video, so the next SelectPage
                // with the same page is skipped unless forced.
                _lastPage = page;

                var selected = PageEnum.Default;
                
                if (fragment != null)
                {
                    selected = fragment.TabSelected;
                }

                _homeButton.Selected = (selected == PageEnum.Home);
                _bookingButton.Selected = (selected == PageEnum.Booking);
                _findUsButton.Selected = (selected == PageEnum.FindUs);
                _permitButton.Selected = (selected == PageEnum.Permit);
                _supportButton.Selected = (selected == PageEnum.Support);
            }
        }

        protected override void Fragment_Updated(FragmentBase fragmentBase)
        {
        }

        protected override void OnPause()
        {
            base.OnPause();

            _homeButton.Click -= _homeButton_Click;
            _bookingButton.Click -= _bookingButton_Click;
            _findUsButton.Click -= _findUsButton_Click;
            _permitButton.Click -= _permitButton_Click;
            _supportButton.Click -= _supportButton_Click;
        }

        protected override void OnPostCreate(Bundle savedInstanceState)
        {
            base.OnPostCreate(savedInstanceState);
            // Syncs the drawer toggle's indicator with the drawer state once the activity's state
            // has been restored.
            _drawerToggle.SyncState();
        }

        public override bool OnOptionsItemSelected(IMenuItem item)
        {
            // The drawer toggle gets the first chance to consume the item; other items fall
            // through to the base class.
            if (_drawerToggle.OnOptionsItemSelected(item))
            {
                return true;
            }

            return base.OnOptionsItemSelected(item);
        }

        internal void MenuNavigation(MenuItem menu)
        {
            // Closes the drawer before acting, for every item. LogOut and AppInfo leave the
            // current page unchanged; every other item goes through SelectPage without force, so
            // picking the page already shown does nothing.
            _drawerLayout.CloseDrawer(_leftDrawerLayout);

            switch (menu.Type)
            {
                case MenuItemEnum.LogOut:
                    _userManager.UserInitiatedLogout();
                    break;

                case MenuItemEnum.AppInfo:
                    OnClickAppInfo();
                    break;

                case MenuItemEnum.Vehicle:
                    SelectPage(PageEnum.Vehicle);
                    break;

                case MenuItemEnum.Payment:
                    SelectPage(PageEnum.Payment);
                    break;

                case MenuItemEnum.History:
                    SelectPage(PageEnum.History);
                    break;

                case MenuItemEnum.Terms:
                    SelectPage(PageEnum.Terms);
                    break;

                case MenuItemEnum.FAQ:
                    SelectPage(PageEnum.FAQ);
                    break;

                case MenuItemEnum.Privacy:
                    SelectPage(PageEnum.Privacy);
                    break;

                case MenuItemEnum.Support:
                    SelectPage(PageEnum.Support);
                    break;

                case MenuItemEnum.Setting:
                    SelectPage(PageEnum.DetailsEdit);
                    break;

                case MenuItemEnum.Violations:
                    SelectPage(PageEnum.Violations);
                    break;
            }
        }

        // The current fragment gets first refusal: if its handler returns true the click is done.
        // Otherwise the click pops the back stack when possible, and only at the root does it open
        // the drawer.
        protected override void ActionBar_LeftClicked()
        {
            LogMethod(nameof(MainActivity), nameof(ActionBar_LeftClicked));

            var container = this.SupportFragmentManager.FindFragmentById(Resource.Id.main_activity_container) as FragmentBase;

            if (container != null)
            {
                if (container.ActionBar_LeftClicked())
                {
                    return;
                }
            }

            if (PopPossible())
            {
                Pop();
            }
            else
            {
                _drawerLayout.OpenDrawer(_leftDrawerLayout);
            }
        }

        protected override void ActionBar_RightClicked()
        {
            // Not forced, so tapping the alert button while the alert list is already the current
            // page does nothing.
            SelectPage(PageEnum.Alert);
        }

        private void Restart()
        {
            // Finishes every activity in this task and then kills the process.
            FinishAffinity();
            Android.OS.Process.KillProcess(Process.MyPid());
        }

        // Override Navigation

        public override void OnBackPressed()
        {
            // Back first pops the back stack; with nothing to pop it returns to Home from any
            // other page, and only on Home does it close the activity. For example Back on the FAQ
            // page at root goes to Home, and a second Back finishes.
            if (PopPossible())
            {
                Pop();
            }
            else
            {
                if (_lastPage != PageEnum.Home)
                {
                    Navigate_Home();
                }
                else
                {
                    // Allow App to Close
                    Finish();
                }
            }
        }

        public override void Navigate_Home()
        {
            // These navigation overrides force the push so the page is reloaded even when it is
            // already current.
            SelectPage(PageEnum.Home, true);
        }

        public override void Navigate_Payment()
        {
            SelectPage(PageEnum.Payment, true);
        }

        public override void Navigate_Terms()
        {
            SelectPage(PageEnum.Terms, true);
        }

        // App Info

        private void OnClickAppInfo()
        {
            // Builds the app info list when the popup fragment is created; labels come from
            // localisation and values from settings and the app context.
            this.PopupView<InfoListFragment>(true, c =>
            {
                var localTimeZone = DateTimeZoneProviders.Tzdb.GetSystemDefault();

                c.AddItem(_localisationRepository.AppInfo_UserNameLabel, _settingsRepository.User_GivenName);
                c.AddItem(_localisationRepository.AppInfo_DorriBexId, _settingsRepository.User_DorriBexId_Formatted);
                // Shows the device's local time as hours and minutes followed by the TZDB system
                // default time zone, for example "14:05 Europe/London".
                c.AddItem(_localisationRepository.AppInfo_CurrentTimeLabel, $"{System.DateTime.Now:HH:mm} {localTimeZone}");
                c.AddItem(_localisationRepository.AppInfo_AppVersionLabel, _appContext.Version);
                c.AddItem(_localisationRepository.AppInfo_SystemVersionLabel, $"{_appContext.SystemVersion} ({_appContext.APILevel})");
                c.AddItem(_localisationRepository.AppInfo_DeviceDetailsLabel, "Android " + _appContext.DeviceDetails);

                c.Initialise(_localisationRepository.AppInfo_Heading, _localisationRepository.AppInfo_Cancel);
            });
        }

        private List<MenuItem> GetMenuItems()
        {
            // The list order is the drawer order; each item's type is routed by MenuNavigation.
            return new List<MenuItem> 
            {
                new MenuItem(MenuItemEnum.Setting,  _localisationRepository.Menu_Settings),
                new MenuItem(MenuItemEnum.Vehicle,  _localisationRepository.Menu_Vehicle),
                new MenuItem(MenuItemEnum.Payment,  _localisationRepository.Menu_Payment),
                new MenuItem(MenuItemEnum.Violations,  _localisationRepository.Menu_Violations),
                new MenuItem(MenuItemEnum.History,  _localisationRepository.Menu_History),
                new MenuItem(MenuItemEnum.FAQ,  _localisationRepository.Menu_FAQ),
                new MenuItem(MenuItemEnum.Support,  _localisationRepository.Menu_Support),
                new MenuItem(MenuItemEnum.Terms,  _localisationRepository.Menu_Terms),
                new MenuItem(MenuItemEnum.Privacy,  _localisationRepository.Menu_Privacy),
                new MenuItem(MenuItemEnum.AppInfo,  _localisationRepository.Menu_AppInfo),
                new MenuItem(MenuItemEnum.LogOut,  _localisationRepository.Menu_LogOut),
            };
        }

        private void SupportPopupShow()
        {
            // Both rows are keyed by the two fixed GUIDs, and the chosen key is passed to
            // SupportSelected.
            this.PopupView<SelectDictionaryDialogFragment>(true, c =>
            {
                c.AddItem(_supportPhoneGuid, _localisationRepository.HelpCenter_PopUpMenuItem_Call);
                c.AddItem(_supportEmailGuid, _localisationRepository.HelpCenter_PopUpMenuItem_Email);
                c.Initialise(_localisationRepository.HelpCenter_PopUp_Title, _localisationRepository.HelpCenter_PopUp_Cancel, SupportSelected);
            });
        }

        private void SupportSelected(Guid guid, string name)
        {
            if (guid == _supportPhoneGuid) CallSupport();
            if (guid == _supportEmailGuid) EmailSupport();
        }

        private void CallSupport()
        {
            // A non-zero customer id enables a per-customer number from localisation, for example
            // customer 42 looks up "Customer_42_Support_Phone". With id 0, or when that lookup
            // yields nothing, the help centre number from settings is used.
            var customerId = _businessService.CustomerId_Current;

            string phoneNumber = null;
            
            if (customerId != 0)
            {
                _localisationRepository.TryValueGet($"Customer_{customerId}_Support_Phone", out phoneNumber);
            }
            
            if (string.IsNullOrEmpty(phoneNumber))
            {
                phoneNumber = _settingsRepository.HelpCenter_PhoneNumber;
            }
            
            var uri = Android.Net.Uri.Parse("tel:" + phoneNumber);
            // ActionDial opens the dialer with the number filled in; it does not place the call.
            // The chooser lets the user pick which app handles it.
            var intent = new Intent(Intent.ActionDial, uri);
            this.StartActivity(Intent.CreateChooser(intent, _localisationRepository.CallSupport_AppChooserTitle));
        }

        private void EmailSupport()
        {
            // Same lookup as CallSupport with the "_Support_Email" key, falling back to the help
            // centre address in settings.
            var customerId = _businessService.CustomerId_Current;

            string email = null;
            
            if (customerId != 0)
            {
                _localisationRepository.TryValueGet($"Customer_{customerId}_Support_Email", out email);
            }
            
            if (string.IsNullOrEmpty(email))
            {
                email = _settingsRepository.HelpCenter_Email;
            }

            var uri = Android.Net.Uri.Parse("mailto:" + email);
            // A mailto URI with ActionView opens a mail app addressed to the support address, via
            // a chooser.
            var intent = new Intent(Intent.ActionView, uri);
            this.StartActivity(Intent.CreateChooser(intent, _localisationRepository.EmailSupport_AppChooserTitle));
        }

        // Menu 

        private void AlertMenuUpdate()
        {
            // Resolves the database repository in its own scope so it is disposed when the check
            // ends.
            using (var scope = _factory.CreateScope())
            {
                var dbRepository = scope.ServiceProvider.GetRequiredService<Common.Interfaces.IDBRepository>();

                // Shows the "new alerts" variant of the right toolbar button while recent unread
                // alerts exist, otherwise the plain alert button.
                if (dbRepository.Alerts_Exists_Recent_UnRead())
                {
                    ToolBar_RightButton(ButtonTypeEnum.AlertNew);
                }
                else
                {
                    ToolBar_RightButton(ButtonTypeEnum.Alert);
                }
            }
        }

        // Topic Subscriptions

        [TopicSubscription]
        private void OnAlertChangedTopic(AlertsChangedTopic topic)
        {
            // The toolbar button is a view, so the update is moved onto the UI thread before
            // AlertMenuUpdate runs.
            _threadManager.RunOnUiThread(() =>
            {
                AlertMenuUpdate();
            });
        }

        private void OnZoneToken(string zoneToken)
        {
            // Drops any session model and zone selection registered by an earlier flow, so the new
            // zone flow starts without them.
            _diContext.ServiceUnRegister<SessionCreateModel>();
            _diContext.ServiceUnRegister<ZoneInfoModel>();

            var progressViewFactory = _serviceProvider.GetRequiredService<IProgressViewFactory>();
            var resultProcessorProvider = _serviceProvider.GetRequiredService<IResultProcessorProvider>();
            var apiService = _serviceProvider.GetRequiredService<IApiService>();

            // The progress view is shown on the calling thread and dismissed in the finally block,
            // so it closes on every exit path, including a rejected API result and an exception.
            var progress = progressViewFactory.Create(_localisationRepository.Session_Create_PleaseWait);
            
            progress.Show();

            _threadManager.RunOnBackgroundThread(async () =>
            {
                try
                {
                    ZoneSearchResponse response;

                    // Only the API call and its result check run inside the AppMinExecTime scope
                    // with a one-second value; building the models and navigating come after it.
                    using (new AppMinExecTime(RelativeTimesMs._1Second))
                    {
                        var apiResult = await apiService.ZoneToken_Search(zoneToken);

                        // When the result processor rejects the response, the lambda returns
                        // without navigating, and only the finally block runs.
                        if (!resultProcessorProvider.ProcessApiServiceResponseResult(apiResult))
                        {
                            return;
                        }

                        response = apiResult.Response;
                    }

                    var zoneInfoModels = new List<ZoneInfoModel>();
                    var index = 0;
                    
                    // Converts each returned zone to a ZoneInfoModel, numbering them 0, 1, 2 in
                    // response order through Index.
                    foreach (var zone in response.Zones)
                    {
                        var zoneInfo = new ZoneInfoModel();
                        zoneInfo.Guid = zone.Guid;
                        zoneInfo.Id = zone.ZoneId;
                        zoneInfo.Name = zone.Name;
                        zoneInfo.SiteName = zone.SiteName;
                        zoneInfo.SiteImage = zone.SiteThumbnail;
                        zoneInfo.Lat = zone.SiteLat;
                        zoneInfo.Lon = zone.SiteLon;
                        zoneInfo.Name = zone.Name;
                        zoneInfo.Index = index;
                        zoneInfo.HasBays = zone.HasBays;
                        zoneInfo.HasZoneInfo = zone.HasZoneInfo;
                        zoneInfo.Discount = zone.Discount;

                        zoneInfoModels.Add(zoneInfo);
                        index++;
                    }

                    await _threadManager.RunOnUiThreadAsync(() =>
                    {
                        // Exactly one zone is registered as the contextual ZoneInfoModel and opens
                        // session creation directly; zero or several zones open the zone map
                        // instead, with an empty initialiser.
                        if (zoneInfoModels.Count == 1)
                        {
                            _diContext.RegisterContextualService<ZoneInfoModel>(zoneInfoModels[0]);

                            _contextualServiceProvider.GetRequiredService<INavigationProvider>().PushView<SessionCreateFragment>(true);
                        }
                        else
                        {
                            _contextualServiceProvider.GetRequiredService<INavigationProvider>().PushView<ZoneMapFragment>(true, _ => { });
                        }
                    });
                }
                finally
                {
                    progress.Dismiss();
                }
            });
        }

        private void OnDiscountToken(string discountToken)
        {
            // Receives the full link string from ProcessIntent, not just the token segment, and
            // sends it to the API as is.
            var progressViewFactory = _serviceProvider.GetRequiredService<IProgressViewFactory>();
            var resultProcessorProvider = _serviceProvider.GetRequiredService<IResultProcessorProvider>();
            var apiService = _serviceProvider.GetRequiredService<IApiService>();

            var progress = progressViewFactory.Create(_localisationRepository.Session_Create_PleaseWait);
            progress.Show();

            _threadManager.RunOnBackgroundThread(async () =>
            {
                try
                {
                    // Unlike the zone flow, navigation here happens inside the AppMinExecTime
                    // scope.
                    using (new AppMinExecTime(RelativeTimesMs._1Second))
                    {
                        var result = await apiService.DiscountTokenProcess(discountToken);

                        if (!resultProcessorProvider.ProcessApiServiceResponseResult(result))
                        {
                            return;
                        }

                        await _threadManager.RunOnUiThreadAsync(() =>
                        {
                            // A returned session GUID opens that session's details. With no GUID,
                            // a non-empty message is shown in an OK alert with an empty title, and
                            // with neither nothing further happens.
                            if (result.Response?.SessionGuid != null)
                            {
                                _contextualServiceProvider.GetRequiredService<INavigationProvider>().PushView<SessionDetailFragment>(true, x =>
                                {
                                    x.Initialise(result.Response.SessionGuid.Value);
                                });
                            }
                            else if (!string.IsNullOrEmpty(result.Response?.Message))
                            {
                                _serviceProvider.GetRequiredService<IAlertViewFactory>().CreateOk("", result.Response.Message).Show();
                            }
                        });
                    }
                }
                finally
                {
                    progress.Dismiss();
                }
            });
        }

        // Registered for both the root layout and the drawer list. Only the top padding is
        // replaced, with the system bars' top inset; left, right and bottom padding keep their
        // values. The insets are returned unchanged, so child views still receive them.
        public WindowInsetsCompat OnApplyWindowInsets(View view, WindowInsetsCompat insets)
        {
            var bar = insets.GetInsets(WindowInsetsCompat.Type.SystemBars());
            view.SetPadding(view.PaddingLeft, bar.Top, view.PaddingRight, view.PaddingBottom);
            return insets;
        }

        // Views

        private void LoadViews()
        {
            _drawerLayout = FindViewById<AndroidX.DrawerLayout.Widget.DrawerLayout>(Resource.Id.drawerLayout);
            _rootLayout = FindViewById<LinearLayout>(Resource.Id.linearLayout_root);
            _container = FindViewById<AndroidX.Fragment.App.FragmentContainerView>(Resource.Id.main_activity_container);
            _navBar = FindViewById<LinearLayout>(Resource.Id.linearLayoutBottom);
            _homeButton = FindViewById<LinearLayout>(Resource.Id.button_home);
            _homeButton_Text = FindViewById<TextView>(Resource.Id.button_home_text);
            _bookingButton = FindViewById<LinearLayout>(Resource.Id.button_booking);
            _bookingButton_Text = FindViewById<TextView>(Resource.Id.button_booking_text);
            _findUsButton = FindViewById<LinearLayout>(Resource.Id.button_findus);
            _findUsButton_Text = FindViewById<TextView>(Resource.Id.button_findus_text);
            _permitButton = FindViewById<LinearLayout>(Resource.Id.button_permit);
            _permitButton_Icon = FindViewById<TextView>(Resource.Id.button_permit_icon);
            _permitButton_Text = FindViewById<TextView>(Resource.Id.button_permit_text);
            _supportButton = FindViewById<LinearLayout>(Resource.Id.button_support);
            _supportButton_Text = FindViewById<TextView>(Resource.Id.button_support_text);
            _leftDrawerLayout = FindViewById<LinearLayout>(Resource.Id.leftDrawer_container);
            _leftDrawer = FindViewById<RecyclerView>(Resource.Id.leftDrawer);
        }
    }
}
