// Stand-in for Android.Views (views, view groups, the window, the layout inflater), Android.Views.InputMethods,
// Android.Util, Android.Graphics (colours, rects) and Android.Text (event arguments, Html as plain text, spans).
// Views are plain objects in a tree: FindViewById searches a view and its descendants; clicks and text changes
// raise the events the code subscribes to; a change in the tree raises LayoutChange once it is done.
// LayoutInflater reads layout XML from the designer assembly as /work/notes/CONTRACT.md says.
using System.Reflection;
using System.Xml.Linq;
using Android.Content;
using Android.Content.Res;
using Android.Graphics;
using Android.OS;
using Android.Runtime;
using Android.Util;

namespace Android.Views
{
    public enum ViewStates
    {
        Visible = 0,
        Invisible = 4,
        Gone = 8,
    }

    public interface IViewParent
    {
    }

    public class View : Java.Lang.Object
    {
        private bool _focused;

        public View(Context context) { Context = context; }
        public View(Context context, IAttributeSet attrs) : this(context) { }
        public View(Context context, IAttributeSet attrs, int defStyleAttr) : this(context) { }
        public View(Context context, IAttributeSet attrs, int defStyleAttr, int defStyleRes) : this(context) { }
        protected View(IntPtr javaReference, JniHandleOwnership transfer) { }

        public Context Context { get; }
        public Resources Resources => Context?.Resources ?? Resources.System;
        public virtual int Id { get; set; } = -1;
        public Java.Lang.Object Tag { get; set; }
        public virtual ViewStates Visibility { get; set; }
        public virtual bool Enabled { get; set; } = true;
        public virtual bool Selected { get; set; }
        public bool Clickable { get; set; } = true;
        public bool LongClickable { get; set; } = true;
        public bool Focusable { get; set; } = true;
        public float Alpha { get; set; } = 1f;
        /// <summary>
        /// No measure or layout pass runs in this stub: sizes stay 0 until code sets them, and the
        /// measured sizes below only mirror them, where Android computes both in layout.
        /// </summary>
        public int Width { get; set; }
        public int Height { get; set; }
        public int MeasuredWidth => Width;
        public int MeasuredHeight => Height;
        public int PaddingLeft { get; private set; }
        public int PaddingTop { get; private set; }
        public int PaddingRight { get; private set; }
        public int PaddingBottom { get; private set; }
        public bool HorizontalScrollBarEnabled { get; set; } = true;
        public bool VerticalScrollBarEnabled { get; set; } = true;
        public ViewGroup.LayoutParams LayoutParameters { get; set; }
        public int BackgroundColor { get; private set; }
        public IViewParent Parent { get; internal set; }
        /// <summary>
        /// A view outside any window still counts as shown here when it and its ancestors are
        /// visible; Android also requires it to be attached to a window.
        /// </summary>
        public bool IsShown => Visibility == ViewStates.Visible && (Parent is not View p || p.IsShown);
        public bool IsFocused => _focused;
        public IBinder WindowToken { get; } = new Android.OS.Binder();

        public View RootView
        {
            get
            {
                var view = this;
                while (view.Parent is View parent) view = parent;
                return view;
            }
        }

        public event EventHandler Click;
        public event EventHandler<LongClickEventArgs> LongClick;
        public event EventHandler<FocusChangeEventArgs> FocusChange;
        /// <summary>There is no touch screen here: raw touches never come (taps are PerformClick).</summary>
        public event EventHandler<TouchEventArgs> Touch { add { } remove { } }
        public event EventHandler<LayoutChangeEventArgs> LayoutChange;
        private bool _layoutPending;

        /// <summary>
        /// A change in the view tree lays out again: the view and each ancestor with a LayoutChange handler get
        /// it once, after the current work on the UI thread.
        /// </summary>
        public void RequestLayout()
        {
            for (var view = this; view != null; view = view.Parent as View)
                if (view.LayoutChange != null && !view._layoutPending)
                {
                    var v = view;
                    v._layoutPending = true;
                    Post(() =>
                    {
                        v._layoutPending = false;
                        v.LayoutChange?.Invoke(v, new LayoutChangeEventArgs());
                    });
                }
        }

        /// <summary>A window's first layout pass, once it shows: each view in it with a LayoutChange handler gets it.</summary>
        internal void LayoutAll()
        {
            LayoutChange?.Invoke(this, new LayoutChangeEventArgs());
            if (this is ViewGroup group)
                for (var i = 0; i < group.ChildCount; i++) group.GetChildAt(i).LayoutAll();
        }

