/*
 * Lets the user pick a site near their current location, adds its Guid to an injected card model's
 * site list, then pops back. On resume it asks for the last known location. It also tries to
 * switch location services on, requests permission and then asks for a single fresh fix. Each
 * location starts an API site search whose results replace the cached site list. Typing feeds a
 * watchdog timer, and when the timer callback runs, the cached list is filtered by the typed text
 * and pushed to the table. One lock guards both the search text and the cached sites, since
 * several threads touch them.
 */
using Android.Views;
using Android.Content.PM;
using Android.Gms.Location;
using Android.Text;
using AndroidX.AppCompat.Widget;
using AndroidX.RecyclerView.Widget;
using DorriBex.Common.Mobile.Application.UserLib.Messages.Site;
using DorriBex.Mobile.Application.User.BusinessLib.Enumerations;
using DorriBex.Mobile.Application.User.BusinessLib.Interfaces;
using DorriBex.Mobile.Application.User.Common;
using DorriBex.Mobile.Application.User.Common.Enumerations;
using DorriBex.Mobile.Application.User.Common.Interfaces;
using DorriBex.Mobile.Application.User.Common.Models.Payment;
using DorriBex.Mobile.Application.User.Common.Topics;
using DorriBex.Mobile.Application.User.CommonLib.Abstractions.Enumerations;
using DorriBex.Mobile.Application.User.CommonLib.Abstractions.Topics;
using DorriBex.Mobile.Application.User.Droid.Activities.Base;
using DorriBex.Mobile.Application.User.Droid.Adapters;
using DorriBex.Mobile.Application.User.Droid.Interfaces;
using DorriBex.Mobile.CommonLib.Attributes;
using DorriBex.Mobile.CommonLib.Droid.Extensions;
using DorriBex.Mobile.CommonLib.Interfaces;
using DorriBex.Mobile.CommonLib.Timers;

namespace DorriBex.Mobile.Application.User.Droid.Activities.PaymentType
{
    [Activity(ScreenOrientation = ScreenOrientation.Portrait)]
    public class CreditCardSiteSearchFragment : FragmentBase
    {
        public static int LayoutResource = Resource.Layout.creditcard_site_search_screen;

        [Inject]
        protected readonly ILocationServicesController _locationServicesController = null!;
        [Inject]
        protected readonly INativeLocationServicesController _nativeLocationServicesController = null!;

        private IFusedLocationProviderClient _fusedLocationClient = null!;
        private LocationRequest _locationRequest = null!;
        /// <summary>
        /// Created once per fragment and reused, so the same callback object goes to every location
        /// update request, and its handler can be attached on resume and detached on pause.
        /// </summary>
        private LocationCallback _locationCallback = new LocationCallback();
        private CreditCardSiteSearchAdapter _adapter = null!;

        /// <summary>
        /// Set once the last known location has started a search and never reset, so later resumes
        /// ignore the last known location.
        /// </summary>
        private bool _hasFiltered;

        #region Controls

        private AppCompatAutoCompleteTextView _searchView = null!;
        private TextView _icon = null!;
        private RecyclerView _mainTable = null!;

        #endregion

        [Inject]
        private readonly IResultProcessorProvider _resultProcessorProvider = null!;
        [Inject]
        protected readonly IApiService _apiService = null!;
        [Inject]
        protected readonly ISiteImageProvider _imageProvider = null!;
        /// <summary>
        /// Injected rather than passed in; a picked site's Guid is added to this model's SiteGuids.
        /// </summary>
        [Inject]
        protected CreditCardModel _model = null!;

        public override PageEnum TabSelected => PageEnum.Payment;

        private string _searchText = "";
        /// <summary>
        /// Guards both _searchText and _sites: text changes and search results write them while the
        /// watchdog callback reads them.
        /// </summary>
        private readonly object _searchTextLock = new object();

        private readonly List<SiteBasicModel> _sites = new List<SiteBasicModel>();

        /// <summary>
        /// Delay handed to the watchdog timer, whose callback runs TextFinishedChanging; each text
        /// change feeds the timer.
        /// </summary>
        private const int SEARCH_DELAY_MILLISECONDS = 500;
        private readonly WatchDogTimer _watchDog;

        #region Constructor
        public CreditCardSiteSearchFragment()
        {
            _watchDog = new WatchDogTimer(SEARCH_DELAY_MILLISECONDS, () =>
            {
                TextFinishedChanging();
            });
        }
        #endregion

