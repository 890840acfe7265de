// Stand-in for Google Maps (Android.Gms.Maps, .Model) and its clustering utility (Android.Gms.Maps.Utils.Clustering,
// .View). No map is drawn: a GoogleMap keeps the markers, polygons, polylines, camera, style and info window that
// the screens set, and calls their map-ready, click and camera-idle callbacks. The cluster manager groups the
// items that fall in the same 100-pixel square at the camera's zoom (four or more make a cluster) and renders
// them through its renderer's callbacks as markers on the map.
//
// The host's part (not Maps API), for a test or an example:
//   GoogleMap.Last                        the map most recently handed to a map-ready callback
//   map.Markers / Polygons / Polylines    what is on the map; map.CameraPosition, map.InfoWindow(Marker)
//   map.Click(marker | polygon | polyline | LatLng), map.ClickInfoWindow()
//                                         a tap, run on the UI thread (then waits until it is idle)
using Android.App;
using Android.Content;
using Android.Gms.Maps.Model;
using Android.Gms.Maps.Utils.Clustering;
using Android.Graphics;
using Android.OS;
using Android.Runtime;
using Android.Views;
using Android.Widget;

namespace Android.Gms.Maps
{
    public interface IOnMapReadyCallback
    {
        void OnMapReady(GoogleMap googleMap);
    }

    public interface IOnMapsSdkInitializedCallback
    {
        void OnMapsSdkInitialized(MapsInitializer.Renderer renderer);
    }

    public static class MapsInitializer
    {
        public enum Renderer { Legacy, Latest }

        /// <summary>
        /// Calls back at once, inside this call, with the preferred renderer; the Maps SDK calls
        /// back once it is initialized, with the renderer it chose, which can differ.
        /// </summary>
        public static int Initialize(Context context, Renderer preferredRenderer, IOnMapsSdkInitializedCallback callback)
        {
            callback?.OnMapsSdkInitialized(preferredRenderer);
            return 0;
        }
    }

    [Register("com.google.android.gms.maps.SupportMapFragment")]
    public class SupportMapFragment : AndroidX.Fragment.App.Fragment
    {
        private GoogleMap _map;

        public override View OnCreateView(LayoutInflater inflater, ViewGroup container, Bundle savedInstanceState) => new FrameLayout(Activity);

        /// <summary>The callback gets the map on the UI thread, after the current work.</summary>
        public void GetMapAsync(IOnMapReadyCallback callback) =>
            new Handler(Looper.MainLooper).Post(() => callback.OnMapReady(GoogleMap.Last = _map ??= new GoogleMap()));
    }

    public sealed class CameraUpdate : Java.Lang.Object
    {
        internal CameraUpdate(LatLng target, float zoom) { Target = target; Zoom = zoom; }
        internal LatLng Target { get; }
        internal float Zoom { get; }
    }

    public static class CameraUpdateFactory
    {
        public static CameraUpdate NewLatLngZoom(LatLng latLng, float zoom) => new CameraUpdate(latLng, zoom);
    }

    public sealed class GoogleMap : Java.Lang.Object
    {
        private readonly List<Marker> _markers = new();
        private readonly List<Polygon> _polygons = new();
        private readonly List<Polyline> _polylines = new();
        private IOnMarkerClickListener _markerClick;
        private IOnPolygonClickListener _polygonClick;
        private IOnPolylineClickListener _polylineClick;
        private IOnMapClickListener _mapClick;
        private IOnInfoWindowClickListener _infoWindowClick;
        private IOnCameraIdleListener _cameraIdle;
        private IInfoWindowAdapter _infoWindowAdapter;
        private Marker _infoWindowMarker;
        private View _infoWindow;

        internal GoogleMap() { }

        public static GoogleMap Last { get; internal set; }

        public CameraPosition CameraPosition { get; private set; } = new CameraPosition(new LatLng(0, 0), 2);
        /// <summary>
        /// Only stored: no location dot and no permission check, where the Maps SDK throws a
        /// SecurityException without location permission.
        /// </summary>
        public bool MyLocationEnabled { get; set; }
        public MapStyleOptions MapStyle { get; private set; }
        public IReadOnlyList<Marker> Markers { get { lock (_markers) return _markers.ToList(); } }
        public IReadOnlyList<Polygon> Polygons { get { lock (_markers) return _polygons.ToList(); } }
        public IReadOnlyList<Polyline> Polylines { get { lock (_markers) return _polylines.ToList(); } }