        /// <summary>A tap: nothing happens on a disabled view.</summary>
        public virtual bool PerformClick()
        {
            if (!Enabled) return false;
            return CallOnClick();
        }

        public bool CallOnClick()
        {
            if (Click == null) return false;
            Click(this, EventArgs.Empty);
            return true;
        }

        public bool PerformLongClick()
        {
            if (!Enabled || LongClick == null) return false;
            var args = new LongClickEventArgs(true);
            LongClick(this, args);
            return args.Handled;
        }

        /// <summary>
        /// Each call adds one more handler in this stub, so two calls make both listeners run;
        /// Android's setter replaces the earlier listener.
        /// </summary>
        public void SetOnClickListener(IOnClickListener listener)
        {
            Click += (s, e) => listener?.OnClick(this);
        }

        /// <summary>
        /// Focus is granted here whatever Focusable, Enabled and Visibility say; Android returns
        /// false for a view that is not focusable, enabled and visible.
        /// </summary>
        public bool RequestFocus()
        {
            if (RootView.FindFocus() is { } old && old != this)
            {
                old._focused = false;
                old.FocusChange?.Invoke(old, new FocusChangeEventArgs(false));
            }
            if (_focused) return true;
            _focused = true;
            FocusChange?.Invoke(this, new FocusChangeEventArgs(true));
            return true;
        }

        public void ClearFocus()
        {
            if (!_focused) return;
            _focused = false;
            FocusChange?.Invoke(this, new FocusChangeEventArgs(false));
        }

        public virtual View FindFocus() => _focused ? this : null;

        public virtual View FindViewById(int id) => id != -1 && id == Id ? this : null;

        public T FindViewById<T>(int id) where T : View => (T)FindViewById(id);

        /// <summary>
        /// A null tag matches a view whose Tag is null in this stub; Android gives null for a null
        /// tag.
        /// </summary>
        public virtual View FindViewWithTag(Java.Lang.Object tag) => Equals(tag, Tag) ? this : null;

        public void SetBackgroundColor(Color color) => BackgroundColor = color.ToArgb();
        /// <summary>
        /// Does nothing in this stub, so BackgroundColor keeps its value; Invalidate and
        /// BringToFront below do nothing either.
        /// </summary>
        public void SetBackgroundResource(int resId) { }
        public void SetPadding(int left, int top, int right, int bottom) { PaddingLeft = left; PaddingTop = top; PaddingRight = right; PaddingBottom = bottom; }
        public void Invalidate() { }
        public void BringToFront() { }

        private static int _nextId = 1;

        /// <summary>An id no resource uses (below 0x01000000, as Android generates them).</summary>
        public static int GenerateViewId() => Interlocked.Increment(ref _nextId);

        public static View Inflate(Context context, int resource, ViewGroup root) => LayoutInflater.From(context).Inflate(resource, root);
        public void GetWindowVisibleDisplayFrame(Rect outRect) => outRect.Set(0, 0, RootView.Width, RootView.Height);
        public void GetLocationOnScreen(int[] location) { location[0] = 0; location[1] = 0; }
        public void GetLocationInWindow(int[] location) { location[0] = 0; location[1] = 0; }

        /// <summary>
        /// Work goes to the main looper at once, even for a detached view; Android holds a detached
        /// view's posts until it is attached.
        /// </summary>
        public bool Post(Action action) => new Handler(Looper.MainLooper).Post(action);
        public bool PostDelayed(Action action, long delayMillis) => new Handler(Looper.MainLooper).PostDelayed(action, delayMillis);

        public interface IOnClickListener
        {
            void OnClick(View v);
        }

        public class LongClickEventArgs : EventArgs
        {
            public LongClickEventArgs(bool handled) { Handled = handled; }
            public bool Handled { get; set; }
        }

        public class TouchEventArgs : EventArgs
        {
            public bool Handled { get; set; }
        }

        public class LayoutChangeEventArgs : EventArgs
        {
        }

        public class FocusChangeEventArgs : EventArgs
        {
            public FocusChangeEventArgs(bool hasFocus) { HasFocus = hasFocus; }
            public bool HasFocus { get; }
        }
    }

    public class ViewGroup : View, IViewParent
    {
        private readonly List<View> _children = new();

