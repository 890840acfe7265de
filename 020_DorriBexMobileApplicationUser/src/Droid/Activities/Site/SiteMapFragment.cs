/*
 * Shows a map of sites near the device's location for the search type held in _type, and lets the
 * user jump to a site by typing its name or open its details from a marker. OnCreateView loads the
 * views and asks for the map asynchronously. OnMapReady wires the info window adapter, shows the
 * map and calls RequestPermission, which checks location services and the foreground location
 * permission before LocationInitialise. LocationInitialise asks for the last known location and
 * one live update, and both feed LocationUpdated, which queries the API in the background and
 * rebuilds _sites, the markers and the autocomplete list on the UI thread. Each marker's Tag holds
 * its site's Index, which links it back to its _sites entry for search and info window clicks.
 */
using Android.Views;
using Android.OS;
using Android.Gms.Maps;
using DorriBex.Mobile.Application.User.Common.Enumerations;
using DorriBex.Mobile.Application.User.Droid.Activities.Base;
using Android.Gms.Maps.Model;
using Android.Gms.Location;
using Android.Locations;
using DorriBex.Mobile.Application.User.Droid.Adapters;
using Android.Widget;
using Android.Text;
using Android.Runtime;
using System;
using DorriBex.Mobile.Application.User.BusinessLib.Interfaces;
using AndroidX.AppCompat.Widget;
using Android.Net;
using DorriBex.Common.Mobile.Application.UserLib.Enumerations;
using DorriBex.Mobile.CommonLib.Timers;
using DorriBex.Mobile.CommonLib.Attributes;
using DorriBex.Mobile.CommonLib.Droid.Attributes;
using DorriBex.Common.Mobile.Application.UserLib.Guids;
using DorriBex.Mobile.Application.User.Droid.Interfaces;
using DorriBex.Mobile.CommonLib.Droid.Interfaces;
using System.Linq;
using System.Collections.Generic;
using Android.Graphics;
using DorriBex.Mobile.Application.User.Common.Topics;
using DorriBex.Mobile.Application.User.Common.Models.Site;
using DorriBex.Common.Mobile.Application.UserLib.Messages.Site;
using DorriBex.Mobile.Application.User.Common.Interfaces;
using DorriBex.Mobile.Application.User.CommonLib.Abstractions.Enumerations;

namespace DorriBex.Mobile.Application.User.Droid.Activities.Site
{
    /// <summary>
    /// The IOnMapReadyCallback interface receives the map from GetMapAsync, and
    /// IOnInfoWindowClickListener receives taps on a marker's info window.
    /// </summary>
    public class SiteMapFragment : FragmentBase, IOnMapReadyCallback, GoogleMap.IOnInfoWindowClickListener
    {
        [Inject]
        protected readonly INativeLocationServicesController _nativeLocationServicesController;
        [Inject]
        protected readonly IPermissionProvider _permissionProvider;

        /// <summary>
        /// The map is null until OnMapReady runs, so each method that touches it checks for null,
        /// since a location fix or search result can arrive first.
        /// </summary>
        private GoogleMap _map;
        private SupportMapFragment _mapFragment;
        /// <summary>
        /// Set once a search result has been applied or the last known location has moved the
        /// camera; a later last-location callback sees it and leaves the camera alone.
        /// </summary>
        private bool _hasFiltered = false;
        private IFusedLocationProviderClient _fusedLocationClient;
        /// <summary>
        /// One callback object serves the whole fragment life; its handler is attached in OnResume
        /// and detached in OnPause.
        /// </summary>
        private LocationCallback _locationCallback = new LocationCallback();
        private LocationRequest _locationRequest;
        /// <summary>
        /// Markers of the latest result, each tagged with the Index of its _sites entry.
        /// </summary>
        private readonly List<Marker> _markers = new List<Marker>();
        private ArrayAdapter<string> _autoCompleteAdapter;
        private AppCompatAutoCompleteTextView _searchView;
        private TextView _icon;
        private TextView _locationDisabledLabel;
        [Inject]
        private readonly IMapMarkerImageProvider _mapMarkerImageProvider;
        [Inject]
        protected readonly ILocationServicesController _locationServicesController;
        [Inject]
        private readonly DorriBex.Mobile.CommonLib.Interfaces.IResultProcessorProvider _resultProcessorProvider;
        [Inject]
        protected readonly Common.IApiService _apiService;

        /// <summary>
        /// Quiet period handed to the WatchDogTimer built in the constructor, whose callback runs
        /// TextFinishedChanging.
        /// </summary>
        private const int SEARCH_DELAY_MILLISECONDS = 500;

