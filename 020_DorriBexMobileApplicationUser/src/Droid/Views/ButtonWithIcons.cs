using System;

using Android.Content;
using Android.Runtime;
using Android.Widget;

namespace DorriBex.Mobile.Application.User.Droid.Views
{
    /// <summary>
    /// A site detail button (zoned parking, booking or permit) showing its text. Pressing the button
    /// calls the handler it was set up with, with this view as the sender.
    /// </summary>
    public class ButtonWithIcons : LinearLayout
    {
        private readonly Button _button;

        protected ButtonWithIcons(IntPtr javaReference, JniHandleOwnership transfer) : base(javaReference, transfer)
        {
        }

        public ButtonWithIcons(Context context) : base(context)
        {
            _button = new Button(context);
            AddView(_button);
        }

        public void AsZonedParkingButton(string text, EventHandler clicked) => As(text, clicked);

        public void AsBookingButton(string text, EventHandler clicked) => As(text, clicked);

        public void AsPermitButton(string text, EventHandler clicked) => As(text, clicked);

        private void As(string text, EventHandler clicked)
        {
            _button.Text = text;
            _button.Click += (s, e) => clicked?.Invoke(this, e);
        }
    }

    /// <summary>
    /// A site detail panel of text.
    /// </summary>
    public class Panel : LinearLayout
    {
        private readonly TextView _textLabel;

        protected Panel(IntPtr javaReference, JniHandleOwnership transfer) : base(javaReference, transfer)
        {
        }

        public Panel(Context context) : base(context)
        {
            _textLabel = new TextView(context);
            AddView(_textLabel);
        }

        public void AsBookingPanel(string text)
        {
            _textLabel.Text = text;
        }
    }
}