        public ViewGroup(Context context) : base(context) { }
        public ViewGroup(Context context, IAttributeSet attrs) : base(context, attrs) { }
        public ViewGroup(Context context, IAttributeSet attrs, int defStyleAttr) : base(context, attrs, defStyleAttr) { }
        public ViewGroup(Context context, IAttributeSet attrs, int defStyleAttr, int defStyleRes) : base(context, attrs, defStyleAttr, defStyleRes) { }
        protected ViewGroup(IntPtr javaReference, JniHandleOwnership transfer) : base(javaReference, transfer) { }

        public int ChildCount => _children.Count;
        public View GetChildAt(int index) => index >= 0 && index < _children.Count ? _children[index] : null;
        public int IndexOfChild(View child) => _children.IndexOf(child);

        public virtual void AddView(View child) => AddView(child, -1);

        public virtual void AddView(View child, int index)
        {
            // Android throws IllegalStateException here, not InvalidOperationException.
            if (child.Parent != null) throw new InvalidOperationException("The specified child already has a parent.");
            child.Parent = this;
            // An index past the end appends in this stub; Android throws IndexOutOfBoundsException
            // for an index above ChildCount, and only a negative index appends.
            if (index < 0 || index > _children.Count) _children.Add(child);
            else _children.Insert(index, child);
            RequestLayout();
        }

        public void AddView(View child, LayoutParams layoutParams)
        {
            child.LayoutParameters = layoutParams;
            AddView(child);
        }

        public virtual void RemoveView(View child)
        {
            if (_children.Remove(child)) child.Parent = null;
            RequestLayout();
        }

        public virtual void RemoveAllViews()
        {
            foreach (var child in _children) child.Parent = null;
            _children.Clear();
            RequestLayout();
        }

        public override View FindViewById(int id)
        {
            if (id == -1) return null;
            if (id == Id) return this;
            foreach (var child in _children)
                if (child.FindViewById(id) is { } found) return found;
            return null;
        }

        public override View FindViewWithTag(Java.Lang.Object tag) =>
            base.FindViewWithTag(tag) ?? _children.Select(c => c.FindViewWithTag(tag)).FirstOrDefault(v => v != null);

        public override View FindFocus() => base.FindFocus() ?? _children.Select(c => c.FindFocus()).FirstOrDefault(v => v != null);

        public void OffsetDescendantRectToMyCoords(View descendant, Rect rect) { }

        public class LayoutParams : Java.Lang.Object
        {
            public const int MatchParent = -1;
            public const int WrapContent = -2;

            public LayoutParams(int width, int height) { Width = width; Height = height; }
            public int Width { get; set; }
            public int Height { get; set; }
        }
    }

    /// <summary>The window of an activity or dialog: DecorView holds the content view.</summary>
    public class Window : Java.Lang.Object
    {
        /// <summary>
        /// The decor view itself carries the content id here; on Android the content frame is a
        /// descendant of the decor view.
        /// </summary>
        internal Window(Context context) { DecorView = new Android.Widget.FrameLayout(context) { Id = Android.Resource.Id.Content }; }
        public View DecorView { get; }
        public IWindowManager WindowManager { get; } = new WindowManager();
        public WindowManagerLayoutParams Attributes { get; set; } = new();
        public void SetLayout(int width, int height) { Attributes.Width = width; Attributes.Height = height; }
        public void SetSoftInputMode(SoftInput mode) { }
        public void AddFlags(WindowManagerFlags flags) { }
        public void ClearFlags(WindowManagerFlags flags) { }
        public void SetStatusBarColor(Color color) { }
    }

    public enum WindowFeatures
    {
        NoTitle = 1,
    }

    [Flags]
    public enum SoftInput
    {
        StateHidden = 2,
        AdjustResize = 16,
        AdjustPan = 32,
    }

    [Flags]
    public enum WindowManagerFlags
    {
        KeepScreenOn = 128,
        Secure = 8192,
    }

    /// <summary>Builds view trees from layout XML (see the header).</summary>
    public class LayoutInflater : Java.Lang.Object
    {
        private const string AndroidNs = "http://schemas.android.com/apk/res/android";
        private static readonly Dictionary<string, Type> _types = new();

        protected LayoutInflater(Context context) { Context = context; }

        /// <summary>A fragment's inflater: a layout's &lt;fragment&gt; joins that fragment's child fragments.</summary>
        internal LayoutInflater(Context context, AndroidX.Fragment.App.FragmentManager fragments) : this(context) { _fragments = fragments; }

        private readonly AndroidX.Fragment.App.FragmentManager _fragments;

        public Context Context { get; }

        public static LayoutInflater From(Context context) => new LayoutInflater(context);