        /// <summary>
        /// Written by the text change handler and read by the timer callback; both take
        /// _searchTextLock.
        /// </summary>
        private string _searchText = "";
        private readonly object _searchTextLock = new object();

        private readonly WatchDogTimer _watchDog;

        /// <summary>
        /// Models of the latest search result; the same list instance is passed to
        /// SiteInfoWindowAdapter in OnMapReady.
        /// </summary>
        private readonly List<SiteSearchDetailsModel> _sites = new List<SiteSearchDetailsModel>();

        /// <summary>
        /// Initialise sets this and calls ArgumentsBundle; OnCreateView calls ArgumentsLoad before
        /// any code reads it.
        /// </summary>
        [Argument(typeof(int))]
        private SiteSearchTypeEnum _type;

        /// <summary>
        /// Booking gives the Booking tab, Permit gives the Permit tab, and any other type gives
        /// FindUs.
        /// </summary>
        public override PageEnum TabSelected
        {
            get
            {
                if (_type == SiteSearchTypeEnum.Booking)
                {
                    return PageEnum.Booking;
                }
                else if (_type == SiteSearchTypeEnum.Permit)
                {
                    return PageEnum.Permit;
                }

                return PageEnum.FindUs;
            }
        }

        public SiteMapFragment()
        {
            // The timer callback is the only caller of TextFinishedChanging.
            _watchDog = new WatchDogTimer(SEARCH_DELAY_MILLISECONDS, () =>
            {
                TextFinishedChanging();
            });
        }

        /// <summary>
        /// Called by the code that creates the fragment, so the type can be stored as a fragment
        /// argument before the view is built.
        /// </summary>
        public void Initialise(SiteSearchTypeEnum type)
        {
            _type = type;

            ArgumentsBundle();
        }

        public override View OnCreateView(LayoutInflater inflater, ViewGroup container, Bundle savedInstanceState)
        {
            // Restores _type before LoadViews and the rest of setup, so the toolbar and searches
            // use the right type.
            ArgumentsLoad();
            // Must run before _searchView is used below, since LoadViews is what assigns it.
            View v = LoadViews(inflater, container);

            _autoCompleteAdapter = new ArrayAdapter<string>(Activity, Android.Resource.Layout.SimpleListItem1);
            // The map lives in a child fragment declared in the layout under siteMap.
            _mapFragment = ChildFragmentManager.FindFragmentById(Resource.Id.siteMap).JavaCast<SupportMapFragment>();

            if (_mapFragment != null)
            {
                _mapFragment.GetMapAsync(this);
                // Kept hidden until OnMapReady makes it visible.
                _mapFragment.View.Visibility = ViewStates.Gone;
            }

            _autoCompleteAdapter.Clear();
            _searchView.Adapter = _autoCompleteAdapter;

            _toolBarProvider?.ToolBar_LeftButton(ButtonTypeEnum.Back);

            View_Initialise();

            // Created here; LocationInitialise reaches it with a null-conditional call.
            _fusedLocationClient = LocationServices.GetFusedLocationProviderClient(Activity);

            return v;
        }

        /// <summary>
        /// Each text change feeds the watchdog and records the current text under the lock.
        /// </summary>
        private void _searchView_AfterTextChanged(object? sender, AfterTextChangedEventArgs e)
        {
            _watchDog.Feed();

            lock (_searchTextLock)
            {
                _searchText = _searchView.Text ?? "";
            }
        }

        private void TextFinishedChanging()
        {
            lock (_searchTextLock)
            {
                // Two characters or fewer do nothing: "AB" is ignored, "ABC" is searched.
                if (_searchText.Length <= 2)
                {
                    return;
                }

                // Search holds each name already upper-cased, so upper-casing the typed text makes
                // the substring match case-insensitive.
                string search = _searchText.ToUpper();

                SiteSearchDetailsModel? selectedSite = null;
                // Only a single match moves the camera: if "PARK" matches both "CITY PARK" and
                // "PARK LANE", the second hit resets selectedSite to null and the loop stops.
                foreach (var site in _sites)
                {
                    if (site.Search.Contains(search))
                    {
                        if (selectedSite == null)
                        {
                            selectedSite = site;
                        }
                        else
                        {
                            selectedSite = null;
                            break;
                        }
                    }
                }

                if (selectedSite != null && _map != null)
                {
                    // The camera move and info window are sent through RunOnUiThread, since map
                    // objects are used from the UI thread.
                    _threadManager.RunOnUiThread(() =>
                    {
                        // Zoom level 17 is the same street-level zoom used for the device
                        // location.
                        CameraUpdate zoom = CameraUpdateFactory.NewLatLngZoom(new LatLng(selectedSite.Lat, selectedSite.Lon), 17);
                        _map?.MoveCamera(zoom);

                        // Finds the marker whose Tag equals the site's Index and opens its info
                        // window.
                        _markers.FirstOrDefault(x => (int)x.Tag! == selectedSite.Index)?.ShowInfoWindow();
                    });
                }
            }
        }

