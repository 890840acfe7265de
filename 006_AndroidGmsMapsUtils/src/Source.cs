/*
 * Binds the Java enum com.google.maps.android.Source. Default and Outdoor read the Java static
 * fields DEFAULT and OUTDOOR on every access and wrap the result. ValueOf and Values call the
 * enum's static valueOf and values methods. Value reads and writes a string on a constant through
 * getValue and setValue. All these calls go through the shared static _members table.
 */
#pragma warning disable 1591

using System;
using Android.Runtime;
using Java.Interop;

namespace Android.Gms.Maps.Utils {
	// Metadata.xml XPath class reference: path="/api/package[@name='com.google.maps.android']/class[@name='Source']"
	[global::Android.Runtime.Register ("com/google/maps/android/Source", DoNotGenerateAcw=true)]
	public sealed class Source : global::Java.Lang.Enum {

		// Metadata.xml XPath field reference: path="/api/package[@name='com.google.maps.android']/class[@name='Source']/field[@name='DEFAULT']"
		[Register ("DEFAULT")]
		public static global::Android.Gms.Maps.Utils.Source Default {
			get {
				// A field key is the Java field name, a dot, then its JNI type descriptor.
				const string __id = "DEFAULT.Lcom/google/maps/android/Source;";
				// The static field is read from Java on every get; nothing is stored on the .NET
				// side.
				var __v = _members.StaticFields.GetObjectValue (__id);
				// GetObject wraps the field reference and takes ownership of that local reference.
				return global::Java.Lang.Object.GetObject<global::Android.Gms.Maps.Utils.Source> (__v.Handle, JniHandleOwnership.TransferLocalRef);
			}
		}

		// Metadata.xml XPath field reference: path="/api/package[@name='com.google.maps.android']/class[@name='Source']/field[@name='OUTDOOR']"
		[Register ("OUTDOOR")]
		public static global::Android.Gms.Maps.Utils.Source Outdoor {
			get {
				// Same lookup as Default, for the OUTDOOR field.
				const string __id = "OUTDOOR.Lcom/google/maps/android/Source;";
				var __v = _members.StaticFields.GetObjectValue (__id);
				return global::Java.Lang.Object.GetObject<global::Android.Gms.Maps.Utils.Source> (__v.Handle, JniHandleOwnership.TransferLocalRef);
			}
		}

		/// <summary>
		/// Raw JNI handle of the Java enum class, read from _members.
		/// </summary>
		internal static IntPtr class_ref {
			get {
				return _members.JniPeerType.PeerReference.Handle;
			}
		}

		/// <summary>
		/// Member table for the Java enum class; every field and method key below is resolved
		/// through it.
		/// </summary>
		static global::Java.Interop.JniPeerMembers _members = new XAPeerMembers ("com/google/maps/android/Source", typeof (Source));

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
		/// Internal wrapper constructor; callers obtain constants from the static properties,
		/// ValueOf or Values.
		/// </summary>
		internal Source (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer) {}

		public unsafe string Value {
			// Metadata.xml XPath method reference: path="/api/package[@name='com.google.maps.android']/class[@name='Source']/method[@name='getValue' and count(parameter)=0]"
			[Register ("getValue", "()Ljava/lang/String;", "")]
			get {
				const string __id = "getValue.()Ljava/lang/String;";
				try {
					// Nonvirtual call on this constant's handle; getValue takes no arguments,
					// hence null.
					var __rm = _members.InstanceMethods.InvokeNonvirtualObjectMethod (__id, this, null);
					// Converts the returned Java string to a .NET string and takes over releasing
					// its local reference.
					return global::Android.Runtime.JNIEnv.GetString (__rm.Handle, JniHandleOwnership.TransferLocalRef);
				} finally {
				}
			}
			[Register ("setValue", "(Ljava/lang/String;)V", "")]
			set {
				const string __id = "setValue.(Ljava/lang/String;)V";
				// New local Java string owned by the setter and freed in finally, even if setValue
				// throws.
				IntPtr native_value = global::Android.Runtime.JNIEnv.NewString (value);
				try {
					JniArgumentValue* __args = stackalloc JniArgumentValue [1];
					__args [0] = new JniArgumentValue (native_value);
					_members.InstanceMethods.InvokeNonvirtualVoidMethod (__id, this, __args);
				} finally {
					global::Android.Runtime.JNIEnv.DeleteLocalRef (native_value);
				}
			}
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.google.maps.android']/class[@name='Source']/method[@name='valueOf' and count(parameter)=1 and parameter[1][@type='java.lang.String']]"
		[Register ("valueOf", "(Ljava/lang/String;)Lcom/google/maps/android/Source;", "")]
		public static unsafe global::Android.Gms.Maps.Utils.Source ValueOf (string value)
		{
			// The static valueOf takes a String and returns a Source.
			const string __id = "valueOf.(Ljava/lang/String;)Lcom/google/maps/android/Source;";
			// A Java enum's valueOf matches constant names such as DEFAULT, not the strings
			// returned by Value.
			IntPtr native_value = global::Android.Runtime.JNIEnv.NewString (value);
			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [1];
				__args [0] = new JniArgumentValue (native_value);
				var __rm = _members.StaticMethods.InvokeObjectMethod (__id, __args);
				return global::Java.Lang.Object.GetObject<global::Android.Gms.Maps.Utils.Source> (__rm.Handle, JniHandleOwnership.TransferLocalRef);
			} finally {
				global::Android.Runtime.JNIEnv.DeleteLocalRef (native_value);
			}
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.google.maps.android']/class[@name='Source']/method[@name='values' and count(parameter)=0]"
		[Register ("values", "()[Lcom/google/maps/android/Source;", "")]
		public static unsafe global::Android.Gms.Maps.Utils.Source[] Values ()
		{
			// No arguments are passed and no local references are created here, so no try/finally
			// is needed.
			const string __id = "values.()[Lcom/google/maps/android/Source;";
			var __rm = _members.StaticMethods.InvokeObjectMethod (__id, null);
			// GetArray builds a Source[] from the returned Java array reference and takes over
			// that reference; the cast is needed because GetArray returns a general Array.
			return (global::Android.Gms.Maps.Utils.Source[]) global::Android.Runtime.JNIEnv.GetArray (__rm.Handle, JniHandleOwnership.TransferLocalRef, typeof (global::Android.Gms.Maps.Utils.Source));
		}
	}
}
