// Stand-in for Android.Widget: text views, buttons, compound buttons, images, layouts, scroll views, toasts.
// Text, hint, checked, selection and an image view's image are plain properties; changing them raises the
// events Android raises.
// A toast appears on the host's output ("[toast] ...").
using Android.App;
using Android.Content;
using Android.Graphics;
using Android.Runtime;
using Android.Text;
using Android.Util;
using Android.Views;

namespace Android.Widget
{
    public class TextView : View
    {
        private string _text = "";

        public TextView(Context context) : base(context) { }
        public TextView(Context context, IAttributeSet attrs) : base(context, attrs) { }
        public TextView(Context context, IAttributeSet attrs, int defStyleAttr) : base(context, attrs, defStyleAttr) { }
        public TextView(Context context, IAttributeSet attrs, int defStyleAttr, int defStyleRes) : base(context, attrs, defStyleAttr, defStyleRes) { }
        protected TextView(IntPtr javaReference, JniHandleOwnership transfer) : base(javaReference, transfer) { }

        public event EventHandler<TextChangedEventArgs> BeforeTextChanged;
        public event EventHandler<TextChangedEventArgs> TextChanged;
        public event EventHandler<AfterTextChangedEventArgs> AfterTextChanged;

        /// <summary>Setting the text raises BeforeTextChanged, TextChanged and AfterTextChanged, as setText does.</summary>
        public virtual string Text
        {
            get => _text;
            set
            {
                var old = _text;
                var text = value ?? "";
                BeforeTextChanged?.Invoke(this, new TextChangedEventArgs(old, 0, old.Length, text.Length));
                _text = text;
                TextChanged?.Invoke(this, new TextChangedEventArgs(text, 0, old.Length, text.Length));
                AfterTextChanged?.Invoke(this, new AfterTextChangedEventArgs(text));
            }
        }

        public string Hint { get; set; }
        public string Error { get; set; }
        public int CurrentTextColor { get; private set; } = unchecked((int)0xFF000000);
        public Java.Lang.Object TransformationMethod { get; set; }
        public InputTypes InputType { get; set; }

        public void SetText(string text, BufferType type) => Text = text;
        public void SetText(Java.Lang.ICharSequence text, BufferType type) => Text = text?.ToString();

        /// <summary>The text as a char sequence (e.g. Html.FromHtml's); it is kept as its plain text.</summary>
        public Java.Lang.ICharSequence TextFormatted
        {
            get => new Java.Lang.String(Text);
            set => Text = value?.ToString();
        }

        public Android.Text.Method.LinkMovementMethod MovementMethod { get; set; }
        public void SetText(int resId) => Text = Resources.GetString(resId);
        public void SetTextColor(Color color) => CurrentTextColor = color.ToArgb();
        /// <summary>
        /// The unit and size are ignored in this stub, while Android's SetTextSize changes the text
        /// size.
        /// </summary>
        public void SetTextSize(ComplexUnitType unit, float size) { }

        /// <summary>What a keyboard types through: it edits the text at the cursor.</summary>
        public virtual Android.Views.InputMethods.IInputConnection OnCreateInputConnection(Android.Views.InputMethods.EditorInfo outAttrs) =>
            new Android.Views.InputMethods.TextInputConnection(this);

        public enum BufferType
        {
            Normal = 0,
            Spannable = 1,
            Editable = 2,
        }
    }

    public class AfterTextChangedEventArgs : EventArgs
    {
        public AfterTextChangedEventArgs(string editable) { Editable = editable; }
        public string Editable { get; }
    }

    public class EditText : TextView
    {
        public EditText(Context context) : base(context) { }
        public EditText(Context context, IAttributeSet attrs) : base(context, attrs) { }
        public EditText(Context context, IAttributeSet attrs, int defStyleAttr) : base(context, attrs, defStyleAttr) { }
        public EditText(Context context, IAttributeSet attrs, int defStyleAttr, int defStyleRes) : base(context, attrs, defStyleAttr, defStyleRes) { }
        protected EditText(IntPtr javaReference, JniHandleOwnership transfer) : base(javaReference, transfer) { }

        public int SelectionStart { get; private set; }
        public int SelectionEnd { get; private set; }

        public override string Text
        {
            get => base.Text;
            set
            {
                base.Text = value;
                SelectionStart = SelectionEnd = Math.Min(SelectionEnd, base.Text.Length);
            }
        }

