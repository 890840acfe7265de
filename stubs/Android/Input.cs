// Stand-in for keys, menus, the keyboard's input connection (Android.Views, Android.Views.InputMethods), the
// window's size and insets (Android.Views, AndroidX.Core.View). The screen is DisplayMetrics' size with no
// system bars; a text view's input connection edits its text at the cursor, as a keyboard does.
using Android.Graphics;
using Android.Views.InputMethods;
using Android.Widget;

namespace Android.Views
{
    public enum Keycode
    {
        Back = 4,
        Del = 67,
    }

    public enum KeyEventActions
    {
        Down = 0,
        Up = 1,
    }

    public class KeyEvent : Java.Lang.Object
    {
        public KeyEvent(KeyEventActions action, Keycode code) { Action = action; KeyCode = code; }
        public KeyEventActions Action { get; }
        public Keycode KeyCode { get; }
    }

    public interface IMenuItem
    {
        int ItemId { get; }
    }

    public class WindowInsets : Java.Lang.Object
    {
        public Insets GetInsetsIgnoringVisibility(int typeMask) => new();

        public static class Type
        {
            public static int SystemBars() => 519;
        }
    }

    public class WindowMetrics : Java.Lang.Object
    {
        public Rect Bounds => new(0, 0, Android.Content.Res.Resources.System.DisplayMetrics.WidthPixels, Android.Content.Res.Resources.System.DisplayMetrics.HeightPixels);
        public WindowInsets WindowInsets { get; } = new();
    }

    public class Display : Java.Lang.Object
    {
        public void GetSize(Point outSize)
        {
            outSize.X = Android.Content.Res.Resources.System.DisplayMetrics.WidthPixels;
            outSize.Y = Android.Content.Res.Resources.System.DisplayMetrics.HeightPixels;
        }
    }

    public interface IWindowManager
    {
        WindowMetrics CurrentWindowMetrics { get; }
        Display DefaultDisplay { get; }
    }

    internal sealed class WindowManager : Java.Lang.Object, IWindowManager
    {
        public WindowMetrics CurrentWindowMetrics { get; } = new();
        public Display DefaultDisplay { get; } = new();
    }

    public class WindowManagerLayoutParams : ViewGroup.LayoutParams
    {
        public WindowManagerLayoutParams() : base(MatchParent, MatchParent) { }

        /// <summary>
        /// Copies only the width and height and returns 0, where Android copies every field and
        /// returns a mask of the fields that changed.
        /// </summary>
        public int CopyFrom(WindowManagerLayoutParams o)
        {
            Width = o.Width;
            Height = o.Height;
            return 0;
        }
    }
}

namespace Android.Graphics
{
    public class Insets : Java.Lang.Object
    {
        public int Left { get; init; }
        public int Top { get; init; }
        public int Right { get; init; }
        public int Bottom { get; init; }
    }
}

namespace Android.Views.InputMethods
{
    public class EditorInfo : Java.Lang.Object
    {
    }

    public interface IInputConnection
    {
        bool DeleteSurroundingText(int beforeLength, int afterLength);
        bool SendKeyEvent(KeyEvent e);
    }

    public class InputConnectionWrapper : Java.Lang.Object, IInputConnection
    {
        private readonly IInputConnection _target;

        /// <summary>
        /// The mutable flag is ignored and the target can never be replaced, whereas Android lets
        /// SetTarget replace it when mutable is true.
        /// </summary>
        public InputConnectionWrapper(IInputConnection target, bool mutable) { _target = target; }

        public virtual bool DeleteSurroundingText(int beforeLength, int afterLength) => _target.DeleteSurroundingText(beforeLength, afterLength);
        public virtual bool SendKeyEvent(KeyEvent e) => _target.SendKeyEvent(e);
    }

    /// <summary>Edits a text view's text around its cursor (the end of the text unless an EditText's selection says).</summary>
    internal sealed class TextInputConnection : Java.Lang.Object, IInputConnection
    {
        private readonly TextView _view;

        public TextInputConnection(TextView view) { _view = view; }

        public bool DeleteSurroundingText(int beforeLength, int afterLength)
        {
            var text = _view.Text;
            // With a selection, both deletions are measured from its end, whereas Android deletes
            // text before the selection's start and after its end.
            var cursor = _view is EditText edit ? edit.SelectionEnd : text.Length;
            var start = Math.Max(0, cursor - beforeLength);
            var end = Math.Min(text.Length, cursor + afterLength);
            _view.Text = text.Remove(start, end - start);
            (_view as EditText)?.SetSelection(start);
            return true;
        }

        public bool SendKeyEvent(KeyEvent e)
        {
            if (e.Action == KeyEventActions.Down && e.KeyCode == Keycode.Del) DeleteSurroundingText(1, 0);
            return true;
        }
    }
}

namespace AndroidX.Core.View
{
    public interface IOnApplyWindowInsetsListener
    {
        WindowInsetsCompat OnApplyWindowInsets(Android.Views.View view, WindowInsetsCompat insets);
    }

    /// <summary>No system bars here: every inset is zero.</summary>
    public class WindowInsetsCompat : Java.Lang.Object
    {
        public Insets GetInsets(int typeMask) => new();

        public static class Type
        {
            public static int SystemBars() => 519;
        }
    }

    public static class ViewCompat
    {
        /// <summary>The listener gets the window's insets once, after the current work on the UI thread.</summary>
        public static void SetOnApplyWindowInsetsListener(Android.Views.View v, IOnApplyWindowInsetsListener listener) =>
            v.Post(() => listener?.OnApplyWindowInsets(v, new WindowInsetsCompat()));
    }

    public static class WindowCompat
    {
        /// <summary>
        /// Has no effect here, unlike AndroidX, which changes whether the window's content is laid
        /// out behind the system bars.
        /// </summary>
        public static void SetDecorFitsSystemWindows(Android.Views.Window window, bool decorFitsSystemWindows) { }
    }

    public class WindowInsetsControllerCompat : Java.Lang.Object
    {
        public WindowInsetsControllerCompat(Android.Views.Window window, Android.Views.View view) { }
        public bool AppearanceLightStatusBars { get; set; }
    }
}
