/*
 * Wraps the Java class com.google.maps.android.ResponseStreetView, whose instances hold a Status.
 * The public constructor creates the Java object through _members from a Status argument. The
 * Status getter, Component1 and Copy call getStatus, component1 and copy on this instance's handle
 * and wrap each returned reference. Because the class is sealed, every instance call here uses
 * nonvirtual dispatch straight to the Java method.
 */
#pragma warning disable 1591

using System;
using Android.Runtime;
using Java.Interop;

namespace Android.Gms.Maps.Utils {
	// Metadata.xml XPath class reference: path="/api/package[@name='com.google.maps.android']/class[@name='ResponseStreetView']"
	[global::Android.Runtime.Register ("com/google/maps/android/ResponseStreetView", DoNotGenerateAcw=true)]
	public sealed class ResponseStreetView : global::Java.Lang.Object {
		/// <summary>
		/// Raw JNI handle of the Java class, read from _members.
		/// </summary>
		internal static IntPtr class_ref {
			get {
				return _members.JniPeerType.PeerReference.Handle;
			}
		}

		/// <summary>
		/// Member table for com/google/maps/android/ResponseStreetView; the constructor and the
		/// instance calls resolve their keys through it.
		/// </summary>
		static global::Java.Interop.JniPeerMembers _members = new XAPeerMembers ("com/google/maps/android/ResponseStreetView", typeof (ResponseStreetView));

		[global::System.Diagnostics.DebuggerBrowsable (global::System.Diagnostics.DebuggerBrowsableState.Never)]
		[global::System.ComponentModel.EditorBrowsable (global::System.ComponentModel.EditorBrowsableState.Never)]
		public override global::Java.Interop.JniPeerMembers JniPeerMembers {
			get { return _members; }
		}

		[global::System.Diagnostics.DebuggerBrowsable (global::System.Diagnostics.DebuggerBrowsableState.Never)]
		[global::System.ComponentModel.EditorBrowsable (global::System.ComponentModel.EditorBrowsableState.Never)]
		protected override IntPtr ThresholdClass {
			get { return _members.JniPeerType.PeerReference.Handle; }
		}

		[global::System.Diagnostics.DebuggerBrowsable (global::System.Diagnostics.DebuggerBrowsableState.Never)]
		[global::System.ComponentModel.EditorBrowsable (global::System.ComponentModel.EditorBrowsableState.Never)]
		protected override global::System.Type ThresholdType {
			get { return _members.ManagedPeerType; }
		}

		/// <summary>
		/// Wraps an existing Java reference; transfer says who owns it afterwards.
		/// </summary>
		internal ResponseStreetView (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer) {}

		// Metadata.xml XPath constructor reference: path="/api/package[@name='com.google.maps.android']/class[@name='ResponseStreetView']/constructor[@name='ResponseStreetView' and count(parameter)=1 and parameter[1][@type='com.google.maps.android.Status']]"
		[Register (".ctor", "(Lcom/google/maps/android/Status;)V", "")]
		public unsafe ResponseStreetView (global::Android.Gms.Maps.Utils.Status status) : base (IntPtr.Zero, JniHandleOwnership.DoNotTransfer)
		{
			// A constructor key is only the JNI signature: it takes a Status and returns void (V).
			const string __id = "(Lcom/google/maps/android/Status;)V";
			// The status handle is borrowed from its peer; a null status becomes a Java null.
			var native_status = (status == null) ? IntPtr.Zero : ((global::Java.Lang.Object) status).Handle;

			// If a handle is already set when this body runs, a Java object already exists for
			// this wrapper, so the body returns without creating a second one.
			if (((global::Java.Lang.Object) this).Handle != IntPtr.Zero)
				return;

			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [1];
				__args [0] = new JniArgumentValue (native_status);
				// Creation is split into steps. StartCreateInstance returns the new Java
				// reference, SetHandle binds it to this wrapper, and only then does
				// FinishCreateInstance complete construction, which relies on the handle already
				// being set.
				var __r = _members.InstanceMethods.StartCreateInstance (__id, ((object) this).GetType (), __args);
				SetHandle (__r.Handle, JniHandleOwnership.TransferLocalRef);
				_members.InstanceMethods.FinishCreateInstance (__id, this, __args);
			} finally {
				// Keeps status alive until the Java constructor has used its handle.
				global::System.GC.KeepAlive (status);
			}
		}

		public unsafe global::Android.Gms.Maps.Utils.Status Status {
			// Metadata.xml XPath method reference: path="/api/package[@name='com.google.maps.android']/class[@name='ResponseStreetView']/method[@name='getStatus' and count(parameter)=0]"
			[Register ("getStatus", "()Lcom/google/maps/android/Status;", "")]
			get {
				const string __id = "getStatus.()Lcom/google/maps/android/Status;";
				try {
					// null is passed for the arguments because getStatus takes none.
					var __rm = _members.InstanceMethods.InvokeNonvirtualObjectMethod (__id, this, null);
					// GetObject wraps the returned reference as a Status and takes over its local
					// reference.
					return global::Java.Lang.Object.GetObject<global::Android.Gms.Maps.Utils.Status> (__rm.Handle, JniHandleOwnership.TransferLocalRef);
				} finally {
				}
			}
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.google.maps.android']/class[@name='ResponseStreetView']/method[@name='component1' and count(parameter)=0]"
		[Register ("component1", "()Lcom/google/maps/android/Status;", "")]
		public unsafe global::Android.Gms.Maps.Utils.Status Component1 ()
		{
			const string __id = "component1.()Lcom/google/maps/android/Status;";
			try {
				// Calls the Java component1 method; like the Status getter, it returns a Status
				// wrapper.
				var __rm = _members.InstanceMethods.InvokeNonvirtualObjectMethod (__id, this, null);
				return global::Java.Lang.Object.GetObject<global::Android.Gms.Maps.Utils.Status> (__rm.Handle, JniHandleOwnership.TransferLocalRef);
			} finally {
			}
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.google.maps.android']/class[@name='ResponseStreetView']/method[@name='copy' and count(parameter)=1 and parameter[1][@type='com.google.maps.android.Status']]"
		[Register ("copy", "(Lcom/google/maps/android/Status;)Lcom/google/maps/android/ResponseStreetView;", "")]
		public unsafe global::Android.Gms.Maps.Utils.ResponseStreetView Copy (global::Android.Gms.Maps.Utils.Status status)
		{
			const string __id = "copy.(Lcom/google/maps/android/Status;)Lcom/google/maps/android/ResponseStreetView;";
			try {
				// A null status goes to Java as a null reference.
				var native_status = (status == null) ? IntPtr.Zero : ((global::Java.Lang.Object) status).Handle;
				JniArgumentValue* __args = stackalloc JniArgumentValue [1];
				__args [0] = new JniArgumentValue (native_status);
				var __rm = _members.InstanceMethods.InvokeNonvirtualObjectMethod (__id, this, __args);
				// The Java result is wrapped as a separate ResponseStreetView instance.
				return global::Java.Lang.Object.GetObject<global::Android.Gms.Maps.Utils.ResponseStreetView> (__rm.Handle, JniHandleOwnership.TransferLocalRef);
			} finally {
				global::System.GC.KeepAlive (status);
			}
		}
	}
}