        public View Inflate(int resource, ViewGroup root) => Inflate(resource, root, root != null);

        public View Inflate(int resource, ViewGroup root, bool attachToRoot)
        {
            using var stream = ResourceTable.Open(resource)
                ?? throw new Resources.NotFoundException($"Layout resource 0x{resource:x8} ({ResourceTable.Name(resource)?.name ?? "unknown"}) not found");
            var view = Create(XDocument.Load(stream).Root!);
            if (root != null && attachToRoot)
            {
                root.AddView(view);
                return root;
            }
            return view;
        }

        private View Create(XElement element)
        {
            var attrs = new XmlAttributeSet(element);
            if (element.Name.LocalName == "fragment")
                return (_fragments ?? throw new InflateException("<fragment> outside a fragment's layout"))
                    .FromLayout(ResolveType(attrs.Get("name")), ResourceTable.Reference(attrs.Get("id")));
            // Every tag but fragment names a view class here, so include, merge and requestFocus
            // fail as unknown classes, where Android's inflater handles them.
            var type = ResolveType(element.Name.LocalName);
            var view = (type.GetConstructor([typeof(Context), typeof(IAttributeSet)]) is { } withAttrs
                ? withAttrs.Invoke([Context, attrs])
                : Activator.CreateInstance(type, Context)) as View
                ?? throw new InflateException($"{element.Name.LocalName} is not a view");
            if (element.HasElements && view is not ViewGroup)
                throw new InflateException($"{element.Name.LocalName} is not a ViewGroup but has children");
            foreach (var child in element.Elements())
                ((ViewGroup)view).AddView(Create(child));
            // Only id, visibility, enabled, text, hint and checked are read; layout_width,
            // layout_height and all other attributes are ignored, so an inflated view's
            // LayoutParameters stay null, unlike on Android.
            Apply(view, attrs);
            return view;
        }

        private static void Apply(View view, XmlAttributeSet attrs)
        {
            if (attrs.Get("id") is { } id) view.Id = ResourceTable.Reference(id);
            if (attrs.Get("visibility") is { } visibility)
                view.Visibility = visibility switch { "invisible" => ViewStates.Invisible, "gone" => ViewStates.Gone, _ => ViewStates.Visible };
            if (attrs.Get("enabled") is { } enabled) view.Enabled = enabled == "true";
            if (view is Android.Widget.TextView text)
            {
                if (attrs.Get("text") is { } t) text.Text = ResourceTable.Resolve(t);
                if (attrs.Get("hint") is { } h) text.Hint = ResourceTable.Resolve(h);
            }
            if (view is Android.Widget.CompoundButton compound && attrs.Get("checked") is { } c) compound.Checked = c == "true";
        }

        /// <summary>
        /// No dot: Android.Widget, Android.Views, Android.Webkit; dotted: the type whose [Register] carries that
        /// Java name, in any loaded assembly.
        /// </summary>
        private static Type ResolveType(string name)
        {
            lock (_types)
            {
                if (_types.TryGetValue(name, out var known)) return known;
                Type type;
                if (!name.Contains('.'))
                {
                    var assembly = typeof(View).Assembly;
                    type = new[] { "Android.Widget.", "Android.Views.", "Android.Webkit." }.Select(ns => assembly.GetType(ns + name)).FirstOrDefault(t => t != null);
                }
                else
                {
                    type = Assemblies().SelectMany(a => { try { return a.GetTypes(); } catch (ReflectionTypeLoadException e) { return e.Types.Where(t => t != null); } })
                        .FirstOrDefault(t => t.GetCustomAttribute<RegisterAttribute>(false)?.Name.Replace('/', '.') == name);
                }
                return _types[name] = type ?? throw new InflateException($"Binary XML: Error inflating class {name}");
            }
        }

        /// <summary>
        /// The loaded assemblies, those they reference, then the others beside the program (as the app's package
        /// holds them), loaded as they are reached; the framework's are left out.
        /// </summary>
        private static IEnumerable<Assembly> Assemblies()
        {
            var seen = new HashSet<string>();
            var queue = new Queue<Assembly>(AppDomain.CurrentDomain.GetAssemblies());
            var files = new Queue<string>(Directory.GetFiles(AppContext.BaseDirectory, "*.dll"));
            while (queue.TryDequeue(out var assembly) || files.TryDequeue(out var file) && TryLoad(file, out assembly))
            {
                var name = assembly.GetName().Name!;
                if (!seen.Add(name) || name.StartsWith("System") || name.StartsWith("Microsoft") || name == "netstandard" || name == "mscorlib") continue;
                yield return assembly;
                foreach (var reference in assembly.GetReferencedAssemblies().Where(r => !seen.Contains(r.Name!)))
                {
                    try { queue.Enqueue(Assembly.Load(reference)); }
                    catch (FileNotFoundException) { }
                }
            }
        }