        /// <summary>The marker whose info window shows, and the view its adapter gave (null when none).</summary>
        public Marker InfoWindowMarker => _infoWindowMarker;
        public View InfoWindow => _infoWindow;

        public void SetOnMarkerClickListener(IOnMarkerClickListener listener) => _markerClick = listener;
        public void SetOnPolygonClickListener(IOnPolygonClickListener listener) => _polygonClick = listener;
        public void SetOnPolylineClickListener(IOnPolylineClickListener listener) => _polylineClick = listener;
        public void SetOnMapClickListener(IOnMapClickListener listener) => _mapClick = listener;
        public void SetOnInfoWindowClickListener(IOnInfoWindowClickListener listener) => _infoWindowClick = listener;
        public void SetOnCameraIdleListener(IOnCameraIdleListener listener) => _cameraIdle = listener;
        public void SetInfoWindowAdapter(IInfoWindowAdapter adapter) => _infoWindowAdapter = adapter;

        /// <summary>
        /// Always true, since the style is never parsed; the Maps SDK returns false when the style
        /// fails to parse.
        /// </summary>
        public bool SetMapStyle(MapStyleOptions style)
        {
            MapStyle = style;
            return true;
        }

        /// <summary>Moves the camera; the camera-idle listener is told after the current work.</summary>
        public void MoveCamera(CameraUpdate update)
        {
            // Zoom is kept as given; the Maps SDK clamps it to the map's minimum and maximum zoom.
            CameraPosition = new CameraPosition(update.Target, update.Zoom);
            new Handler(Looper.MainLooper).Post(() => _cameraIdle?.OnCameraIdle());
        }

        public Marker AddMarker(MarkerOptions options) => Add(_markers, new Marker(this, options));
        public Polygon AddPolygon(PolygonOptions options) => Add(_polygons, new Polygon(options));
        public Polyline AddPolyline(PolylineOptions options) => Add(_polylines, new Polyline(options));

        private T Add<T>(List<T> list, T item)
        {
            lock (_markers) list.Add(item);
            return item;
        }

        public void Clear()
        {
            lock (_markers)
            {
                foreach (var marker in _markers) marker.Map = null;
                _markers.Clear();
                _polygons.Clear();
                _polylines.Clear();
            }
            _infoWindowMarker = null;
            _infoWindow = null;
        }

        internal void Remove(Marker marker)
        {
            lock (_markers) _markers.Remove(marker);
            if (_infoWindowMarker == marker) (_infoWindowMarker, _infoWindow) = (null, null);
        }

        internal void ShowInfoWindow(Marker marker)
        {
            _infoWindowMarker = marker;
            // With no adapter the view is null; the Maps SDK then draws its default window with
            // the marker's title.
            _infoWindow = _infoWindowAdapter == null ? null : _infoWindowAdapter.GetInfoWindow(marker) ?? _infoWindowAdapter.GetInfoContents(marker);
        }

        // ---- the host's taps

        /// <summary>Taps a marker: its listener, else (or when the listener returns false) its info window shows.</summary>
        public void Click(Marker marker) => Tap(() =>
        {
            // When the listener returns false or is absent, the Maps SDK also moves the camera to
            // the marker; here only the info window opens.
            if (_markerClick?.OnMarkerClick(marker) != true) ShowInfoWindow(marker);
        });

        /// <summary>Taps a polygon or polyline: its listener, if it is clickable and visible.</summary>
        public void Click(Polygon polygon) => Tap(() =>
        {
            if (polygon.Clickable && polygon.Visible) _polygonClick?.OnPolygonClick(polygon);
        });

        public void Click(Polyline polyline) => Tap(() =>
        {
            if (polyline.Clickable && polyline.Visible) _polylineClick?.OnPolylineClick(polyline);
        });

        /// <summary>Taps the map where there is no marker or shape: the info window closes and the map's listener is told.</summary>
        public void Click(LatLng point) => Tap(() =>
        {
            (_infoWindowMarker, _infoWindow) = (null, null);
            _mapClick?.OnMapClick(point);
        });

        /// <summary>Taps the info window that shows.</summary>
        public void ClickInfoWindow() => Tap(() =>
        {
            if (_infoWindowMarker != null) _infoWindowClick?.OnInfoWindowClick(_infoWindowMarker);
        });

