/*
 * Exposes the static methods of the Java class com.google.maps.android.PolyUtil to .NET. Each
 * method packs its arguments into JNI argument slots, calls the matching static Java method
 * through the shared _members table, and converts the result back. LatLng arguments pass the
 * handle their managed peer already holds, and a null LatLng becomes IntPtr.Zero. List and string
 * arguments are turned into new local JNI references that the method owns and deletes in a finally
 * block. GC.KeepAlive then keeps the managed wrappers reachable until the native call has
 * returned, and no state is shared except the static _members.
 */
#pragma warning disable 1591

using System;
using Android.Runtime;
using Java.Interop;

namespace Android.Gms.Maps.Utils {
	// Metadata.xml XPath class reference: path="/api/package[@name='com.google.maps.android']/class[@name='PolyUtil']"
	[global::Android.Runtime.Register ("com/google/maps/android/PolyUtil", DoNotGenerateAcw=true)]
	public class PolyUtil : global::Java.Lang.Object {
		// Metadata.xml XPath field reference: path="/api/package[@name='com.google.maps.android']/class[@name='PolyUtil']/field[@name='DEFAULT_TOLERANCE']"
		[Register ("DEFAULT_TOLERANCE")]
		public const double DefaultTolerance = (double) 0.1;

		/// <summary>
		/// Raw JNI handle of the Java PolyUtil class, read from _members; ThresholdClass returns
		/// the same handle.
		/// </summary>
		internal static IntPtr class_ref {
			get {
				return _members.JniPeerType.PeerReference.Handle;
			}
		}

		/// <summary>
		/// Static lookup table that ties the Java class name to this managed type. Every static
		/// call below finds its Java method by passing an __id string to _members.StaticMethods, so
		/// this class name has to agree with the Register attribute on the class.
		/// </summary>
		static global::Java.Interop.JniPeerMembers _members = new XAPeerMembers ("com/google/maps/android/PolyUtil", typeof (PolyUtil));

		[global::System.Diagnostics.DebuggerBrowsable (global::System.Diagnostics.DebuggerBrowsableState.Never)]
		[global::System.ComponentModel.EditorBrowsable (global::System.ComponentModel.EditorBrowsableState.Never)]
		public override global::Java.Interop.JniPeerMembers JniPeerMembers {
			// Gives the Java.Lang.Object base the same member table the static calls use, so every
			// lookup for this type refers to one Java class.
			get { return _members; }
		}

		[global::System.Diagnostics.DebuggerBrowsable (global::System.Diagnostics.DebuggerBrowsableState.Never)]
		[global::System.ComponentModel.EditorBrowsable (global::System.ComponentModel.EditorBrowsableState.Never)]
		protected override IntPtr ThresholdClass {
			// With ThresholdType, reports to the base class which Java class and managed type this
			// binding stands for; both are read from _members, so they stay consistent with each
			// other.
			get { return _members.JniPeerType.PeerReference.Handle; }
		}

		[global::System.Diagnostics.DebuggerBrowsable (global::System.Diagnostics.DebuggerBrowsableState.Never)]
		[global::System.ComponentModel.EditorBrowsable (global::System.ComponentModel.EditorBrowsableState.Never)]
		protected override global::System.Type ThresholdType {
			// Managed type registered in _members, which is PolyUtil itself.
			get { return _members.ManagedPeerType; }
		}

