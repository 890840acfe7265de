/*
 * Raises a backspace event from an edit text by wrapping the input connection that the keyboard
 * talks to. OnCreateInputConnection wraps the base connection in a nested wrapper that holds a
 * callback to BackSpacePressed. The wrapper invokes that callback when the keyboard deletes one
 * character before the cursor or sends a Delete key-down. It then passes the call on to the base
 * connection, so the edit itself still happens.
 */
using System;
using Android.Content;
using Android.Runtime;
using Android.Util;
using Android.Views;
using Android.Views.InputMethods;
using Android.Widget;

namespace DorriBex.Mobile.Application.User.Droid.Views
{
    [Register("com.ixnerix.dorribex.views.CustomEditText")]
    public class CustomEditText : EditText
    {
        protected CustomEditText(IntPtr javaReference, JniHandleOwnership transfer) : base(javaReference, transfer) { }

        public CustomEditText(Context context) : base(context) { }

        public CustomEditText(Context context, IAttributeSet attrs) : base(context, attrs) { }

        public CustomEditText(Context context, IAttributeSet attrs, int defStyleAttr) : base(context, attrs, defStyleAttr) { }

        public CustomEditText(Context context, IAttributeSet attrs, int defStyleAttr, int defStyleRes) : base(context, attrs, defStyleAttr, defStyleRes) { }



        public event EventHandler<EventArgs> OnBackSpacePressed;
        public override IInputConnection OnCreateInputConnection(EditorInfo outAttrs)
        {
            // The wrapper targets the base connection and is marked mutable, so every call it does
            // not override goes straight through to that connection.
            return new CustomEditTextInputConnection(BackSpacePressed, base.OnCreateInputConnection(outAttrs), true);
        }

        void BackSpacePressed()
        {
            OnBackSpacePressed?.Invoke(this, EventArgs.Empty);
        }

        private class CustomEditTextInputConnection : InputConnectionWrapper
        {
            public delegate void OnBackSpacePressed();

            private readonly OnBackSpacePressed _onBackSpacePressed;

            public CustomEditTextInputConnection(OnBackSpacePressed onBackSpacePressed, IInputConnection target, bool mutable) : base(target, mutable)
            {
                _onBackSpacePressed = onBackSpacePressed;
            }


            public override bool DeleteSurroundingText(int beforeLength, int afterLength)
            {
                // A deletion of one character before the cursor and none after is the backspace
                // case. Other lengths, such as deleting a selection, raise nothing.
                if (beforeLength == 1 && afterLength == 0)
                {
                    _onBackSpacePressed();
                }
                return base.DeleteSurroundingText(beforeLength, afterLength);
            }

            public override bool SendKeyEvent(KeyEvent e)
            {
                // Only the key-down is matched, so a press made of a down and an up event fires
                // once. A null event fails the check and is still passed on.
                if (e?.Action == KeyEventActions.Down && e.KeyCode == Keycode.Del)
                {
                    _onBackSpacePressed();
                }
                return base.SendKeyEvent(e);
            }
        }
    }
}