        public override void OnResume()
        {
            base.OnResume();

            // Attached here and detached in OnPause, so repeated resume and pause cycles never
            // leave a handler attached twice.
            _searchView.AfterTextChanged += _searchView_AfterTextChanged;
            _locationCallback.LocationResult += _locationCallback_LocationResult;

            // Refreshes the toolbar each time the fragment is shown, since another page may have
            // changed it.
            View_InitialiseForDisplay();
        }

        private void _locationCallback_LocationResult(object? sender, LocationCallbackResultEventArgs e)
        {
            // A result with no location or no last location is ignored and the map is left
            // unchanged.
            if (e.Result == null)
            {
                return;
            }

            if(e.Result.LastLocation == null)
            {
                return;
            }

            LocationUpdated(e.Result.LastLocation.Latitude, e.Result.LastLocation.Longitude);
        }

        public override void OnPause()
        {
            base.OnPause();
            
            _searchView.AfterTextChanged -= _searchView_AfterTextChanged;
            _locationCallback.LocationResult -= _locationCallback_LocationResult;
        }

        /// <summary>
        /// Receives the map from GetMapAsync, then starts the location checks and builds the
        /// request LocationInitialise hands to the fused client.
        /// </summary>
        public void OnMapReady(GoogleMap googleMap)
        {
            _map = googleMap;

            // The adapter reads the _sites list to draw info windows for markers.
            _map.SetInfoWindowAdapter(new SiteInfoWindowAdapter(Activity.LayoutInflater, _sites));
            _map.SetOnInfoWindowClickListener(this);

            _mapFragment.View.Visibility = ViewStates.Visible;

            RequestPermission();

            // Asks for a single high-accuracy fix, with both intervals set to five seconds.
            _locationRequest = LocationRequest.Create();
            _locationRequest.SetInterval(5000);
            _locationRequest.SetFastestInterval(5000);
            _locationRequest.SetNumUpdates(1);
            _locationRequest.SetPriority(LocationRequest.PriorityHighAccuracy);
        }

        /// <summary>
        /// Opens the detail page for the tapped marker's site, after hiding the keyboard.
        /// </summary>
        public void OnInfoWindowClick(Marker marker)
        {
            HideKeyboard();

            // The Tag was set to the site's Index when the marker was created in LocationUpdated.
            int siteIndex = (int) marker.Tag;

            SiteSearchDetailsModel? site = _sites.FirstOrDefault(x => x.Index == siteIndex);
            if (site == null)
            {
                return;
            }

            // A site with an empty Guid has no detail page, so the tap does nothing.
            if (site.Guid == SiteGuid.Empty)
            {
                return;
            }

            _navigationProvider?.PushView<SiteDetailFragment>(true, f => f.Initialise(_type, site.Guid));
        }

        /// <summary>
        /// Runs the whole check again when the location services state changes, so the map appears
        /// or hides to match.
        /// </summary>
        [TopicSubscription]
        private void OnLocationServicesStateChangeTopic(LocationServicesStateChangeTopic a)
        {
            RequestPermission();
        }

        /// <summary>
        /// Three outcomes: services off shows the disabled label and an alert, a missing permission
        /// is requested, and a granted permission goes straight to LocationInitialise.
        /// </summary>
        private void RequestPermission()
        {
            if (_locationServicesController.State_Get() != DorriBex.Mobile.Application.User.BusinessLib.Enumerations.LocationServicesStateEnum.Enabled)
            {
                LocationDisabled();

                _locationDisabledLabel.Text = _localisationRepository.Map_Location_Required_Label;

                _alertViewFactory
                    .CreateOk(_localisationRepository.Map_Location_Required_Alert_Heading, _localisationRepository.Map_Location_Required_Alert_Message)
                    .Show();

                return;
            }

            if (!_permissionProvider.IsGranted(BusinessPermissionEnum.Location_Foreground))
            {
                // The request completes asynchronously; the denied branch moves to the UI thread
                // itself, while LocationInitialise marshals its own work.
                _diContext.GetRequiredService<IPermissionsActivity>().PermissionRequest(BusinessPermissionEnum.Location_Foreground).ContinueWith(r =>
                {
                    if (r.Result)
                    {
                        LocationInitialise();
                    }
                    else
                    {
                        _threadManager.RunOnUiThread(() =>
                        {
                            LocationDisabled();

                            _locationDisabledLabel.Text = _localisationRepository.Map_Location_Permission_Required_Label;

                            _alertViewFactory
                                .CreateYesNo(_localisationRepository.Map_Location_Permission_Required_Alert_Heading, _localisationRepository.Map_Location_Permission_Required_Alert_Message, () =>
                                {
                                    // Answering yes opens the device settings so the user can
                                    // grant the permission; answering no only closes the alert.
                                    _diContext.GetRequiredService<INativeSettingsManager>().LaunchSettingsApp(Activity);
                                }, null)
                                .Show();
                        });
                    }
                });

                return;
            }
            else
            {
                LocationInitialise();
            }
        }