		/// <summary>
		/// Wraps an existing Java object reference; transfer says whether this wrapper takes over
		/// that reference or leaves it with the caller.
		/// </summary>
		protected PolyUtil (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer) {}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.google.maps.android']/class[@name='PolyUtil']/method[ @name='containsLocation' and count(parameter)=3 and parameter[1][@type='com.google.android.gms.maps.model.LatLng'] and parameter[2][@type='java.util.List&lt;com.google.android.gms.maps.model.LatLng&gt;'] and parameter[3][@type='boolean']]"
		[Register ("containsLocation", "(Lcom/google/android/gms/maps/model/LatLng;Ljava/util/List;Z)Z", "")]
		public static unsafe bool ContainsLocation (global::Android.Gms.Maps.Model.LatLng point, global::System.Collections.Generic.IList<global::Android.Gms.Maps.Model.LatLng> polygon, bool geodesic)
		{
			// The key is the Java method name, a dot, then its JNI signature: a LatLng, a
			// java.util.List and a boolean (Z), returning a boolean (Z). This exact signature is
			// what picks this overload of containsLocation over the (DD...) one below.
			const string __id = "containsLocation.(Lcom/google/android/gms/maps/model/LatLng;Ljava/util/List;Z)Z";
			// The point handle is borrowed from its managed peer rather than created here, which
			// is why the finally block does not delete it; a null point goes to Java as a null
			// reference.
			var native_point = (point == null) ? IntPtr.Zero : ((global::Java.Lang.Object) point).Handle;
			// Turns the .NET list into a local JNI reference to a java.util.List. This method owns
			// that reference and frees it in the finally block.
			var native_polygon_list = global::Android.Runtime.JavaList<global::Android.Gms.Maps.Model.LatLng>.ToLocalJniHandle (polygon);
			try {
				// The argument slots live on the stack for this call only. Their order has to
				// follow the signature: point, then list, then geodesic.
				JniArgumentValue* __args = stackalloc JniArgumentValue [3];
				__args [0] = new JniArgumentValue (native_point);
				__args [1] = new JniArgumentValue (native_polygon_list);
				__args [2] = new JniArgumentValue (geodesic);
				// Static call through _members; the Java boolean is returned as is.
				var __rm = _members.StaticMethods.InvokeBooleanMethod (__id, __args);
				return __rm;
			} finally {
				// Runs even when the call throws, so the local list reference created above does
				// not stay in the thread's limited JNI local-reference table.
				global::Android.Runtime.JNIEnv.DeleteLocalRef (native_polygon_list);
				// Keeps point and polygon reachable up to this line. Without it the garbage
				// collector could finalise a wrapper, and release the Java peer behind
				// native_point, while Java is still using it.
				global::System.GC.KeepAlive (point);
				global::System.GC.KeepAlive (polygon);
			}
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.google.maps.android']/class[@name='PolyUtil']/method[@name='containsLocation' and count(parameter)=4 and parameter[1][@type='double'] and parameter[2][@type='double'] and parameter[3][@type='java.util.List&lt;com.google.android.gms.maps.model.LatLng&gt;'] and parameter[4][@type='boolean']]"
		[Register ("containsLocation", "(DDLjava/util/List;Z)Z", "")]
		public static unsafe bool ContainsLocation (double latitude, double longitude, global::System.Collections.Generic.IList<global::Android.Gms.Maps.Model.LatLng> polygon, bool geodesic)
		{
			// Same Java containsLocation, but this key selects the (DDLjava/util/List;Z)Z
			// signature, which takes latitude and longitude as two doubles instead of a LatLng
			// object.
			const string __id = "containsLocation.(DDLjava/util/List;Z)Z";
			// Only the list needs a new local reference here; the coordinates are plain doubles
			// passed by value.
			var native_polygon_list = global::Android.Runtime.JavaList<global::Android.Gms.Maps.Model.LatLng>.ToLocalJniHandle (polygon);
			try {
				// Four slots in signature order: latitude, longitude, list, geodesic. Swapping the
				// first two would raise no error; it would silently test a different point, for
				// example (10, 20) instead of (20, 10).
				JniArgumentValue* __args = stackalloc JniArgumentValue [4];
				__args [0] = new JniArgumentValue (latitude);
				__args [1] = new JniArgumentValue (longitude);
				__args [2] = new JniArgumentValue (native_polygon_list);
				__args [3] = new JniArgumentValue (geodesic);
				var __rm = _members.StaticMethods.InvokeBooleanMethod (__id, __args);
				return __rm;
			} finally {
				global::Android.Runtime.JNIEnv.DeleteLocalRef (native_polygon_list);
				// Only polygon needs to be kept alive; the two coordinates are values with no Java
				// peer behind them.
				global::System.GC.KeepAlive (polygon);
			}
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.google.maps.android']/class[@name='PolyUtil']/method[@name='decode' and count(parameter)=1 and parameter[1][@type='java.lang.String']]"
		[Register ("decode", "(Ljava/lang/String;)Ljava/util/List;", "")]
		public static unsafe global::System.Collections.Generic.IList<global::Android.Gms.Maps.Model.LatLng> Decode (string encodedPath)
		{
			// The signature takes a java.lang.String and returns a java.util.List.
			const string __id = "decode.(Ljava/lang/String;)Ljava/util/List;";
			// Creates a Java string from encodedPath as a local reference that this method owns
			// and frees in finally.
			IntPtr native_encodedPath = global::Android.Runtime.JNIEnv.NewString (encodedPath);
			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [1];
				__args [0] = new JniArgumentValue (native_encodedPath);
				var __rm = _members.StaticMethods.InvokeObjectMethod (__id, __args);
				// TransferLocalRef hands the returned list reference to the JavaList wrapper, so
				// this method does not delete __rm itself. The caller receives the result as an
				// IList<LatLng>.
				return global::Android.Runtime.JavaList<global::Android.Gms.Maps.Model.LatLng>.FromJniHandle (__rm.Handle, JniHandleOwnership.TransferLocalRef);
			} finally {
				// Frees the input string's local reference whether or not the decode call
				// succeeded.
				global::Android.Runtime.JNIEnv.DeleteLocalRef (native_encodedPath);
			}
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.google.maps.android']/class[@name='PolyUtil']/method[@name='distanceToLine' and count(parameter)=3 and parameter[1][@type='com.google.android.gms.maps.model.LatLng'] and parameter[2][@type='com.google.android.gms.maps.model.LatLng'] and parameter[3][@type='com.google.android.gms.maps.model.LatLng']]"
		[Register ("distanceToLine", "(Lcom/google/android/gms/maps/model/LatLng;Lcom/google/android/gms/maps/model/LatLng;Lcom/google/android/gms/maps/model/LatLng;)D", "")]
		public static unsafe double DistanceToLine (global::Android.Gms.Maps.Model.LatLng p, global::Android.Gms.Maps.Model.LatLng start, global::Android.Gms.Maps.Model.LatLng end)
		{
			// The signature takes three LatLng objects and returns a double (D).
			const string __id = "distanceToLine.(Lcom/google/android/gms/maps/model/LatLng;Lcom/google/android/gms/maps/model/LatLng;Lcom/google/android/gms/maps/model/LatLng;)D";
			// All three handles are borrowed from their managed peers, so this method creates no
			// local references and its finally block deletes none. Any null argument becomes a
			// Java null.
			var native_p = (p == null) ? IntPtr.Zero : ((global::Java.Lang.Object) p).Handle;
			var native_start = (start == null) ? IntPtr.Zero : ((global::Java.Lang.Object) start).Handle;
			var native_end = (end == null) ? IntPtr.Zero : ((global::Java.Lang.Object) end).Handle;
			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [3];
				__args [0] = new JniArgumentValue (native_p);
				__args [1] = new JniArgumentValue (native_start);
				__args [2] = new JniArgumentValue (native_end);
				// The Java double is returned unchanged; no conversion happens on the .NET side.
				var __rm = _members.StaticMethods.InvokeDoubleMethod (__id, __args);
				return __rm;
			} finally {
				// These three KeepAlive calls stop the wrappers from being collected between the
				// moment their handles were read above and the end of the native call.
				global::System.GC.KeepAlive (p);
				global::System.GC.KeepAlive (start);
				global::System.GC.KeepAlive (end);
			}
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.google.maps.android']/class[@name='PolyUtil']/method[@name='encode' and count(parameter)=1 and parameter[1][@type='java.util.List&lt;com.google.android.gms.maps.model.LatLng&gt;']]"
		[Register ("encode", "(Ljava/util/List;)Ljava/lang/String;", "")]
		public static unsafe string Encode (global::System.Collections.Generic.IList<global::Android.Gms.Maps.Model.LatLng> path)
		{
			// The signature takes a java.util.List and returns a java.lang.String.
			const string __id = "encode.(Ljava/util/List;)Ljava/lang/String;";
			// Local list reference owned by this method and freed in finally.
			var native_path_list = global::Android.Runtime.JavaList<global::Android.Gms.Maps.Model.LatLng>.ToLocalJniHandle (path);
			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [1];
				__args [0] = new JniArgumentValue (native_path_list);
				var __rm = _members.StaticMethods.InvokeObjectMethod (__id, __args);
				// GetString converts the returned Java string into a .NET string; because of
				// TransferLocalRef, it also takes over releasing that local reference.
				return global::Android.Runtime.JNIEnv.GetString (__rm.Handle, JniHandleOwnership.TransferLocalRef);
			} finally {
				global::Android.Runtime.JNIEnv.DeleteLocalRef (native_path_list);
				global::System.GC.KeepAlive (path);
			}
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.google.maps.android']/class[@name='PolyUtil']/method[@name='isClosedPolygon' and count(parameter)=1 and parameter[1][@type='java.util.List&lt;com.google.android.gms.maps.model.LatLng&gt;']]"
		[Register ("isClosedPolygon", "(Ljava/util/List;)Z", "")]
		public static unsafe bool IsClosedPolygon (global::System.Collections.Generic.IList<global::Android.Gms.Maps.Model.LatLng> poly)
		{
			// The signature takes one java.util.List and returns a boolean.
			const string __id = "isClosedPolygon.(Ljava/util/List;)Z";
			var native_poly = global::Android.Runtime.JavaList<global::Android.Gms.Maps.Model.LatLng>.ToLocalJniHandle (poly);
			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [1];
				__args [0] = new JniArgumentValue (native_poly);
				// The Java result is returned unchanged; the list is not checked on this side
				// before the call.
				var __rm = _members.StaticMethods.InvokeBooleanMethod (__id, __args);
				return __rm;
			} finally {
				global::Android.Runtime.JNIEnv.DeleteLocalRef (native_poly);
				global::System.GC.KeepAlive (poly);
			}
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.google.maps.android']/class[@name='PolyUtil']/method[@name='isLocationOnEdge' and count(parameter)=3 and parameter[1][@type='com.google.android.gms.maps.model.LatLng'] and parameter[2][@type='java.util.List&lt;com.google.android.gms.maps.model.LatLng&gt;'] and parameter[3][@type='boolean']]"
		[Register ("isLocationOnEdge", "(Lcom/google/android/gms/maps/model/LatLng;Ljava/util/List;Z)Z", "")]
		public static unsafe bool IsLocationOnEdge (global::Android.Gms.Maps.Model.LatLng point, global::System.Collections.Generic.IList<global::Android.Gms.Maps.Model.LatLng> polygon, bool geodesic)
		{
			// This overload's signature ends right after the boolean, with no trailing double, and
			// that is what separates it from the four-argument IsLocationOnEdge below.
			const string __id = "isLocationOnEdge.(Lcom/google/android/gms/maps/model/LatLng;Ljava/util/List;Z)Z";
			var native_point = (point == null) ? IntPtr.Zero : ((global::Java.Lang.Object) point).Handle;
			var native_polygon_list = global::Android.Runtime.JavaList<global::Android.Gms.Maps.Model.LatLng>.ToLocalJniHandle (polygon);
			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [3];
				__args [0] = new JniArgumentValue (native_point);
				__args [1] = new JniArgumentValue (native_polygon_list);
				// No tolerance is sent, so which tolerance applies is decided on the Java side by
				// this overload.
				__args [2] = new JniArgumentValue (geodesic);
				var __rm = _members.StaticMethods.InvokeBooleanMethod (__id, __args);
				return __rm;
			} finally {
				global::Android.Runtime.JNIEnv.DeleteLocalRef (native_polygon_list);
				global::System.GC.KeepAlive (point);
				global::System.GC.KeepAlive (polygon);
			}
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.google.maps.android']/class[@name='PolyUtil']/method[@name='isLocationOnEdge' and count(parameter)=4 and parameter[1][@type='com.google.android.gms.maps.model.LatLng'] and parameter[2][@type='java.util.List&lt;com.google.android.gms.maps.model.LatLng&gt;'] and parameter[3][@type='boolean'] and parameter[4][@type='double']]"
		[Register ("isLocationOnEdge", "(Lcom/google/android/gms/maps/model/LatLng;Ljava/util/List;ZD)Z", "")]
		public static unsafe bool IsLocationOnEdge (global::Android.Gms.Maps.Model.LatLng point, global::System.Collections.Generic.IList<global::Android.Gms.Maps.Model.LatLng> polygon, bool geodesic, double tolerance)
		{
			// The signature ends in ZD: the geodesic boolean, then the tolerance double.
			const string __id = "isLocationOnEdge.(Lcom/google/android/gms/maps/model/LatLng;Ljava/util/List;ZD)Z";
			var native_point = (point == null) ? IntPtr.Zero : ((global::Java.Lang.Object) point).Handle;
			var native_polygon_list = global::Android.Runtime.JavaList<global::Android.Gms.Maps.Model.LatLng>.ToLocalJniHandle (polygon);
			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [4];
				__args [0] = new JniArgumentValue (native_point);
				__args [1] = new JniArgumentValue (native_polygon_list);
				__args [2] = new JniArgumentValue (geodesic);
				// tolerance goes last, after geodesic, as the signature requires; it is passed
				// through with no range check here.
				__args [3] = new JniArgumentValue (tolerance);
				var __rm = _members.StaticMethods.InvokeBooleanMethod (__id, __args);
				return __rm;
			} finally {
				global::Android.Runtime.JNIEnv.DeleteLocalRef (native_polygon_list);
				global::System.GC.KeepAlive (point);
				global::System.GC.KeepAlive (polygon);
			}
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.google.maps.android']/class[@name='PolyUtil']/method[@name='isLocationOnPath' and count(parameter)=3 and parameter[1][@type='com.google.android.gms.maps.model.LatLng'] and parameter[2][@type='java.util.List&lt;com.google.android.gms.maps.model.LatLng&gt;'] and parameter[3][@type='boolean']]"
		[Register ("isLocationOnPath", "(Lcom/google/android/gms/maps/model/LatLng;Ljava/util/List;Z)Z", "")]
		public static unsafe bool IsLocationOnPath (global::Android.Gms.Maps.Model.LatLng point, global::System.Collections.Generic.IList<global::Android.Gms.Maps.Model.LatLng> polyline, bool geodesic)
		{
			// Counterpart of IsLocationOnEdge that calls the Java isLocationOnPath, with the same
			// marshalling of arguments.
			const string __id = "isLocationOnPath.(Lcom/google/android/gms/maps/model/LatLng;Ljava/util/List;Z)Z";
			var native_point = (point == null) ? IntPtr.Zero : ((global::Java.Lang.Object) point).Handle;
			var native_polyline_list = global::Android.Runtime.JavaList<global::Android.Gms.Maps.Model.LatLng>.ToLocalJniHandle (polyline);
			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [3];
				__args [0] = new JniArgumentValue (native_point);
				__args [1] = new JniArgumentValue (native_polyline_list);
				__args [2] = new JniArgumentValue (geodesic);
				// The Java boolean is returned unchanged.
				var __rm = _members.StaticMethods.InvokeBooleanMethod (__id, __args);
				return __rm;
			} finally {
				global::Android.Runtime.JNIEnv.DeleteLocalRef (native_polyline_list);
				global::System.GC.KeepAlive (point);
				global::System.GC.KeepAlive (polyline);
			}
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.google.maps.android']/class[@name='PolyUtil']/method[@name='isLocationOnPath' and count(parameter)=4 and parameter[1][@type='com.google.android.gms.maps.model.LatLng'] and parameter[2][@type='java.util.List&lt;com.google.android.gms.maps.model.LatLng&gt;'] and parameter[3][@type='boolean'] and parameter[4][@type='double']]"
		[Register ("isLocationOnPath", "(Lcom/google/android/gms/maps/model/LatLng;Ljava/util/List;ZD)Z", "")]
		public static unsafe bool IsLocationOnPath (global::Android.Gms.Maps.Model.LatLng point, global::System.Collections.Generic.IList<global::Android.Gms.Maps.Model.LatLng> polyline, bool geodesic, double tolerance)
		{
			// Adds a tolerance double after geodesic, as the ZD ending of the signature shows.
			const string __id = "isLocationOnPath.(Lcom/google/android/gms/maps/model/LatLng;Ljava/util/List;ZD)Z";
			var native_point = (point == null) ? IntPtr.Zero : ((global::Java.Lang.Object) point).Handle;
			var native_polyline_list = global::Android.Runtime.JavaList<global::Android.Gms.Maps.Model.LatLng>.ToLocalJniHandle (polyline);
			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [4];
				__args [0] = new JniArgumentValue (native_point);
				__args [1] = new JniArgumentValue (native_polyline_list);
				__args [2] = new JniArgumentValue (geodesic);
				// tolerance is forwarded unchecked, so a zero or negative value reaches Java
				// exactly as given.
				__args [3] = new JniArgumentValue (tolerance);
				var __rm = _members.StaticMethods.InvokeBooleanMethod (__id, __args);
				return __rm;
			} finally {
				global::Android.Runtime.JNIEnv.DeleteLocalRef (native_polyline_list);
				global::System.GC.KeepAlive (point);
				global::System.GC.KeepAlive (polyline);
			}
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.google.maps.android']/class[@name='PolyUtil']/method[@name='locationIndexOnEdgeOrPath' and count(parameter)=5 and parameter[1][@type='com.google.android.gms.maps.model.LatLng'] and parameter[2][@type='java.util.List&lt;com.google.android.gms.maps.model.LatLng&gt;'] and parameter[3][@type='boolean'] and parameter[4][@type='boolean'] and parameter[5][@type='double']]"
		[Register ("locationIndexOnEdgeOrPath", "(Lcom/google/android/gms/maps/model/LatLng;Ljava/util/List;ZZD)I", "")]
		public static unsafe int LocationIndexOnEdgeOrPath (global::Android.Gms.Maps.Model.LatLng point, global::System.Collections.Generic.IList<global::Android.Gms.Maps.Model.LatLng> poly, bool closed, bool geodesic, double toleranceEarth)
		{
			// The signature is ZZD: closed and geodesic booleans, then a double, returning an int
			// (I).
			const string __id = "locationIndexOnEdgeOrPath.(Lcom/google/android/gms/maps/model/LatLng;Ljava/util/List;ZZD)I";
			var native_point = (point == null) ? IntPtr.Zero : ((global::Java.Lang.Object) point).Handle;
			var native_poly_list = global::Android.Runtime.JavaList<global::Android.Gms.Maps.Model.LatLng>.ToLocalJniHandle (poly);
			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [5];
				__args [0] = new JniArgumentValue (native_point);
				__args [1] = new JniArgumentValue (native_poly_list);
				// closed and geodesic are both booleans, so swapping them still compiles and runs
				// but asks Java a different question. Keep the order closed, then geodesic.
				__args [2] = new JniArgumentValue (closed);
				__args [3] = new JniArgumentValue (geodesic);
				__args [4] = new JniArgumentValue (toleranceEarth);
				// Int32 call because the Java method returns int; the index is returned unchanged,
				// whatever its sign.
				var __rm = _members.StaticMethods.InvokeInt32Method (__id, __args);
				return __rm;
			} finally {
				global::Android.Runtime.JNIEnv.DeleteLocalRef (native_poly_list);
				global::System.GC.KeepAlive (point);
				global::System.GC.KeepAlive (poly);
			}
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.google.maps.android']/class[@name='PolyUtil']/method[@name='locationIndexOnPath' and count(parameter)=3 and parameter[1][@type='com.google.android.gms.maps.model.LatLng'] and parameter[2][@type='java.util.List&lt;com.google.android.gms.maps.model.LatLng&gt;'] and parameter[3][@type='boolean']]"
		[Register ("locationIndexOnPath", "(Lcom/google/android/gms/maps/model/LatLng;Ljava/util/List;Z)I", "")]
		public static unsafe int LocationIndexOnPath (global::Android.Gms.Maps.Model.LatLng point, global::System.Collections.Generic.IList<global::Android.Gms.Maps.Model.LatLng> polyline, bool geodesic)
		{
			// The signature returns an int (I) and takes no tolerance argument.
			const string __id = "locationIndexOnPath.(Lcom/google/android/gms/maps/model/LatLng;Ljava/util/List;Z)I";
			var native_point = (point == null) ? IntPtr.Zero : ((global::Java.Lang.Object) point).Handle;
			var native_polyline_list = global::Android.Runtime.JavaList<global::Android.Gms.Maps.Model.LatLng>.ToLocalJniHandle (polyline);
			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [3];
				__args [0] = new JniArgumentValue (native_point);
				__args [1] = new JniArgumentValue (native_polyline_list);
				__args [2] = new JniArgumentValue (geodesic);
				// The index from Java is returned unchanged.
				var __rm = _members.StaticMethods.InvokeInt32Method (__id, __args);
				return __rm;
			} finally {
				global::Android.Runtime.JNIEnv.DeleteLocalRef (native_polyline_list);
				global::System.GC.KeepAlive (point);
				global::System.GC.KeepAlive (polyline);
			}
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.google.maps.android']/class[@name='PolyUtil']/method[@name='locationIndexOnPath' and count(parameter)=4 and parameter[1][@type='com.google.android.gms.maps.model.LatLng'] and parameter[2][@type='java.util.List&lt;com.google.android.gms.maps.model.LatLng&gt;'] and parameter[3][@type='boolean'] and parameter[4][@type='double']]"
		[Register ("locationIndexOnPath", "(Lcom/google/android/gms/maps/model/LatLng;Ljava/util/List;ZD)I", "")]
		public static unsafe int LocationIndexOnPath (global::Android.Gms.Maps.Model.LatLng point, global::System.Collections.Generic.IList<global::Android.Gms.Maps.Model.LatLng> poly, bool geodesic, double tolerance)
		{
			// Overload with a trailing tolerance double; the ZD ending of the signature selects
			// it.
			const string __id = "locationIndexOnPath.(Lcom/google/android/gms/maps/model/LatLng;Ljava/util/List;ZD)I";
			var native_point = (point == null) ? IntPtr.Zero : ((global::Java.Lang.Object) point).Handle;
			var native_poly_list = global::Android.Runtime.JavaList<global::Android.Gms.Maps.Model.LatLng>.ToLocalJniHandle (poly);
			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [4];
				__args [0] = new JniArgumentValue (native_point);
				__args [1] = new JniArgumentValue (native_poly_list);
				__args [2] = new JniArgumentValue (geodesic);
				__args [3] = new JniArgumentValue (tolerance);
				// The index from Java is returned unchanged.
				var __rm = _members.StaticMethods.InvokeInt32Method (__id, __args);
				return __rm;
			} finally {
				global::Android.Runtime.JNIEnv.DeleteLocalRef (native_poly_list);
				global::System.GC.KeepAlive (point);
				global::System.GC.KeepAlive (poly);
			}
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.google.maps.android']/class[@name='PolyUtil']/method[@name='simplify' and count(parameter)=2 and parameter[1][@type='java.util.List&lt;com.google.android.gms.maps.model.LatLng&gt;'] and parameter[2][@type='double']]"
		[Register ("simplify", "(Ljava/util/List;D)Ljava/util/List;", "")]
		public static unsafe global::System.Collections.Generic.IList<global::Android.Gms.Maps.Model.LatLng> Simplify (global::System.Collections.Generic.IList<global::Android.Gms.Maps.Model.LatLng> poly, double tolerance)
		{
			// The signature takes a list and a double and returns a java.util.List.
			const string __id = "simplify.(Ljava/util/List;D)Ljava/util/List;";
			var native_poly_list = global::Android.Runtime.JavaList<global::Android.Gms.Maps.Model.LatLng>.ToLocalJniHandle (poly);
			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [2];
				__args [0] = new JniArgumentValue (native_poly_list);
				__args [1] = new JniArgumentValue (tolerance);
				// Object call because the result is a Java list; its local reference is handed to
				// the wrapper on the next line.
				var __rm = _members.StaticMethods.InvokeObjectMethod (__id, __args);
				// The returned wrapper owns the result reference, while the input list reference
				// is still freed separately in finally.
				return global::Android.Runtime.JavaList<global::Android.Gms.Maps.Model.LatLng>.FromJniHandle (__rm.Handle, JniHandleOwnership.TransferLocalRef);
			} finally {
				global::Android.Runtime.JNIEnv.DeleteLocalRef (native_poly_list);
				global::System.GC.KeepAlive (poly);
			}
		}
	}
}