        private static void Tap(Action tap)
        {
            Host.Run(tap);
            if (Looper.MyLooper() != Looper.MainLooper) Host.WaitIdle();
        }

        public interface IOnMarkerClickListener
        {
            bool OnMarkerClick(Marker marker);
        }

        public interface IOnPolygonClickListener
        {
            void OnPolygonClick(Polygon polygon);
        }

        public interface IOnPolylineClickListener
        {
            void OnPolylineClick(Polyline polyline);
        }

        public interface IOnMapClickListener
        {
            void OnMapClick(LatLng point);
        }

        public interface IOnInfoWindowClickListener
        {
            void OnInfoWindowClick(Marker marker);
        }

        public interface IOnCameraIdleListener
        {
            void OnCameraIdle();
        }

        public interface IInfoWindowAdapter
        {
            View GetInfoWindow(Marker marker);
            View GetInfoContents(Marker marker);
        }
    }
}

namespace Android.Gms.Maps.Model
{
    public sealed class LatLng : Java.Lang.Object
    {
        /// <summary>
        /// Values are stored as given and equality is by reference; the Maps LatLng clamps latitude
        /// to ±90, wraps longitude into −180 to 180 and compares by value.
        /// </summary>
        public LatLng(double latitude, double longitude) { Latitude = latitude; Longitude = longitude; }
        public double Latitude { get; }
        public double Longitude { get; }
        public override string ToString() => $"lat/lng: ({Latitude},{Longitude})";
    }

    public sealed class CameraPosition : Java.Lang.Object
    {
        public CameraPosition(LatLng target, float zoom) { Target = target; Zoom = zoom; }
        public LatLng Target { get; }
        /// <summary>
        /// Holds only target and zoom; the Maps CameraPosition also has tilt and bearing.
        /// </summary>
        public float Zoom { get; }
    }

    /// <summary>A marker's icon: the drawable resource id or the bitmap it was made from.</summary>
    public sealed class BitmapDescriptor : Java.Lang.Object
    {
        internal BitmapDescriptor(int resourceId, Bitmap bitmap) { ResourceId = resourceId; Bitmap = bitmap; }
        public int ResourceId { get; }
        public Bitmap Bitmap { get; }
    }

    public static class BitmapDescriptorFactory
    {
        public static BitmapDescriptor FromResource(int resourceId) => new BitmapDescriptor(resourceId, null);
        public static BitmapDescriptor FromBitmap(Bitmap image) => new BitmapDescriptor(0, image);
    }

    /// <summary>A style from a raw resource (kept by its id; nothing is drawn).</summary>
    public sealed class MapStyleOptions : Java.Lang.Object
    {
        private MapStyleOptions(int resourceId) { ResourceId = resourceId; }
        public int ResourceId { get; }
        /// <summary>
        /// The raw resource is never read; the Maps SDK reads its JSON and throws
        /// Resources.NotFoundException for a missing id.
        /// </summary>
        public static MapStyleOptions LoadRawResourceStyle(Context context, int resourceId) => new MapStyleOptions(resourceId);
    }

    public sealed class MarkerOptions : Java.Lang.Object
    {
        internal LatLng Position;
        internal string Title;
        internal BitmapDescriptor Icon;

        public MarkerOptions SetPosition(LatLng position) { Position = position; return this; }
        public MarkerOptions SetTitle(string title) { Title = title; return this; }
        public MarkerOptions SetIcon(BitmapDescriptor icon) { Icon = icon; return this; }
    }

    public sealed class Marker : Java.Lang.Object
    {
        internal GoogleMap Map;

        internal Marker(GoogleMap map, MarkerOptions options)
        {
            Map = map;
            (Position, Title, Icon) = (options.Position, options.Title, options.Icon);
        }

        public LatLng Position { get; }
        public string Title { get; }
        public BitmapDescriptor Icon { get; private set; }
        public object Tag { get; set; }

        public void SetIcon(BitmapDescriptor icon) => Icon = icon;
        public void ShowInfoWindow() => Map?.ShowInfoWindow(this);

        public void Remove()
        {
            Map?.Remove(this);
            Map = null;
        }
    }