        /// <summary>
        /// Hides the map and search field and shows the explanatory label in front of everything.
        /// </summary>
        private void LocationDisabled()
        {
            _threadManager.RunOnUiThread(() =>
            {
                if(_mapFragment?.View != null)
                {
                    _mapFragment.View.Visibility = ViewStates.Gone;
                }
                _searchView.Visibility = ViewStates.Gone;
                _locationDisabledLabel.Visibility = ViewStates.Visible;
                _locationDisabledLabel.BringToFront();
            });
        }

        /// <summary>
        /// Shows the map and search field, then asks the fused client for both a live update and
        /// the cached last location.
        /// </summary>
        private void LocationInitialise()
        {
            _threadManager.RunOnUiThread(() =>
            {
                if(_mapFragment?.View != null)
                {
                    _mapFragment.View.Visibility = ViewStates.Visible;
                }
                
                _searchView.Visibility = ViewStates.Visible;
                _locationDisabledLabel.Visibility = ViewStates.Gone;
                _fusedLocationClient?.RequestLocationUpdatesAsync(_locationRequest, _locationCallback, null); // Has to be an update on every page show, unlike other pages

                _fusedLocationClient?.GetLastLocationAsync().ContinueWith(x =>
                {
                    // The last known location is null when the device has no cached fix; the
                    // camera then waits for the location update.
                    if (x.IsCompletedSuccessfully && x.Result != null)
                    {
                        Location loc = x.Result;
                        
                        _threadManager.RunOnUiThread(() =>
                        {
                            // Skipped when results have already been applied, so a late cached fix
                            // does not move the camera after them.
                            if (_hasFiltered)
                            {
                                return;
                            }

                            _hasFiltered = true;

                            CameraUpdate zoom = CameraUpdateFactory.NewLatLngZoom(new LatLng(loc.Latitude, loc.Longitude), 17);
                            // Any exception from moving the camera or enabling the location layer
                            // is ignored, so the search below still runs.
                            try
                            {
                                if (_map != null)
                                {
                                    _map.MoveCamera(zoom);
                                    _map.MyLocationEnabled = true;
                                }
                            }
                            catch
                            {

                            }

                            // Searches around the cached fix; the live update from the request
                            // above triggers its own search when it arrives.
                            LocationUpdated(loc.Latitude, loc.Longitude);

                            HideKeyboard();
                        });
                    }
                });
            });
        }