        public void SetSelection(int index) => SetSelection(index, index);

        public void SetSelection(int start, int stop)
        {
            // A range outside the text throws IndexOutOfRangeException in this stub, while on
            // Android it is Java.Lang.IndexOutOfBoundsException, so a catch for only that type
            // misses this one.
            if (start < 0 || stop > Text.Length || start > stop) throw new IndexOutOfRangeException($"setSpan ({start} ... {stop}) ends beyond length {Text.Length}");
            SelectionStart = start;
            SelectionEnd = stop;
        }

        public void SelectAll() => SetSelection(0, Text.Length);
    }

    public class Button : TextView
    {
        public Button(Context context) : base(context) { }
        public Button(Context context, IAttributeSet attrs) : base(context, attrs) { }
        protected Button(IntPtr javaReference, JniHandleOwnership transfer) : base(javaReference, transfer) { }
    }

    public class CompoundButton : Button
    {
        private bool _checked;

        public CompoundButton(Context context) : base(context) { }
        public CompoundButton(Context context, IAttributeSet attrs) : base(context, attrs) { }
        protected CompoundButton(IntPtr javaReference, JniHandleOwnership transfer) : base(javaReference, transfer) { }

        public event EventHandler<CheckedChangeEventArgs> CheckedChange;

        /// <summary>A change raises CheckedChange.</summary>
        public virtual bool Checked
        {
            get => _checked;
            set
            {
                if (_checked == value) return;
                _checked = value;
                CheckedChange?.Invoke(this, new CheckedChangeEventArgs(value));
            }
        }

        public void Toggle() => Checked = !Checked;

        /// <summary>A tap toggles, then runs the click listeners.</summary>
        public override bool PerformClick()
        {
            if (!Enabled) return false;
            Toggle();
            // When enabled this stub always returns true, while Android returns true only when a
            // click listener ran.
            return base.PerformClick() || true;
        }

        public class CheckedChangeEventArgs : EventArgs
        {
            public CheckedChangeEventArgs(bool isChecked) { IsChecked = isChecked; }
            public bool IsChecked { get; }
        }
    }

    public class CheckBox : CompoundButton
    {
        public CheckBox(Context context) : base(context) { }
        public CheckBox(Context context, IAttributeSet attrs) : base(context, attrs) { }
    }

    public class RadioButton : CompoundButton
    {
        public RadioButton(Context context) : base(context) { }
        public RadioButton(Context context, IAttributeSet attrs) : base(context, attrs) { }
    }

    public class Switch : CompoundButton
    {
        public Switch(Context context) : base(context) { }
        public Switch(Context context, IAttributeSet attrs) : base(context, attrs) { }
    }

    public class ToggleButton : CompoundButton
    {
        public ToggleButton(Context context) : base(context) { }
        public ToggleButton(Context context, IAttributeSet attrs) : base(context, attrs) { }

        public string TextOn { get; set; }
        public string TextOff { get; set; }

        public override bool Checked
        {
            get => base.Checked;
            set
            {
                base.Checked = value;
                if ((value ? TextOn : TextOff) is { } text) Text = text;
            }
        }
    }

    public class ImageView : View
    {
        public ImageView(Context context) : base(context) { }
        public ImageView(Context context, IAttributeSet attrs) : base(context, attrs) { }
        public ImageView(Context context, IAttributeSet attrs, int defStyleAttr) : base(context, attrs, defStyleAttr) { }
        public ImageView(Context context, IAttributeSet attrs, int defStyleAttr, int defStyleRes) : base(context, attrs, defStyleAttr, defStyleRes) { }
        protected ImageView(IntPtr javaReference, JniHandleOwnership transfer) : base(javaReference, transfer) { }

        /// <summary>What is shown: a drawable resource (0 for none), a bitmap or an image's Uri; setting one clears the others.</summary>
        public int ImageResource { get; private set; }
        public Bitmap ImageBitmap { get; private set; }
        public Android.Net.Uri ImageUri { get; private set; }

        public void SetImageResource(int resId) => (ImageResource, ImageBitmap, ImageUri) = (resId, null, null);
        public void SetImageBitmap(Bitmap bm) => (ImageResource, ImageBitmap, ImageUri) = (0, bm, null);
        public void SetImageURI(Android.Net.Uri uri) => (ImageResource, ImageBitmap, ImageUri) = (0, null, uri);
    }