        #region Page life cycle
        public override View OnCreateView(LayoutInflater inflater, ViewGroup? container, Bundle? savedInstanceState)
        {
            View view = LoadViews(inflater, container);
            _toolBarProvider?.ToolBar_LeftButton(ButtonTypeEnum.Back);

            //This is setup for location exploration
            _fusedLocationClient = LocationServices.GetFusedLocationProviderClient(Activity!);

            // Created on each view creation, so a recreated view starts with an empty table until
            // the next filter runs.
            _adapter = new CreditCardSiteSearchAdapter(Site_Clicked);

            _mainTable.SetLayoutManager(new LinearLayoutManager(Context));
            _mainTable.SetItemAnimator(new DefaultItemAnimator());
            _mainTable.SetAdapter(_adapter);

            return view;
        }

        /// <summary>
        /// Hides the keyboard before popping. If the model's SiteGuids is null nothing is added,
        /// but the screen still pops.
        /// </summary>
        private void Site_Clicked(object? sender, SiteBasicModel item)
        {
            HideKeyboard();
            _model.SiteGuids?.Add(item.Guid);
            _navigationProvider?.Pop();
        }

        /// <summary>
        /// Feeds the timer on every change and stores the latest text under the lock; the timer
        /// callback filters whatever text was stored last. A null Text is stored as an empty
        /// string.
        /// </summary>
        private void _searchView_AfterTextChanged(object? sender, AfterTextChangedEventArgs e)
        {
            _watchDog.Feed();

            lock (_searchTextLock)
            {
                _searchText = _searchView.Text ?? "";
            }
        }

        public override void OnResume()
        {
            base.OnResume();
            View_InitialiseForDisplay();

            // These handlers are removed in OnPause, so each is attached once per resumed period.
            _searchView.AfterTextChanged += _searchView_AfterTextChanged;

            _locationCallback.LocationResult += _locationCallback_LocationResult;
            // The continuation may run off the UI thread, so it only hands the location on to the
            // UI thread. A faulted or cancelled task is ignored, and so is a null location.
            _fusedLocationClient.GetLastLocationAsync().ContinueWith(x =>
            {
                if (x.IsCompletedSuccessfully)
                {
                    var loc = x.Result;
                    _threadManager.RunOnUiThread(() =>
                    {
                        // _hasFiltered is read and set only on the UI thread, so the last known
                        // location starts at most one search per fragment instance.
                        if (_hasFiltered || loc == null)
                        {
                            return;
                        }
                        _hasFiltered = true;
                        LocationUpdated(loc.Latitude, loc.Longitude);
                        HideKeyboard();
                    });

                }
            });

            // Asks for one high-accuracy update at a 5000 ms interval. The request is built before
            // DetermineLocation, which uses it once services and permission are settled.
            _locationRequest = LocationRequest.Create();
            _locationRequest.SetInterval(5000);
            _locationRequest.SetFastestInterval(5000);
            _locationRequest.SetNumUpdates(1);
            _locationRequest.SetPriority(LocationRequest.PriorityHighAccuracy);

            DetermineLocation();
        }

        /// <summary>
        /// Returns early when the result or its last location is null. Otherwise every fix starts a
        /// new site search, whether or not the last known location already started one.
        /// </summary>
        private void _locationCallback_LocationResult(object? sender, LocationCallbackResultEventArgs e)
        {
            if (e.Result == null)
            {
                return;
            }

            var loc = e.Result.LastLocation;

            if (loc == null)
            {
                return;
            }

            LocationUpdated(loc.Latitude, loc.Longitude);
        }

        public override void OnPause()
        {
            base.OnPause();

            _searchView.AfterTextChanged -= _searchView_AfterTextChanged;
            _locationCallback.LocationResult -= _locationCallback_LocationResult;
        }

        /// <summary>
        /// Both topics rerun the whole enable, permission and request chain, so updates are
        /// requested again after location services or permissions change.
        /// </summary>
        [TopicSubscriptionAttribute]
        private void OnLocationServicesStateChangeTopic(LocationServicesStateChangeTopic a)
        {
            DetermineLocation();
        }

        [TopicSubscriptionAttribute]
        private void OnPermissionChangedTopic(PermissionChangedTopic a)
        {
            DetermineLocation();
        }

        /// <summary>
        /// Each ContinueWith runs whether the task before it succeeded, failed or was cancelled, so
        /// the permission request follows even a failed enable attempt. Updates are requested only
        /// if the controller reports location services as On at that point.
        /// </summary>
        private void DetermineLocation()
        {
            RequestLocationsServicesTurnOnAsync().ContinueWith(a =>
            {
                _diContext.GetRequiredService<IPermissionsActivity>().PermissionRequest(BusinessPermissionEnum.Location).ContinueWith(_ =>
                {
                    if (_locationServicesController.State_Get() == LocationServicesStateEnum.On)
                    {
                        _fusedLocationClient.RequestLocationUpdatesAsync(_locationRequest, _locationCallback, null);
                    }
                });
                
            });
        }