        /// <summary>
        /// Runs the API search in the background, and on success rebuilds every list and marker on
        /// the UI thread from the response.
        /// </summary>
        private void LocationUpdated(double lat, double lon)
        {
            _threadManager.RunOnBackgroundThread(async () =>
            {
                // The API takes the coordinates as decimals, so the doubles are cast.
                var rsp = await _apiService.SiteSearch((decimal)lat, (decimal)lon, _type);
                // On a failed response the processor gets the result and the previous sites and
                // markers stay on the map.
                if (!_resultProcessorProvider.ProcessApiServiceResponseResult(rsp))
                {
                    return;
                }

                _threadManager.RunOnUiThread(() =>
                {
                    // _sites is cleared here with the markers, so two answers arriving together
                    // never fill it twice.
                    _sites.Clear();
                    _autoCompleteAdapter.Clear();
                    _map?.Clear();
                    _markers.Clear();

                    // The counter grows for every site, even when no map exists, so Index always
                    // equals the site's position in _sites.
                    int i = 0;
                    foreach (var site in rsp.Response.Items)
                    {
                        var newSite = new SiteSearchDetailsModel();
                        newSite.Guid = site.Guid;
                        newSite.HasBooking = site.HasBooking;
                        newSite.HasOffStreet = site.HasOffStreet;
                        newSite.HasOnStreet = site.HasOnStreet;
                        newSite.Lat = (double)site.Lat;
                        newSite.Lon = (double)site.Lon;
                        newSite.Name = site.Name;
                        // Stored upper-cased to match the upper-cased text in
                        // TextFinishedChanging.
                        newSite.Search = site.Name.ToUpper();
                        if (site.SiteMapMarker.HasValue)
                        {
                            newSite.SiteMapMarker = new MapMarkerGuid(site.SiteMapMarker.Value.ToGuid());
                        }
                        else
                        {
                            newSite.SiteMapMarker = null;
                        }
                        newSite.Index = i;
                        _sites.Add(newSite);

                        LatLng position = new LatLng(newSite.Lat, newSite.Lon);
                        MarkerOptions markerOptions = new MarkerOptions();
                        markerOptions.SetPosition(position);
                        markerOptions.SetTitle(newSite.Name);

                        // Sites without a custom marker get a built-in icon: off-street sites get
                        // the off-street icon, all others the plain point.
                        if (!site.SiteMapMarker.HasValue)
                        {
                            if (newSite.HasOffStreet)
                            {
                                markerOptions.SetIcon(BitmapDescriptorFactory.FromResource(Resource.Drawable.MapOffStreetIcon));
                            }
                            else
                            {
                                markerOptions.SetIcon(BitmapDescriptorFactory.FromResource(Resource.Drawable.MapPoint));
                            }
                        }

                        // Markers and autocomplete entries are added only when the map exists; the
                        // site model is added either way.
                        if (_map != null)
                        {
                            var marker = _map.AddMarker(markerOptions);

                            if (site.SiteMapMarker.HasValue)
                            {
                                // A custom marker image loads asynchronously and replaces the
                                // default icon when the bitmap arrives.
                                _mapMarkerImageProvider.LoadImage(new ImageGuid(site.SiteMapMarker.Value.ToGuid()), (Bitmap img) =>
                                {
                                    marker.SetIcon(BitmapDescriptorFactory.FromBitmap(img));
                                });
                            }

                            _markers.Add(marker);
                            marker.Tag = i;

                            // Only names of sites that got a marker are offered as autocomplete
                            // suggestions.
                            _autoCompleteAdapter.Add(site.Name);
                        }

                        i++;
                    }

                    // Marks results as applied, so a later cached last-location fix no longer
                    // moves the camera.
                    _hasFiltered = true;
                });
            });
        }

        /// <summary>
        /// Inflates the layout without attaching it to the container, since the fragment system
        /// attaches the returned view itself.
        /// </summary>
        private View LoadViews(LayoutInflater inflater, ViewGroup container)
        {
            View v = inflater.Inflate(LayoutResource, container, false);

            LoadViews(v);

            return v;
        }

        private void LoadViews(View rootView)
        {
            _searchView = rootView.FindViewById<AppCompatAutoCompleteTextView>(Resource.Id.siteMapSearchField);
            _icon = rootView.FindViewById<TextView>(Resource.Id.siteMapSearchIcon);
            _locationDisabledLabel = rootView.FindViewById<TextView>(Resource.Id.siteMapLocationDisabled);
        }

        private void View_Initialise()
        {

        }

        /// <summary>
        /// Sets the sub-heading and picks heading and left button by type: booking and permit get
        /// Back, the general search gets Menu.
        /// </summary>
        private void View_InitialiseForDisplay()
        {
            _toolBarProvider?.HeadingSub_Set(string.Format(_localisationRepository.Main_SubHeading, _settingsRepository.User_DorriBexId_Formatted));

            if (_type == SiteSearchTypeEnum.Booking)
            {
                _toolBarProvider?.ToolBar_LeftButton(ButtonTypeEnum.Back);
                _toolBarProvider?.Heading_Set(_localisationRepository.Booking_SiteSearch_Heading);
            }
            else if (_type == SiteSearchTypeEnum.Permit)
            {
                _toolBarProvider?.ToolBar_LeftButton(ButtonTypeEnum.Back);
                _toolBarProvider?.Heading_Set(_localisationRepository.Permit_SiteSearch_Heading);
            }
            else
            {
                _toolBarProvider?.Heading_Set(_localisationRepository.SiteSearch_Heading);
                _toolBarProvider?.ToolBar_LeftButton(ButtonTypeEnum.Menu);
            }
        }

        /// <summary>
        /// Static, so every instance inflates the same layout through LoadViews.
        /// </summary>
        public static int LayoutResource = Resource.Layout.siteMap;
    }
}