    public class ImageButton : ImageView
    {
        public ImageButton(Context context) : base(context) { }
        public ImageButton(Context context, IAttributeSet attrs) : base(context, attrs) { }
    }

    public class ProgressBar : View
    {
        public ProgressBar(Context context) : base(context) { }
        public ProgressBar(Context context, IAttributeSet attrs) : base(context, attrs) { }

        /// <summary>
        /// Progress is stored as given in this stub, while Android clamps it into the range up to
        /// Max.
        /// </summary>
        public int Progress { get; set; }
        public int Max { get; set; } = 100;
        public bool Indeterminate { get; set; }
    }

    public class FrameLayout : ViewGroup
    {
        public FrameLayout(Context context) : base(context) { }
        public FrameLayout(Context context, IAttributeSet attrs) : base(context, attrs) { }
        public FrameLayout(Context context, IAttributeSet attrs, int defStyleAttr) : base(context, attrs, defStyleAttr) { }
        public FrameLayout(Context context, IAttributeSet attrs, int defStyleAttr, int defStyleRes) : base(context, attrs, defStyleAttr, defStyleRes) { }
        protected FrameLayout(IntPtr javaReference, JniHandleOwnership transfer) : base(javaReference, transfer) { }
    }

    public class LinearLayout : ViewGroup
    {
        public LinearLayout(Context context) : base(context) { }
        public LinearLayout(Context context, IAttributeSet attrs) : base(context, attrs) { }
        public LinearLayout(Context context, IAttributeSet attrs, int defStyleAttr) : base(context, attrs, defStyleAttr) { }
        protected LinearLayout(IntPtr javaReference, JniHandleOwnership transfer) : base(javaReference, transfer) { }

        public Orientation Orientation { get; set; }
    }

    public enum Orientation
    {
        Horizontal = 0,
        Vertical = 1,
    }

    public class RelativeLayout : ViewGroup
    {
        public RelativeLayout(Context context) : base(context) { }
        public RelativeLayout(Context context, IAttributeSet attrs) : base(context, attrs) { }
    }

    public class ScrollView : FrameLayout
    {
        public ScrollView(Context context) : base(context) { }
        public ScrollView(Context context, IAttributeSet attrs) : base(context, attrs) { }
        protected ScrollView(IntPtr javaReference, JniHandleOwnership transfer) : base(javaReference, transfer) { }

        public int ScrollY { get; private set; }
        public int MaxScrollAmount => Height / 2;

        /// <summary>
        /// Y is stored unclamped in this stub, while Android keeps the scroll within the child's
        /// height.
        /// </summary>
        public void ScrollTo(int x, int y) => ScrollY = y;
        public void SmoothScrollTo(int x, int y) => ScrollY = y;
        /// <summary>
        /// This stub neither moves nor reports a failed move, while Android scrolls to the top or
        /// bottom and returns whether it moved.
        /// </summary>
        public bool FullScroll(FocusSearchDirection direction) => true;
    }

    public enum FocusSearchDirection
    {
        Up = 33,
        Down = 130,
    }

    public class HorizontalScrollView : FrameLayout
    {
        public HorizontalScrollView(Context context) : base(context) { }
        public HorizontalScrollView(Context context, IAttributeSet attrs) : base(context, attrs) { }
    }

    public enum ToastLength
    {
        Short = 0,
        Long = 1,
    }

    /// <summary>A toast: Show writes "[toast] text" on the host's output. Text toasts have no View (as on recent Android).</summary>
    public class Toast : Java.Lang.Object
    {
        private readonly string _text;

        private Toast(string text) { _text = text; }

        public static Toast MakeText(Context context, string text, ToastLength duration) => new Toast(text);
        public static Toast MakeText(Context context, int resId, ToastLength duration) => new Toast((context?.Resources ?? Android.Content.Res.Resources.System).GetString(resId));

        public View View { get; set; }

        public void Show() => Host.Report("toast", _text);
        public void Cancel() { }
    }
}

namespace Android.Webkit
{
    /// <summary>A web view: it keeps the last URL loaded; pages are not rendered.</summary>
    public class WebView : Android.Widget.FrameLayout
    {
        public WebView(Context context) : base(context) { }
        public WebView(Context context, IAttributeSet attrs) : base(context, attrs) { }

        public string Url { get; private set; }

        public void LoadUrl(string url) => Url = url;
    }
}