        private static bool TryLoad(string file, out Assembly assembly)
        {
            try { assembly = Assembly.Load(AssemblyName.GetAssemblyName(file)); }
            catch (Exception e) when (e is BadImageFormatException or FileLoadException or FileNotFoundException) { assembly = null; }
            return assembly != null;
        }

        private sealed class XmlAttributeSet : Java.Lang.Object, IAttributeSet
        {
            private readonly XElement _element;
            public XmlAttributeSet(XElement element) { _element = element; }
            public string Get(string name) => (string)_element.Attribute(XName.Get(name, AndroidNs));
            public int AttributeCount => _element.Attributes().Count();
            public string GetAttributeValue(string ns, string name) => (string)_element.Attribute(XName.Get(name, ns ?? ""));
        }
    }

    public class InflateException : Exception
    {
        public InflateException(string message) : base(message) { }
    }
}

namespace Android.Views.InputMethods
{
    public enum HideSoftInputFlags
    {
        None = 0,
        ImplicitOnly = 1,
        NotAlways = 2,
    }

    public enum ShowFlags
    {
        Implicit = 1,
        Forced = 2,
    }

    /// <summary>There is no soft keyboard here: hiding and showing succeed and change nothing.</summary>
    public class InputMethodManager : Java.Lang.Object
    {
        public bool HideSoftInputFromWindow(IBinder windowToken, HideSoftInputFlags flags) => true;
        public bool ShowSoftInput(View view, ShowFlags flags) => true;
    }
}

namespace Android.Util
{
    public interface IAttributeSet
    {
        int AttributeCount { get; }
        string GetAttributeValue(string namespaceUri, string name);
    }

    public enum ComplexUnitType
    {
        Px = 0,
        Dip = 1,
        Sp = 2,
    }

    public static class TypedValue
    {
        /// <summary>
        /// Sp is scaled by Density alone here; Android scales it with the font-scaled density.
        /// </summary>
        public static float ApplyDimension(ComplexUnitType unit, float value, Android.Content.Res.DisplayMetrics metrics) =>
            unit == ComplexUnitType.Px ? value : value * metrics.Density;
    }

    public enum LogPriority
    {
        Verbose = 2,
        Debug = 3,
        Info = 4,
        Warn = 5,
        Error = 6,
        Assert = 7,
    }

    /// <summary>Logcat: lines go to the console's error stream, prefixed "[log] P/tag".</summary>
    public static class Log
    {
        public static int WriteLine(LogPriority priority, string tag, string msg)
        {
            Console.Error.WriteLine($"[log] {priority.ToString()[0]}/{tag}: {msg}");
            return 0;
        }

        public static int Verbose(string tag, string msg) => WriteLine(LogPriority.Verbose, tag, msg);
        public static int Debug(string tag, string msg) => WriteLine(LogPriority.Debug, tag, msg);
        public static int Info(string tag, string msg) => WriteLine(LogPriority.Info, tag, msg);
        public static int Warn(string tag, string msg) => WriteLine(LogPriority.Warn, tag, msg);
        public static int Error(string tag, string msg) => WriteLine(LogPriority.Error, tag, msg);
        public static int Wtf(string tag, string msg) => WriteLine(LogPriority.Assert, tag, msg);
    }
}

namespace Android.Graphics
{
    public struct Color
    {
        private readonly int _argb;

        public Color(int argb) { _argb = argb; }
        public Color(uint argb) { _argb = unchecked((int)argb); }
        public Color(int r, int g, int b) : this(r, g, b, 255) { }
        public Color(int r, int g, int b, int a) { _argb = (a & 0xFF) << 24 | (r & 0xFF) << 16 | (g & 0xFF) << 8 | b & 0xFF; }

        public byte A => (byte)(_argb >> 24);
        public byte R => (byte)(_argb >> 16);
        public byte G => (byte)(_argb >> 8);
        public byte B => (byte)_argb;

        public int ToArgb() => _argb;

