// Stand-in for the Java runtime types the app uses through .NET for Android's bindings (Java.Lang, Java.Util,
// Java.IO). Java.Lang.Object is a plain base class: the (IntPtr, JniHandleOwnership) constructor compiles and
// means nothing more.
using System.Globalization;
using Android.Runtime;

namespace Java.Lang
{
    public interface IRunnable
    {
        void Run();
    }

    public class Object : IJavaObject
    {
        public Object() { }
        /// <summary>
        /// Handle and ownership are ignored, Handle stays zero and Dispose does nothing; the
        /// bindings wrap that Java reference and release it on Dispose.
        /// </summary>
        public Object(IntPtr handle, JniHandleOwnership transfer) { }
        public IntPtr Handle => IntPtr.Zero;
        public void Dispose() { Dispose(true); }
        protected virtual void Dispose(bool disposing) { }
    }

    public interface ICharSequence
    {
        char CharAt(int index);
        int Length();
    }

    public sealed class String : Object, ICharSequence
    {
        private readonly string _value;
        public String(string value) { _value = value ?? ""; }
        public char CharAt(int index) => _value[index];
        public int Length() => _value.Length;
        public override string ToString() => _value;
    }

    /// <summary>Java's boxed boolean and float, as bindings hand them over.</summary>
    public sealed class Boolean : Object
    {
        private readonly bool _value;
        public Boolean(bool value) { _value = value; }
        public bool BooleanValue() => _value;
    }

    public sealed class Float : Object
    {
        private readonly float _value;
        public Float(float value) { _value = value; }
        public float FloatValue() => _value;
    }

    public class Throwable : System.Exception
    {
        public Throwable() { }
        public Throwable(string message) : base(message) { }
    }

    public class Exception : Throwable
    {
        public Exception() { }
        public Exception(string message) : base(message) { }
    }
}

namespace Java.IO
{
    /// <summary>A path on this machine.</summary>
    public class File : Java.Lang.Object
    {
        public File(string path) { AbsolutePath = System.IO.Path.GetFullPath(path); }
        public File(File parent, string child) : this(System.IO.Path.Combine(parent.AbsolutePath, child)) { }
        public string AbsolutePath { get; }
        public string Path => AbsolutePath;
        public string Name => System.IO.Path.GetFileName(AbsolutePath);
        public bool Exists() => System.IO.File.Exists(AbsolutePath) || Directory.Exists(AbsolutePath);
        /// <summary>
        /// Always true, throwing on failure; Java's mkdirs returns false when the directory exists
        /// or cannot be made.
        /// </summary>
        public bool Mkdirs() { Directory.CreateDirectory(AbsolutePath); return true; }

        /// <summary>
        /// A null directory throws and the prefix goes unchecked; Java uses the default temp
        /// directory for null and rejects prefixes under three characters.
        /// </summary>
        public static File CreateTempFile(string prefix, string suffix, File directory)
        {
            var path = System.IO.Path.Combine(directory.AbsolutePath, $"{prefix}{Random.Shared.NextInt64(long.MaxValue)}{suffix ?? ".tmp"}");
            System.IO.File.WriteAllBytes(path, []);
            return new File(path);
        }
        public override string ToString() => AbsolutePath;
    }

    public class IOException : Java.Lang.Exception
    {
        public IOException(string message) : base(message) { }
    }
}

namespace Java.Util
{
    public sealed class UUID : Java.Lang.Object
    {
        private readonly System.Guid _guid;
        private UUID(System.Guid guid) { _guid = guid; }

        public static UUID FromString(string name) => new UUID(System.Guid.Parse(name));
        public static UUID RandomUUID() => new UUID(System.Guid.NewGuid());

        /// <summary>The first 8 bytes of the UUID as written, big-endian.</summary>
        public long MostSignificantBits => Bits(0);
        public long LeastSignificantBits => Bits(16);

        private long Bits(int start) => Convert.ToInt64(_guid.ToString("N").Substring(start, 16), 16);

        public override bool Equals(object obj) => obj is UUID u && u._guid == _guid;
        public override int GetHashCode() => _guid.GetHashCode();
        public override string ToString() => _guid.ToString("D");
    }

    /// <summary>A locale; Default comes from the current culture.</summary>
    public sealed class Locale : Java.Lang.Object
    {
        public Locale(string language, string country = "") { Language = language; Country = country; }

        public static Locale GetDefault(Category category) => Default;

        public enum Category
        {
            Display = 0,
        }

        public static Locale Default
        {
            get
            {
                // The invariant culture (no locale set on this machine) stands for en_US, Android's default.
                var culture = CultureInfo.CurrentCulture.Name == "" ? CultureInfo.GetCultureInfo("en-US") : CultureInfo.CurrentCulture;
                var parts = culture.Name.Split('-');
                return new Locale(culture.TwoLetterISOLanguageName, parts.Length > 1 ? parts[^1] : "");
            }
        }

        public string Language { get; }
        public string Country { get; }
        /// <summary>
        /// Gives en_US style text; Java gives a readable name such as English (United States).
        /// </summary>
        public string DisplayName => ToString();
        public string ToLanguageTag() => Country == "" ? Language : $"{Language}-{Country}";
        public override string ToString() => Country == "" ? Language : $"{Language}_{Country}";
    }
}