    public sealed class PolylineOptions : Java.Lang.Object
    {
        internal readonly List<LatLng> Points = new();
        internal int Color = unchecked((int)0xff000000);
        internal float Width = 10;
        internal bool IsClickable;

        public PolylineOptions Add(params LatLng[] points) { Points.AddRange(points); return this; }
        public PolylineOptions InvokeColor(int color) { Color = color; return this; }
        public PolylineOptions InvokeWidth(float width) { Width = width; return this; }
        public PolylineOptions Clickable(bool clickable) { IsClickable = clickable; return this; }
    }

    public sealed class Polyline : Java.Lang.Object
    {
        internal Polyline(PolylineOptions options)
        {
            (Points, Color, Width, Clickable) = (options.Points.ToList(), options.Color, options.Width, options.IsClickable);
        }

        public IList<LatLng> Points { get; }
        public int Color { get; set; }
        public float Width { get; set; }
        public bool Clickable { get; set; }
        public bool Visible { get; set; } = true;
        public object Tag { get; set; }
    }

    public sealed class PolygonOptions : Java.Lang.Object
    {
        internal readonly List<LatLng> Points = new();
        internal int StrokeColor = unchecked((int)0xff000000);
        internal float StrokeWidth = 10;
        internal int FillColor;
        internal bool IsClickable;

        public PolygonOptions Add(params LatLng[] points) { Points.AddRange(points); return this; }
        public PolygonOptions InvokeStrokeColor(int color) { StrokeColor = color; return this; }
        public PolygonOptions InvokeStrokeWidth(float width) { StrokeWidth = width; return this; }
        public PolygonOptions InvokeFillColor(int color) { FillColor = color; return this; }
        public PolygonOptions Clickable(bool clickable) { IsClickable = clickable; return this; }
    }

    public sealed class Polygon : Java.Lang.Object
    {
        internal Polygon(PolygonOptions options)
        {
            (Points, StrokeColor, StrokeWidth, FillColor, Clickable) =
                (options.Points.ToList(), options.StrokeColor, options.StrokeWidth, options.FillColor, options.IsClickable);
        }

        public IList<LatLng> Points { get; }
        public int StrokeColor { get; set; }
        public float StrokeWidth { get; set; }
        public int FillColor { get; set; }
        public bool Clickable { get; set; }
        public bool Visible { get; set; } = true;
        public object Tag { get; set; }
    }
}

namespace Android.Gms.Maps.Utils.Clustering
{
    public interface IClusterItem
    {
        LatLng Position { get; }
        string Title { get; }
    }

    public interface ICluster
    {
        LatLng Position { get; }
        ICollection<IClusterItem> Items { get; }
        int Size { get; }
    }

    internal sealed class Cluster : ICluster
    {
        public Cluster(List<IClusterItem> items)
        {
            Items = items;
            Position = new LatLng(items.Average(i => i.Position.Latitude), items.Average(i => i.Position.Longitude));
        }

        public LatLng Position { get; }
        public ICollection<IClusterItem> Items { get; }
        public int Size => Items.Count;
    }

    /// <summary>Keeps the items; Cluster() (and each camera idle) groups them and has the renderer draw them.</summary>
    public class ClusterManager : Java.Lang.Object, GoogleMap.IOnMarkerClickListener, GoogleMap.IOnCameraIdleListener
    {
        private const double CellPixels = 100;
        private readonly GoogleMap _map;
        private readonly List<IClusterItem> _items = new();
        private IOnClusterItemClickListener _itemClick;

        public ClusterManager(Context context, GoogleMap map)
        {
            _map = map;
            Renderer = new View.DefaultClusterRenderer(context, map, this);
        }

        public View.DefaultClusterRenderer Renderer { get; set; }

        public bool AddItem(IClusterItem item) { lock (_items) _items.Add(item); return true; }
        public bool RemoveItem(IClusterItem item) { lock (_items) return _items.Remove(item); }
        public void ClearItems() { lock (_items) _items.Clear(); }

        public void SetOnClusterItemClickListener(IOnClusterItemClickListener listener) => _itemClick = listener;

