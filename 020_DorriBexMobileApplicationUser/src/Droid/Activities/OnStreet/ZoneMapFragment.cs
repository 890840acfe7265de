/*
 * Shows zones around the user's location on a Google map and lets the user pick one before moving
 * on to SessionCreateFragment. The user can tap a zone's outline or marker, or type a zone id.
 * Once the map is ready and location is allowed, a location fix goes to LocationUpdated, which
 * fetches nearby zones. Each area is drawn as a polyline, polygon or clustered marker tagged with
 * its zone's Index. Taps resolve that index back into _zones and go through ZoneSelect, which
 * restyles every area and fills the detail panel. OnNext passes on the selected zone or searches
 * by the typed text.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Android.App;
using Android.Content;
using Android.Gms.Location;
using Android.Gms.Maps;
using Android.Gms.Maps.Model;
using Android.Gms.Maps.Utils.Clustering;
using Android.Gms.Maps.Utils.Clustering.View;
using Android.OS;
using Android.Runtime;
using Android.Text;
using Android.Views;
using Android.Widget;
using AndroidX.ConstraintLayout.Widget;
using Java.Lang;
using DorriBex.Common.Mobile.Application.UserLib.Enumerations;
using DorriBex.Common.Mobile.Application.UserLib.Guids;
using DorriBex.Common.Mobile.Application.UserLib.Messages.Zone;
using DorriBex.Mobile.Application.User.BusinessLib.Enumerations;
using DorriBex.Mobile.Application.User.BusinessLib.Interfaces;
using DorriBex.Mobile.Application.User.Common;
using DorriBex.Mobile.Application.User.Common.Enumerations;
using DorriBex.Mobile.Application.User.Common.Interfaces;
using DorriBex.Mobile.Application.User.Common.Models.OnStreet;
using DorriBex.Mobile.Application.User.Common.Topics;
using DorriBex.Mobile.Application.User.Common.Utilities;
using DorriBex.Mobile.Application.User.CommonLib.Abstractions.Enumerations;
using DorriBex.Mobile.Application.User.Droid.Activities.Base;
using DorriBex.Mobile.Application.User.Droid.Extensions;
using DorriBex.Mobile.Application.User.Droid.Interfaces;
using DorriBex.Mobile.CommonLib.Abstractions.Results;
using DorriBex.Mobile.CommonLib.Attributes;
using DorriBex.Mobile.CommonLib.Droid.Extensions;
using DorriBex.Mobile.CommonLib.Droid.Interfaces;
using DorriBex.Mobile.CommonLib.Interfaces;
using FrameLayout = Android.Widget.FrameLayout;

namespace DorriBex.Mobile.Application.User.Droid.Activities.OnStreet;

public class ZoneMapFragment : FragmentBase, IOnMapReadyCallback, GoogleMap.IOnPolygonClickListener,
	GoogleMap.IOnPolylineClickListener, GoogleMap.IOnMapClickListener, GoogleMap.IOnMarkerClickListener, ClusterManager.IOnClusterItemClickListener
{
	[Inject] protected readonly INativeLocationServicesController _nativeLocationServicesController;

	[Inject]
	protected readonly IPermissionProvider _permissionProvider;

	[Inject] protected readonly ILocationServicesController _locationServicesController;
	[Inject] private readonly IResultProcessorProvider _resultProcessorProvider;
	[Inject] protected readonly IApiService _apiService;

	public override PageEnum TabSelected => PageEnum.Home;

	private GoogleMap _map;
	private IFusedLocationProviderClient _fusedLocationClient;
	/// <summary>
	/// One callback instance lasts for the fragment's life. OnResume and OnPause attach and detach
	/// its handler rather than creating a new callback.
	/// </summary>
	private LocationCallback _locationCallback = new();
	private LocationRequest _locationRequest;

	/// <summary>
	/// Zones from the last location-based load. Each entry's Index equals its position here, and
	/// map tags and cluster items are matched against it.
	/// </summary>
	private readonly List<ZoneInfoModel> _zones = [];
	/// <summary>
	/// Results of the last text search, sorted by distance. They are kept apart from _zones, which
	/// backs what is drawn on the map.
	/// </summary>
	private readonly List<ZoneInfoModel> _searchZones = [];
	private ClusterManager _clusterManager;
	private SupportMapFragment _mapFragment;

	private EditText _zoneText;
	private Button _nextButton;
	private TextView _locationDisabledLabel;
	private ConstraintLayout _detailPanel;
	private ImageView _siteIcon;
	private TextView _detailIcon;
	private TextView _zoneName;
	private TextView _siteName;
	private TextView _acceleratorButton;
	private View _line1;
	private View _line2;

	[Inject] private readonly IProgressViewFactory _progressViewFactory;
	[Inject] private readonly IMapMarkerImageProvider _mapMarkerImageProvider;
	[Inject] private readonly ISiteImageProvider _siteImageProvider;

	public string ZoneHash { get; set; } = "";

	/// <summary>
	/// Last position passed to LocationUpdated. It is also sent with text searches and is the base
	/// for the '#,#' shortcut in OnNext.
	/// </summary>
	private double _lat;
	private double _lon;

	/// <summary>
	/// Set once the user enters coordinates by hand; after that, location callbacks no longer
	/// reload zones. This class never clears it.
	/// </summary>
	private bool _suppressAutoLocationChange;
	/// <summary>
	/// True while the code itself writes _zoneText. The TextChanged handler uses it to tell those
	/// writes from user typing, so it does not clear the selection.
	/// </summary>
	private bool _zoneIsChanging;
	public static int LayoutResource = Resource.Layout.Map;

	public void Initialise()
	{
	}

	public override View OnCreateView(LayoutInflater inflater, ViewGroup container, Bundle savedInstanceState)
	{
		// Views are loaded first because ZoneClear and the hint and icon writes below touch them.
		var rootView = LoadViews(inflater, container);

		_mapFragment = (SupportMapFragment)ChildFragmentManager.FindFragmentById(Resource.Id.mapFragment);

		if (_mapFragment != null)
		{
			_mapFragment.GetMapAsync(this);

			// The map view stays hidden until OnMapReady shows it. LocationDisabled hides it again
			// if location cannot be used.
			_mapFragment.View.Visibility = ViewStates.Gone;
		}

		_toolBarProvider?.ToolBar_LeftButton(ButtonTypeEnum.Back);
		View_Initialise();

		_fusedLocationClient = LocationServices.GetFusedLocationProviderClient(Activity!);
		ZoneClear();

		_zoneText.Hint = _localisationRepository.ZoneMap_Zone_Label;
		_detailIcon.Text = "K";

		return rootView;
	}

	public override void OnResume()
	{
		base.OnResume();

		// Handlers are attached here and detached in OnPause, so each resume adds exactly one
		// subscription. Location results that arrive while paused go unhandled.
		_locationCallback.LocationResult += _locationCallback_LocationResult;
		_zoneText.TextChanged += _zoneText_TextChanged;
		_nextButton.Click += _nextButton_Click;
		_detailPanel.Click += _detailPanel_Click;

		View_InitialiseForDisplay();
	}

	/// <summary>
	/// Results without a last location are ignored, as are all results once a position has been
	/// entered by hand.
	/// </summary>
	private void _locationCallback_LocationResult(object sender, LocationCallbackResultEventArgs e)
	{
		// Handle location updates
		if (e.Result == null)
		{
			return;
		}

		if (e.Result.LastLocation == null)
		{
			return;
		}

		if (_suppressAutoLocationChange)
		{
			return;
		}

		LocationUpdated(e.Result.LastLocation.Latitude, e.Result.LastLocation.Longitude);
	}

	public override void OnPause()
	{
		base.OnPause();

		_zoneText.TextChanged -= _zoneText_TextChanged;
		_locationCallback.LocationResult -= _locationCallback_LocationResult;
		_nextButton.Click -= _nextButton_Click;
		_detailPanel.Click -= _detailPanel_Click;
	}

	public void OnMapReady(GoogleMap googleMap)
	{
		_map = googleMap;

		// The cluster manager is built before the listeners are set, because marker clicks and
		// camera idle events are routed to it. It then calls back into OnClusterItemClick.
		_clusterManager = new ClusterManager(Activity, _map);

		// Add a renderer to control markers
		_clusterManager.Renderer = new ClusterRenderer(Activity, _map, _clusterManager, _mapMarkerImageProvider,
			AddToCluster, RemovedFromCluster);

		_map.SetOnPolygonClickListener(this);
		_map.SetOnPolylineClickListener(this);
		_map.SetOnMapClickListener(this);
		_map.SetOnMarkerClickListener(_clusterManager);

		_map.SetOnCameraIdleListener(_clusterManager);

		_mapFragment!.View.Visibility = ViewStates.Visible;

		// SetNumUpdates(1) limits the request to a single high-accuracy update, with 5000 ms
		// intervals.
		_locationRequest = LocationRequest.Create();
		_locationRequest.SetInterval(5000L);
		_locationRequest.SetFastestInterval(5000L);
		_locationRequest.SetNumUpdates(1);
		_locationRequest.SetPriority(LocationRequest.PriorityHighAccuracy);

		// Runs after listeners are wired and the location request is built, since
		// LocationInitialise uses the request and may move the camera and trigger a reload right away.
		RequestPermission();

		_clusterManager.SetOnClusterItemClickListener(this);

		_map.SetMapStyle(MapStyleOptions.LoadRawResourceStyle(Activity, Resource.Raw.maps_night));

		// This fetch runs whatever the permission outcome. When permission is already granted,
		// LocationInitialise starts a similar fetch, so the camera move and LocationUpdated can
		// both happen twice. The continuation runs off the UI thread, which is why the work is
		// marshalled.
		_fusedLocationClient.GetLastLocationAsync()
			.ContinueWith(x =>
			{
				if (x.IsCompletedSuccessfully && x.Result != null)
				{
					var loc = x.Result;

					_threadManager.RunOnUiThread(() =>
					{
						var coordinate = new LatLng(loc.Latitude, loc.Longitude);
						var zoom = 17f;
						var update = CameraUpdateFactory.NewLatLngZoom(coordinate, zoom);

						_map.MoveCamera(update);

						LocationUpdated(loc.Latitude, loc.Longitude);
						HideKeyboard();
					});
				}
			});
	}

	/// <summary>
	/// Runs the permission check again whenever the location services state changes. If location is
	/// then enabled and permission is granted, the map is shown again.
	/// </summary>
	[TopicSubscription]
	private void OnLocationServicesStateChangeTopic(LocationServicesStateChangeTopic topic)
	{
		RequestPermission();
	}

	/// <summary>
	/// Has three outcomes. If location services are off, the disabled label and an OK alert are
	/// shown. If permission is already granted, location starts at once. Otherwise the user is
	/// asked, and a refusal shows the permission label plus a Yes/No alert whose yes action opens
	/// the settings app.
	/// </summary>
	private void RequestPermission()
	{
		if (_locationServicesController.State_Get() != LocationServicesStateEnum.Enabled)
		{
			LocationDisabled();
			_locationDisabledLabel.Text = _localisationRepository.Map_Location_Required_Label;
			_alertViewFactory
				.CreateOk(_localisationRepository.Map_Location_Required_Alert_Heading,
					_localisationRepository.Map_Location_Required_Alert_Message).Show();
		}
		else if (_permissionProvider.IsGranted(BusinessPermissionEnum.Location_AccessFineAuto))
		{
			LocationInitialise();
		}
		else
		{
			_diContext.GetRequiredService<IPermissionsActivity>()
				.PermissionRequest(BusinessPermissionEnum.Location_AccessFineAuto)
				.ContinueWith(r =>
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
								.CreateYesNo(_localisationRepository.Map_Location_Permission_Required_Alert_Heading,
									_localisationRepository.Map_Location_Permission_Required_Alert_Message,
									() => { _diContext.GetRequiredService<INativeSettingsManager>().LaunchSettingsApp(Activity); })
								.Show();
						});
					}
				});
		}
	}

	/// <summary>
	/// Hides the map and the zone field and brings the label to the front. The work is posted to
	/// the UI thread so this can be called from task continuations.
	/// </summary>
	private void LocationDisabled()
	{
		_threadManager.RunOnUiThread(() =>
		{
			if (_mapFragment?.View != null)
			{
				_mapFragment.View.Visibility = ViewStates.Gone;
			}

			_zoneText.Visibility = ViewStates.Gone;
			_locationDisabledLabel.Visibility = ViewStates.Visible;
			_locationDisabledLabel.BringToFront();
		});
	}

	/// <summary>
	/// Reverses LocationDisabled. It then starts the single-update location request and centres the
	/// map on the last known location at zoom 17.
	/// </summary>
	private void LocationInitialise()
	{
		_threadManager.RunOnUiThread(() =>
		{
			if (_mapFragment?.View != null)
			{
				_mapFragment.View.Visibility = ViewStates.Visible;
			}

			_zoneText.Visibility = ViewStates.Visible;

			_locationDisabledLabel.Visibility = ViewStates.Gone;

			// Request location updates
			_fusedLocationClient?.RequestLocationUpdatesAsync(_locationRequest, _locationCallback);

			//get current location also
			_fusedLocationClient?.GetLastLocationAsync()
				.ContinueWith(x =>
				{
					if (x.IsCompletedSuccessfully && x.Result != null)
					{
						var loc = x.Result;

						_threadManager.RunOnUiThread(() =>
						{
							var coordinate = new LatLng(loc.Latitude, loc.Longitude);
							var zoom = 17f;
							var update = CameraUpdateFactory.NewLatLngZoom(coordinate, zoom);

							// Any exception from moving the camera or turning on the my-location
							// layer is swallowed, so LocationUpdated and HideKeyboard still run.
							try
							{
								if (_map != null)
								{
									_map.MoveCamera(update);
									_map.MyLocationEnabled = true;
								}
							}
							catch
							{
							}

							// Update the UI or data with the current location
							LocationUpdated(loc.Latitude, loc.Longitude);
							HideKeyboard();
						});
					}
				});
		});
	}

	/// <summary>
	/// Renderer callback for an area item that is drawn on its own again; it makes every polyline
	/// and polygon of the item's zone visible. The zone is looked up by Index, and if nothing
	/// matches, nothing changes.
	/// </summary>
	private void RemovedFromCluster(AreaCluster areaCluster)
	{
		if (areaCluster.Area.Zone == null)
		{
			return;
		}

		var zone = _zones.FirstOrDefault(x => x.Index == areaCluster.Area.Zone.Index);
		if (zone != null)
		{
			foreach (var area in zone.Areas)
			{
				if (area.MapObject is Polyline polyline)
				{
					polyline.Visible = true;
				}
				else if (area.MapObject is Polygon polygon)
				{
					polygon.Visible = true;
				}
			}
		}
	}

	/// <summary>
	/// Counterpart of RemovedFromCluster. When a marker is merged into a cluster, every outline of
	/// its zone is hidden, so the zone shows only through the cluster marker.
	/// </summary>
	private void AddToCluster(AreaCluster areaCluster)
	{
		if (areaCluster.Area.Zone == null)
		{
			return;
		}

		var zone = _zones.FirstOrDefault(x => x.Index == areaCluster.Area.Zone.Index);
		if (zone != null)
		{
			foreach (var area in zone.Areas)
			{
				if (area.MapObject is Polyline polyline)
				{
					polyline.Visible = false;
				}
				else if (area.MapObject is Polygon polygon)
				{
					polygon.Visible = false;
				}
			}
		}
	}

	/// <summary>
	/// Stores the position, fetches zones on a background thread, then rebuilds the map on the UI
	/// thread. The request reads the fields rather than the parameters, so if another call updates
	/// them first, both requests may use the newer position.
	/// </summary>
	private void LocationUpdated(double lat, double lon)
	{
		_lat = lat;
		_lon = lon;

		_threadManager.RunOnBackgroundThread(async () =>
		{
			var result = await _apiService.ZoneMap(_lat, _lon);
			// A false result means the processor has dealt with the failure. The map keeps its
			// previous zones.
			if (!_resultProcessorProvider.ProcessApiServiceResponseResult(result))
			{
				return;
			}

			_threadManager.RunOnUiThread(() =>
			{
				// All shapes, cluster items and zones are cleared before the rebuild. Indices
				// therefore restart at 0 and match the new tags.
				_map?.Clear();
				_clusterManager?.ClearItems();
				_zones.Clear();

				var index = 0;

				foreach (var zone in result.Response.Zones)
				{
					var info = new ZoneInfoModel
					{
						Guid = zone.Guid,
						Id = zone.ZoneId,
						Name = zone.Name,
						SiteName = zone.SiteName,
						Lat = zone.SiteLat,
						Lon = zone.SiteLon,
						Index = index,
						SiteImage = zone.SiteThumbnail,
						HasBays = zone.HasBays,
						HasZoneInfo = zone.HasZoneInfo,
						Discount = zone.Discount
					};
					_zones.Add(info);

					// Points is a flat list of alternating latitude and longitude values. A marker
					// uses the first pair, and shapes take every pair, so [51.5, -0.1, 51.6, -0.2]
					// gives two vertices.
					foreach (var z in zone.Areas)
					{
						var area = new AreaInfoModel
						{
							Zone = info,
							Type = (ZoneAreaTypeEnum)z.Type,
							StrokeColor = z.StrokeColor,
							FillColor = z.FillColor,
							StrokeColorSelected = z.StrokeColorSelected,
							FillColorSelected = z.FillColorSelected
						};

						if (area.Type == ZoneAreaTypeEnum.Marker)
						{
							area.SiteMapMarker = z.SiteMapMarker;
							area.SiteMapMarkerSelected = z.SiteMapMarkerSelected;

							// Marker areas get no map object. ZoneSelect and the renderer reach
							// them through ClusterItem.
							var item = new AreaCluster(area, z.Points[0], z.Points[1]);
							area.ClusterItem = item;
							_clusterManager?.AddItem(item);
						}

						if (area.Type == ZoneAreaTypeEnum.PolyLine)
						{
							var options = new PolylineOptions();
							// Masking with int.MaxValue clears the top bit of the ARGB int, which
							// caps alpha at 0x7F. An opaque 0xFF alpha becomes 0x7F, about half
							// opacity.
							options.InvokeColor(z.StrokeColor.ColorIntFromHtml() & int.MaxValue);
							options.InvokeWidth(4f);
							options.Clickable(true); // Make the polyline clickable

							for (var i = 0; i < z.Points.Count(); i += 2)
							{
								options.Add(new LatLng(z.Points[i], z.Points[i + 1]));
							}

							var polyline = _map.AddPolyline(options);
							// The tag holds the zone's index, which OnPolylineClick and
							// OnPolygonClick cast back to int to find the zone.
							polyline.Tag = index;
							area.MapObject = polyline;
						}
						else if (area.Type == ZoneAreaTypeEnum.Polygon)
						{
							var options = new PolygonOptions();
							options.InvokeStrokeColor(z.StrokeColor.ColorIntFromHtml() & int.MaxValue);
							options.InvokeStrokeWidth(4f);
							// The 0x3FFFFFFF mask caps fill alpha at 0x3F, so an opaque fill
							// becomes about a quarter opaque. The stroke keeps up to 0x7F.
							options.InvokeFillColor(z.FillColor.ColorIntFromHtml() & 0x3FFFFFFF);
							options.Clickable(true);

							for (var i = 0; i < z.Points.Count(); i += 2)
							{
								options.Add(new LatLng(z.Points[i], z.Points[i + 1]));
							}

							var polygon = _map.AddPolygon(options);
							polygon.Tag = index;
							area.MapObject = polygon;
						}

						info.Areas.Add(area);
					}

					// Cluster() runs once per zone inside the loop, after that zone's marker items
					// have been added.
					_clusterManager?.Cluster();

					index++;
				}
			});
		});
	}

	public void OnPolygonClick(Polygon polygon)
	{
		// Casts the tag set in LocationUpdated. A tag with no matching zone gives null, which
		// ZoneSelect treats as clearing the selection.
		ZoneSelect(_zones.FirstOrDefault(x => x.Index == (int)polygon.Tag));
	}

	public void OnPolylineClick(Polyline polyline)
	{
		ZoneSelect(_zones.FirstOrDefault(x => x.Index == (int)polyline.Tag));
	}

	/// <summary>
	/// Passes the marker to the cluster manager and returns true. This consumes the event, so the
	/// map skips its default marker behaviour.
	/// </summary>
	public bool OnMarkerClick(Marker marker)
	{
		_clusterManager?.OnMarkerClick(marker);

		return true;
	}

	/// <summary>
	/// Tapping empty map deselects. Clicks on clickable shapes are reported through their own
	/// listeners instead.
	/// </summary>
	public void OnMapClick(LatLng point)
	{
		ZoneSelect(null);
	}

	/// <summary>
	/// User edits to the zone field drop any map selection, so OnNext searches the typed text.
	/// Writes made by ZoneClear and ZoneSelect are skipped through _zoneIsChanging.
	/// </summary>
	private void _zoneText_TextChanged(object sender, TextChangedEventArgs e)
	{
		if (!_zoneIsChanging)
		{
			ZoneSelect(null);
		}
	}

	/// <summary>
	/// Resets the selection and hides the detail panel. _zoneIsChanging is raised around the text
	/// writes so the TextChanged handler does not call ZoneSelect again.
	/// </summary>
	public void ZoneClear()
	{
		_zoneSelected = null;
		_zoneIsChanging = true;

		_detailPanel.Visibility = ViewStates.Gone;
		_zoneText.Text = "";
		_zoneName.Text = "";

		_zoneIsChanging = false;
	}

	/// <summary>
	/// Returns at once when the zone is already selected, which includes null twice in a row.
	/// Otherwise every area of every zone is restyled, then the detail panel is filled or cleared.
	/// </summary>
	public void ZoneSelect(ZoneInfoModel zone)
	{
		if (_zoneSelected == zone)
		{
			return;
		}

		var clusterChanged = false;

		_zoneSelected = zone;

		foreach (var z in _zones)
		{
			var selected = z == zone;

			foreach (var area in z.Areas)
			{
				// A marker's look comes from the renderer reading Selected. An item whose flag
				// must change is replaced by a fresh AreaCluster at the same position carrying the
				// new flag, and Cluster() runs once at the end.
				if (area.ClusterItem is AreaCluster cluster)
				{
					if (cluster.Selected != selected)
					{
						_clusterManager?.RemoveItem(cluster);

						var newCluster = new AreaCluster(cluster.Area, cluster.Position.Latitude, cluster.Position.Longitude);
						newCluster.Selected = selected;
						area.ClusterItem = newCluster;

						_clusterManager?.AddItem(newCluster);

						clusterChanged = true;
					}
				}
				else if (area.MapObject is Polygon polygon)
				{
					// Selected shapes draw at width 7 with the selected colours, falling back to
					// the normal ones when none are set. The selected fill keeps up to 0x7F alpha
					// and the stroke is unmasked. Unselected shapes return to the width and masks
					// used when they were drawn.
					if (selected)
					{
						polygon.StrokeWidth = 7;
						polygon.StrokeColor = (area.StrokeColorSelected ?? area.StrokeColor).ColorIntFromHtml();
						polygon.FillColor = (area.FillColorSelected ?? area.FillColor).ColorIntFromHtml() & 0x7FFFFFFF;
					}
					else
					{
						polygon.StrokeWidth = 4f;
						polygon.StrokeColor = area.StrokeColor.ColorIntFromHtml() & int.MaxValue;
						polygon.FillColor = area.FillColor.ColorIntFromHtml() & 0x3FFFFFFF;
					}
				}
				else if (area.MapObject is Polyline polyline)
				{
					if (selected)
					{
						polyline.Width = 7;
						polyline.Color = (area.StrokeColorSelected ?? area.StrokeColor).ColorIntFromHtml();
					}
					else
					{
						polyline.Width = 4;
						polyline.Color = area.StrokeColor.ColorIntFromHtml() & int.MaxValue;
					}
				}
			}
		}

		if (clusterChanged)
		{
			_clusterManager?.Cluster();
		}

		// A null zone ends in ZoneClear, which empties the text fields and hides the panel.
		if (zone == null)
		{
			ZoneClear();
			return;
		}

		// The text writes below are flagged so the TextChanged handler does not deselect the zone
		// being shown.
		_zoneIsChanging = true;

		_zoneText.Text = zone.Id;
		_zoneName.Text = zone.Name;
		_siteName.Text = zone.SiteName;

		_detailPanel.Visibility = ViewStates.Visible;
		_detailIcon.Visibility = ViewStates.Visible;
		// The detail icon shows until the site image loads, then the two views swap. Without a
		// SiteImage the detail icon stays.
		_siteIcon.Visibility = ViewStates.Invisible;

		if (zone.SiteImage != null)
		{
			_siteImageProvider.LoadImage(zone.SiteImage.Value, (img) =>
			{
				_siteIcon.SetImageBitmap(img);
				_detailIcon.Visibility = ViewStates.Invisible;
				_siteIcon.Visibility = ViewStates.Visible;
			});
		}

		_zoneIsChanging = false;
	}

	private void _nextButton_Click(object sender, EventArgs e)
	{
		OnNext();
	}

	private void _detailPanel_Click(object sender, EventArgs e)
	{
		OnNext();
	}

	/// <summary>
	/// Returning true consumes the click. Items whose area has no zone are ignored.
	/// </summary>
	public bool OnClusterItemClick(Java.Lang.Object item)
	{
		if (item is AreaCluster areaCluster)
		{
			if (areaCluster.Area.Zone != null)
			{
				ZoneSelect(_zones.FirstOrDefault(x => x.Index == areaCluster.Area.Zone.Index));
			}
		}

		return true;
	}

	/// <summary>
	/// Cluster item for one marker area. It carries the area and the Selected flag the renderer
	/// uses to pick the marker image. The IntPtr constructor is the one Java interop uses to wrap
	/// an existing Java object.
	/// </summary>
	private class AreaCluster : Java.Lang.Object, IClusterItem
	{
		public LatLng Position { get; }

		public string Snippet { get; }

		public string Title { get; }

		public AreaInfoModel Area { get; set; }

		public bool Selected { get; set; }

		public Java.Lang.Float ZIndex { get; } = new Java.Lang.Float(0);

		public AreaCluster(AreaInfoModel area, double lat, double lon)
		{
			Position = new LatLng(lat, lon);
			Snippet = "";
			Title = "";
			Area = area;
		}

		public AreaCluster(IntPtr handle, JniHandleOwnership transfer) : base(handle, transfer)
		{
		}
	}

	/// <summary>
	/// Records in _clusteredItems which area items are currently inside a cluster marker. The first
	/// time an item shows up in a cluster, the add action runs. When the item is rendered on its
	/// own again, it is removed from the set and the remove action runs, so each action fires once
	/// per change.
	/// </summary>
	private class ClusterRenderer : DefaultClusterRenderer
	{
		private readonly IMapMarkerImageProvider _mapMarkerImageProvider;
		private readonly Action<AreaCluster> _addedToClusterAction;
		private readonly Action<AreaCluster> _removedFromClusterAction;
		private readonly HashSet<AreaCluster> _clusteredItems = [];

		protected ClusterRenderer(IntPtr javaReference, JniHandleOwnership transfer) : base(javaReference, transfer)
		{
		}

		public ClusterRenderer(Context context, GoogleMap map, ClusterManager clusterManager,
			IMapMarkerImageProvider mapMarkerImageProvider, Action<AreaCluster> addedToClusterAction,
			Action<AreaCluster> removedFromClusterAction) : base(context, map, clusterManager)
		{
			_mapMarkerImageProvider = mapMarkerImageProvider;
			_addedToClusterAction = addedToClusterAction;
			_removedFromClusterAction = removedFromClusterAction;
		}

		protected override void OnClusterUpdated(ICluster cluster, Marker marker)
		{
			base.OnClusterUpdated(cluster, marker);

			// The three cluster hooks share this check. HashSet.Add returns false for items
			// already recorded, which stops repeat notifications.
			foreach (var item in cluster.Items)
			{
				if (item is AreaCluster areaCluster)
				{
					if (_clusteredItems.Add(areaCluster))
					{
						_addedToClusterAction?.Invoke(areaCluster);
					}
				}
			}
		}

		protected override void OnClusterRendered(ICluster cluster, Marker marker)
		{
			base.OnClusterRendered(cluster, marker);

			foreach (var item in cluster.Items)
			{
				if (item is AreaCluster areaCluster)
				{
					if (_clusteredItems.Add(areaCluster))
					{
						_addedToClusterAction?.Invoke(areaCluster);
					}
				}
			}
		}

		protected override void OnBeforeClusterRendered(ICluster cluster, MarkerOptions markerOptions)
		{
			base.OnBeforeClusterRendered(cluster, markerOptions);

			foreach (var item in cluster.Items)
			{
				if (item is AreaCluster areaCluster)
				{
					if (_clusteredItems.Add(areaCluster))
					{
						_addedToClusterAction?.Invoke(areaCluster);
					}
				}
			}
		}

		protected override void OnClusterItemUpdated(Java.Lang.Object item, Marker marker)
		{
			// Picks the marker image from Selected, falling back to the normal marker when no
			// selected one exists. The item is then reported as out of any cluster if it had been
			// recorded.
			if (item is AreaCluster areaCluster)
			{
				var info = areaCluster.Area;

				if (areaCluster.Selected)
				{
					MarkerImageLoad(marker, info.SiteMapMarkerSelected ?? info.SiteMapMarker);
				}
				else
				{
					MarkerImageLoad(marker, info.SiteMapMarker);
				}

				if (_clusteredItems.Remove(areaCluster))
				{
					_removedFromClusterAction?.Invoke(areaCluster);
				}
			}
			else
			{
				base.OnClusterItemUpdated(item, marker);
			}
		}

		protected override void OnClusterItemRendered(Java.Lang.Object clusterItem, Marker marker)
		{
			if (clusterItem is AreaCluster areaCluster)
			{
				var info = areaCluster.Area;

				if (areaCluster.Selected)
				{
					MarkerImageLoad(marker, info.SiteMapMarkerSelected ?? info.SiteMapMarker);
				}
				else
				{
					MarkerImageLoad(marker, info.SiteMapMarker);
				}

				if (_clusteredItems.Remove(areaCluster))
				{
					_removedFromClusterAction?.Invoke(areaCluster);
				}
			}
			else
			{
				base.OnClusterItemRendered(clusterItem, marker);
			}
		}

		/// <summary>
		/// Without a guid, and in both of the loader's later callbacks, the marker gets the bundled
		/// site_map_marker_white drawable. Only the first callback applies the loaded bitmap.
		/// </summary>
		private void MarkerImageLoad(Marker marker, MapMarkerGuid? mapMarker)
		{
			if (mapMarker == null)
			{
				marker.SetIcon(BitmapDescriptorFactory.FromResource(Resource.Drawable.site_map_marker_white));
				return;
			}

			_mapMarkerImageProvider.LoadImage(new ImageGuid(mapMarker.Value.ToGuid()), (img) =>
			{
				marker.SetIcon(BitmapDescriptorFactory.FromBitmap(img));
			}, () =>
			{
				marker.SetIcon(BitmapDescriptorFactory.FromResource(Resource.Drawable.site_map_marker_white));
			}, () =>
			{
				marker.SetIcon(BitmapDescriptorFactory.FromResource(Resource.Drawable.site_map_marker_white));
			});
		}
	}

	private void View_Initialise()
	{
		_nextButton.SetTitle("h");
	}

	/// <summary>
	/// Refreshes the toolbar on each resume, with the formatted user id in the sub heading.
	/// </summary>
	private void View_InitialiseForDisplay()
	{
		_toolBarProvider?.HeadingSub_Set(string.Format(_localisationRepository.Main_SubHeading,
			_settingsRepository.User_DorriBexId_Formatted));
		_toolBarProvider?.ToolBar_LeftButton(ButtonTypeEnum.Back);
		_toolBarProvider?.Heading_Set(_localisationRepository.ZoneMap_Heading);
	}

	private View LoadViews(LayoutInflater inflater, ViewGroup container)
	{
		var rootView = inflater.Inflate(LayoutResource, container, false);

		LoadViews(rootView);

		return rootView;
	}

	private void LoadViews(View rootView)
	{
		_zoneText = rootView.FindViewById<EditText>(Resource.Id.zoneId);
		_nextButton = rootView.FindViewById<Button>(Resource.Id.nextButton);
		_locationDisabledLabel = rootView.FindViewById<TextView>(Resource.Id.locationDisabledLabel);
		_detailPanel = rootView.FindViewById<ConstraintLayout>(Resource.Id.detailPanel);
		_siteIcon = rootView.FindViewById<ImageView>(Resource.Id.siteIcon);
		_detailIcon = rootView.FindViewById<TextView>(Resource.Id.detailIcon);
		_zoneName = rootView.FindViewById<TextView>(Resource.Id.zoneName);
		_siteName = rootView.FindViewById<TextView>(Resource.Id.siteName);
		_acceleratorButton = rootView.FindViewById<TextView>(Resource.Id.acceleratorButton);
		_line1 = rootView.FindViewById<View>(Resource.Id.line1);
		_line2 = rootView.FindViewById<View>(Resource.Id.line2);
	}

	/// <summary>
	/// Opens a chooser listing the search results as 'Id - Name (SiteName)', keyed by zone guid.
	/// The choice arrives in Zone_Selected.
	/// </summary>
	private void ZoneSearch()
	{
		HideKeyboard();

		_navigationProvider?.PopupView<SelectDictionaryDialogFragment>(
			true,
			c =>
			{
				foreach (var item in _searchZones)
				{
					c.AddItem(
						item.Guid.ToGuid(),
						$"{item.Id} - {item.Name} ({item.SiteName})"
					);
				}

				c.Initialise(_localisationRepository.ZoneMap_Choose_Heading, _localisationRepository.ZoneMap_Choose_Cancel, Zone_Selected);
			});
	}

	/// <summary>
	/// An empty guid, or one not found in _searchZones, ends without navigation. Otherwise the zone
	/// is registered in the DI context and SessionCreateFragment is pushed.
	/// </summary>
	private void Zone_Selected(Guid guid, string name)
	{
		var zoneGuid = new ZoneGuid(guid);

		if (zoneGuid == ZoneGuid.Empty)
		{
			return;
		}

		var zone = _searchZones.FirstOrDefault(x => x.Guid == zoneGuid);
		if (zone == null)
		{
			return;
		}

		_diContext.RegisterContextualService<ZoneInfoModel>(zone);

		_navigationProvider?.PushView<SessionCreateFragment>();
	}

	private ZoneInfoModel _zoneSelected;

	/// <summary>
	/// A zone selected on the map takes priority. Otherwise the trimmed text is checked for
	/// '#lat,lon#' coordinates. Any other text is sent as a zone search, including coordinates that
	/// fail to parse.
	/// </summary>
	private void OnNext()
	{
		HideKeyboard();

		if (_zoneSelected != null)
		{
			_diContext.RegisterContextualService<ZoneInfoModel>(_zoneSelected);

			_navigationProvider?.PushView<SessionCreateFragment>();
			return;
		}

		var zoneId = _zoneText.Text?.Trim() ?? "";

		if (zoneId.StartsWith("#") && zoneId.EndsWith("#") && zoneId.Contains(","))
		{
			// '#,#' reloads zones 0.1 degrees of longitude east of the last position, without
			// setting the suppress flag.
			if (zoneId == "#,#")
			{
				LocationUpdated(_lat, _lon + 0.1);
				return;
			}

			zoneId = zoneId.Substring(1, zoneId.Length - 2);

			// '#51.5,-0.1#' becomes '51.5,-0.1' and splits into two parts, which are parsed with
			// the current culture. If the split does not give exactly two parts, or parsing fails,
			// the stripped text goes to the search below.
			var hash = zoneId.Split(",");

			if (hash.Length == 2)
			{
				if (double.TryParse(hash[0], out var lat) && double.TryParse(hash[1], out var lon))
				{
					// Keeps later location callbacks from replacing the position entered by hand.
					_suppressAutoLocationChange = true;

					LocationUpdated(lat, lon);
					return;
				}
			}
		}

		// The progress view is dismissed in finally, so an early return after a failed response
		// still closes it.
		var progress = _progressViewFactory.Create(_localisationRepository.Session_Create_PleaseWait);
		progress.Show();

		_threadManager.RunOnBackgroundThread(async () =>
		{
			try
			{
				HttpCallMobileResult<ZoneSearchResponse> resp;

				using (var timer = new AppMinExecTime(RelativeTimesMs._1Second))
				{
					resp = await _apiService.ZoneSearch(zoneId, _lat, _lon);
					if (!_resultProcessorProvider.ProcessApiServiceResponseResult(resp))
					{
						return;
					}
				}

				_searchZones.Clear();

				var index = 0;

				// Results are sorted nearest first and indexed in that order.
				foreach (var zone in resp.Response.Zones.OrderBy(x => x.DistanceKm))
				{
					var info = new ZoneInfoModel
					{
						Guid = zone.Guid,
						Id = zone.ZoneId,
						Name = zone.Name,
						SiteName = zone.SiteName,
						SiteImage = zone.SiteThumbnail,
						Lat = zone.SiteLat,
						Lon = zone.SiteLon,
						Index = index,
						HasBays = zone.HasBays,
						HasZoneInfo = zone.HasZoneInfo,
						Discount = zone.Discount
					};
					_searchZones.Add(info);

					index++;
				}

				await _threadManager.RunOnUiThreadAsync(() =>
				{
					// No results shows an error alert. A single result goes straight to
					// SessionCreateFragment, and several open the chooser in ZoneSearch.
					if (!_searchZones.Any())
					{
						_alertViewFactory.CreateOk(_localisationRepository.Error_Title,
							_localisationRepository.ZoneMap_Search_NoResults).Show();
					}
					else if (_searchZones.Count == 1)
					{
						_diContext.RegisterContextualService<ZoneInfoModel>(_searchZones[0]);

						_navigationProvider?.PushView<SessionCreateFragment>();
					}
					else
					{
						ZoneSearch();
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