        public static Color Argb(int alpha, int red, int green, int blue) => new Color(red, green, blue, alpha);
        public static Color Rgb(int red, int green, int blue) => new Color(red, green, blue);
        /// <summary>
        /// Also takes #RGB and #ARGB here and throws FormatException for colour names; Android's
        /// ParseColor takes #RRGGBB, #AARRGGBB and some colour names, throwing
        /// IllegalArgumentException otherwise.
        /// </summary>
        public static Color ParseColor(string colorString) => new Color(ResourceTable.ParseColor(colorString));

        public static Color Transparent => new Color(0);
        public static Color Black => new Color(unchecked((int)0xFF000000));
        public static Color White => new Color(unchecked((int)0xFFFFFFFF));
        public static Color Red => new Color(unchecked((int)0xFFFF0000));
        public static Color Green => new Color(unchecked((int)0xFF00FF00));
        public static Color Blue => new Color(unchecked((int)0xFF0000FF));
        public static Color Gray => new Color(unchecked((int)0xFF888888));

        public override string ToString() => $"#{_argb:X8}";
    }

    public class Rect : Java.Lang.Object
    {
        public Rect() { }
        public Rect(int left, int top, int right, int bottom) { Set(left, top, right, bottom); }

        public int Left { get; set; }
        public int Top { get; set; }
        public int Right { get; set; }
        public int Bottom { get; set; }

        public int Width() => Right - Left;
        public int Height() => Bottom - Top;
        public void Set(int left, int top, int right, int bottom) { Left = left; Top = top; Right = right; Bottom = bottom; }
    }
}

namespace Android.Text
{
    public class TextChangedEventArgs : EventArgs
    {
        public TextChangedEventArgs(IEnumerable<char> text, int start, int before, int after)
        {
            Text = text;
            Start = start;
            BeforeCount = before;
            AfterCount = after;
        }

        public IEnumerable<char> Text { get; }
        public int Start { get; }
        public int BeforeCount { get; }
        public int AfterCount { get; }
    }

    public enum InputTypes
    {
        ClassText = 1,
        ClassNumber = 2,
        ClassPhone = 3,
        ClassDatetime = 4,
        Null = 0,
        NumberFlagDecimal = 8192,
        TextVariationEmailAddress = 32,
        TextVariationPassword = 128,
    }
}

namespace Android.Text
{
    public enum FromHtmlOptions
    {
        ModeLegacy = 0,
        ModeCompact = 63,
    }

    /// <summary>HTML to text: tags are dropped, line breaks and paragraphs become new lines, entities are decoded.</summary>
    public static class Html
    {
        public static Java.Lang.ICharSequence FromHtml(string source, FromHtmlOptions flags)
        {
            var text = System.Text.RegularExpressions.Regex.Replace(source ?? "", @"<br\s*/?>|</p>", "\n", System.Text.RegularExpressions.RegexOptions.IgnoreCase);
            text = System.Text.RegularExpressions.Regex.Replace(text, "<[^>]*>", "");
            // The result is a plain string with no spans and the flags are ignored; Android
            // returns spanned text, and its legacy mode separates paragraphs with two newlines,
            // compact mode with one.
            return new Java.Lang.String(System.Net.WebUtility.HtmlDecode(text).Trim());
        }
    }
}

namespace Android.Text.Method
{
    /// <summary>Makes a text view's links tappable; nothing is tapped here.</summary>
    public class LinkMovementMethod : Java.Lang.Object
    {
        public static LinkMovementMethod Instance { get; } = new();
    }

    /// <summary>Marks a text view's transformation (e.g. password dots); it changes nothing here.</summary>
    public class PasswordTransformationMethod : Java.Lang.Object
    {
        public static PasswordTransformationMethod Instance { get; } = new();
    }
}

namespace Android.Text.Style
{
    /// <summary>A span that draws its text itself; nothing is drawn here.</summary>
    public abstract class ReplacementSpan : Java.Lang.Object
    {
        public abstract void Draw(Android.Graphics.Canvas canvas, Java.Lang.ICharSequence text, int start, int end, float x, int top, int y, int bottom, Android.Graphics.Paint paint);
        public abstract int GetSize(Android.Graphics.Paint paint, Java.Lang.ICharSequence text, int start, int end, Android.Graphics.Paint.FontMetricsInt fm);
    }

    /// <summary>A span's colour; text styling is not rendered here.</summary>
    public class ForegroundColorSpan : Java.Lang.Object
    {
        public ForegroundColorSpan(Android.Graphics.Color color) { ForegroundColor = color.ToArgb(); }
        public int ForegroundColor { get; }
    }
}