        public async Task RequestLocationsServicesTurnOnAsync()
        {
            //This function checks if locations services are on.
            //If they are not switched on this function will open a popup prompting to turn them on,
            //We will wait for it to be turned on.
            //After which we check back with BusinessLayer to determine if they were turned on.
            //If they were the application will now have location
            if (_locationServicesController.State_Get() != LocationServicesStateEnum.On)
            {
                // The cast needs the hosting activity to be an ActivityBase; any other activity
                // type throws InvalidCastException.
                await _nativeLocationServicesController.TryEnableLocations((ActivityBase)Activity!);
            }
        }

        #endregion

        #region View
        private View LoadViews(LayoutInflater inflater, ViewGroup container)
        {
            View view = inflater.Inflate(LayoutResource, container, false);
            LoadViews(view);
            return view;
        }

        private void LoadViews(View rootView)
        {
            _searchView = rootView.FindViewById<AppCompatAutoCompleteTextView>(Resource.Id.creditCardSiteSearch_screen_textbox_search)!;
            _icon = rootView.FindViewById<TextView>(Resource.Id.creditCardSiteSearch_screen_icon)!;
            _mainTable = rootView.FindViewById<RecyclerView>(Resource.Id.creditCardSiteSearch_screen_recyclerView)!;
        }

        #endregion

        private void View_InitialiseForDisplay()
        {
            //Toolbar
            _toolBarProvider?.Heading_Set(_localisationRepository.CreditCard_SiteSearch_Heading);
            _toolBarProvider?.HeadingSub_Set(string.Format(_localisationRepository.Main_SubHeading, _settingsRepository.User_DorriBexId_Formatted));
            _toolBarProvider?.ToolBar_LeftButton(ButtonTypeEnum.Back);
        }

        private void LocationUpdated(double lat, double lon)
        {
            _threadManager.RunOnBackgroundThread(async () =>
            {
                // Searches by coordinates only; the latitude and longitude doubles are converted
                // to decimal for the API.
                var result = await _apiService.SiteSearch((decimal)lat, (decimal)lon, global::DorriBex.Common.Mobile.Application.UserLib.Enumerations.SiteSearchTypeEnum.LocationOnly);

                // When the processor rejects the response, the cached sites stay as they were.
                if (!_resultProcessorProvider.ProcessApiServiceResponseResult(result))
                {
                    return;
                }

                _threadManager.RunOnUiThread(() =>
                {
                    // The whole refill is one step under the lock, so the watchdog never filters a
                    // half-filled list.
                    lock (_searchTextLock)
                    {
                        _sites.Clear();
                        // The null-forgiving operator relies on an accepted result always carrying
                        // a Response.
                        foreach (var value in result.Response!.Items)
                        {
                            var model = new SiteBasicModel();
                            model.Guid = value.Guid;
                            model.Address = value.Address;
                            model.ImageThumbnailGuid = value.ImageThumbnailGuid;
                            model.DisplayName = value.Name;
                            // Upper-cased name for matching; together with the upper-cased search
                            // text below, this makes the filter case-insensitive.
                            model.Search = value.Name.ToUpper();

                            _sites.Add(model);
                        }
                    }
                });
            });
        }

        /// <summary>
        /// Runs from the watchdog callback. A text of two characters or fewer leaves the table
        /// unchanged: "ab" returns early, while "abc" becomes "ABC" and keeps a site named "Abc
        /// Park". Sites cached after the last filter are not shown until the text changes again.
        /// </summary>
        private void TextFinishedChanging()
        {
            List<SiteBasicModel> sites;

            lock (_searchTextLock)
            {
                if (_searchText.Length <= 2)
                {
                    return;
                }

                var upperSearchText = _searchText.ToUpper();
                // A new list per filter, so the adapter never holds _sites itself, which a later
                // search result clears and refills.
                sites = new List<SiteBasicModel>();

                foreach (var site in _sites)
                {
                    if (site.Search.Contains(upperSearchText))
                    {
                        sites.Add(site);
                    }
                }

                _threadManager.RunOnUiThread(() =>
                {
                    _adapter.Items_Set(sites);
                    _mainTable.ReloadData();
                });
            }
        }
    }
}