        /// <summary>Groups the items by the 100-pixel square of the world map (256 pixels at zoom 0) they fall in.</summary>
        public void Cluster()
        {
            List<IClusterItem> items;
            lock (_items) items = _items.ToList();
            var size = 256 * Math.Pow(2, _map.CameraPosition.Zoom);
            var groups = items.GroupBy(i =>
            {
                var sin = Math.Sin(i.Position.Latitude * Math.PI / 180);
                var x = (i.Position.Longitude + 180) / 360 * size;
                var y = (0.5 - Math.Log((1 + sin) / (1 - sin)) / (4 * Math.PI)) * size;
                return (Math.Floor(x / CellPixels), Math.Floor(y / CellPixels));
            });
            // Grouping and rendering run at once on the caller's thread; the library clusters in
            // the background and animates markers on the UI thread.
            Renderer.Render(groups.Select(g => new Cluster(g.ToList())).ToList());
        }

        public void OnCameraIdle() => Cluster();

        /// <summary>A tap on an item's marker goes to the item click listener; a cluster's marker is not handled.</summary>
        public bool OnMarkerClick(Marker marker) =>
            Renderer.ItemOf(marker) is Java.Lang.Object item && _itemClick != null && _itemClick.OnClusterItemClick(item);

        public interface IOnClusterItemClickListener
        {
            bool OnClusterItemClick(Java.Lang.Object item);
        }
    }
}

namespace Android.Gms.Maps.Utils.Clustering.View
{
    /// <summary>
    /// Draws a cluster of MinClusterSize or more items as one marker (made anew on each render), and any other item
    /// as its own marker (kept while the item shows alone), telling the On... callbacks.
    /// </summary>
    public class DefaultClusterRenderer : Java.Lang.Object
    {
        private readonly GoogleMap _map;
        private readonly Dictionary<IClusterItem, Marker> _itemMarkers = new();
        private readonly List<Marker> _clusterMarkers = new();

        public DefaultClusterRenderer(Context context, GoogleMap map, ClusterManager clusterManager) { _map = map; }
        protected DefaultClusterRenderer(IntPtr javaReference, JniHandleOwnership transfer) : base(javaReference, transfer) { }

        public int MinClusterSize { get; set; } = 4;

        internal IClusterItem ItemOf(Marker marker) => _itemMarkers.FirstOrDefault(x => x.Value == marker).Key;

        internal void Render(List<Cluster> clusters)
        {
            foreach (var marker in _clusterMarkers) marker.Remove();
            _clusterMarkers.Clear();
            var alone = new HashSet<IClusterItem>();
            foreach (var cluster in clusters)
            {
                if (cluster.Size >= MinClusterSize)
                {
                    // The marker gets no icon unless OnBeforeClusterRendered sets one; the
                    // library's renderer draws a bubble with the item count.
                    var options = new MarkerOptions().SetPosition(cluster.Position);
                    OnBeforeClusterRendered(cluster, options);
                    var marker = _map.AddMarker(options);
                    _clusterMarkers.Add(marker);
                    OnClusterRendered(cluster, marker);
                    continue;
                }
                foreach (var item in cluster.Items)
                {
                    alone.Add(item);
                    if (_itemMarkers.TryGetValue(item, out var marker) && marker.Map != null)
                    {
                        OnClusterItemUpdated((Java.Lang.Object)item, marker);
                        continue;
                    }
                    // The options get only position and title, and no OnBeforeClusterItemRendered
                    // hook runs first, unlike the library's renderer, which lets a subclass change
                    // them.
                    marker = _map.AddMarker(new MarkerOptions().SetPosition(item.Position).SetTitle(item.Title));
                    _itemMarkers[item] = marker;
                    OnClusterItemRendered((Java.Lang.Object)item, marker);
                }
            }
            foreach (var item in _itemMarkers.Keys.Where(i => !alone.Contains(i)).ToList())
            {
                _itemMarkers[item].Remove();
                _itemMarkers.Remove(item);
            }
        }

        protected virtual void OnBeforeClusterRendered(ICluster cluster, MarkerOptions markerOptions) { }
        protected virtual void OnClusterRendered(ICluster cluster, Marker marker) { }
        /// <summary>
        /// Never called here, since cluster markers are always made anew; the library calls it when
        /// it reuses a cluster's marker.
        /// </summary>
        protected virtual void OnClusterUpdated(ICluster cluster, Marker marker) { }
        protected virtual void OnClusterItemRendered(Java.Lang.Object clusterItem, Marker marker) { }
        protected virtual void OnClusterItemUpdated(Java.Lang.Object item, Marker marker) { }
    }
}
