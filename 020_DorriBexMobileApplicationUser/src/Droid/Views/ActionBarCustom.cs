/*
 * Builds the toolbar's four views in code inside the layout's action_bar group and raises their
 * presses as its own events, with the toolbar as sender. Screens call OnResume and OnPause from
 * their own lifecycle, and the buttons' text and visibility can be changed at any time, even while
 * paused.
 */
using System;

using Android.Views;
using Android.Widget;

using DorriBex.Mobile.CommonLib.Droid.Extensions;

namespace DorriBex.Mobile.Application.User.Droid.Views
{
    /// <summary>
    /// The screen's toolbar in the layout's action_bar: a left button, the title and subtitle, and a
    /// right button with an optional badge. A button shows a glyph code and is hidden without one.
    /// Presses are passed on only between OnResume and OnPause.
    /// </summary>
    public class ActionBarCustom
    {
        private readonly Button _leftButton;
        private readonly TextView _titleLabel;
        private readonly TextView _subTitleLabel;
        private readonly Button _rightButton;
        /// <summary>
        /// False from construction, so presses before the first OnResume are dropped; OnPause sets
        /// it back to false.
        /// </summary>
        private bool _resumed;

        public event EventHandler OnLeftClick;
        public event EventHandler OnRightClick;

        public ActionBarCustom(View contentView)
        {
            // The cast needs action_bar to be a ViewGroup; the views are appended in this order,
            // so the left button comes first and the right button last.
            var bar = (ViewGroup)contentView.FindViewById(Resource.Id.action_bar);
            _leftButton = new Button(contentView.Context);
            _titleLabel = new TextView(contentView.Context);
            _subTitleLabel = new TextView(contentView.Context);
            _rightButton = new Button(contentView.Context);
            bar.AddView(_leftButton);
            bar.AddView(_titleLabel);
            bar.AddView(_subTitleLabel);
            bar.AddView(_rightButton);

            // The sender becomes this toolbar rather than the inner button; the button's event
            // args are passed on unchanged.
            _leftButton.Click += (s, e) => { if (_resumed) OnLeftClick?.Invoke(this, e); };
            _rightButton.Click += (s, e) => { if (_resumed) OnRightClick?.Invoke(this, e); };
        }

        public void SetTitle(string value)
        {
            _titleLabel.Text = value;
        }

        public void SetSubTitle(string value)
        {
            _subTitleLabel.Text = value;
        }

        public void SetLeftButton(string glyph)
        {
            ButtonSet(_leftButton, glyph);
        }

        public void SetRightButton(string glyph, string badgeGlyph)
        {
            // A null glyph hides the button whatever the badge is; otherwise the badge joins the
            // glyph in one text, e.g. glyph "A" with badge "1" shows "A1", and a null badge adds
            // nothing.
            ButtonSet(_rightButton, glyph == null ? null : glyph + badgeGlyph);
        }

        public void SetButtons(string leftGlyph, string rightGlyph)
        {
            SetLeftButton(leftGlyph);
            // Passing a null badge clears any badge the right button showed.
            SetRightButton(rightGlyph, null);
        }

        public void SetRightButtonColor_FromResource(int resource)
        {
            _rightButton.SetTextColor_FromResource(resource);
        }

        public void OnResume()
        {
            _resumed = true;
        }

        public void OnPause()
        {
            _resumed = false;
        }

        private static void ButtonSet(Button button, string glyph)
        {
            button.Text = glyph;
            // Gone rather than Invisible, so a hidden button takes no room in the bar.
            button.Visibility = glyph == null ? ViewStates.Gone : ViewStates.Visible;
        }
    }
}
