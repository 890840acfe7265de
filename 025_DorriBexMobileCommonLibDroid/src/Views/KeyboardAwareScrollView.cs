/*
 * Infers whether the soft keyboard is showing from the window layout, and scrolls a ScrollView so
 * the focused field stays in view. The owner calls OnGlobalLayout on each layout pass and
 * OnFocusChanged when focus moves. The keyboard counts as visible when the root view is more than
 * 150 dip taller than the window's visible frame. Only a change in that state triggers a scroll:
 * showing scrolls to the focused descendant, hiding scrolls back to the top.
 */
using System;
using Android.App;
using Android.Graphics;
using Android.Views;
using Android.Widget;
using DorriBex.Mobile.CommonLib.Droid.Interfaces;

namespace DorriBex.Mobile.CommonLib.Droid.Views
{
	public class KeyboardAwareScrollView : Java.Lang.Object
	{
		private readonly ScrollView _scrollView;
		private readonly IDipConverter _dipConverter;
		private bool _keyboardVisible;
		/// <summary>
		/// Reused across calls; OnFocusChanged relies on the frame saved by the most recent layout
		/// pass.
		/// </summary>
		private readonly Rect _lastVisibleRect = new Rect();

		public KeyboardAwareScrollView(ScrollView scrollView, IDipConverter dipConverter)
		{
			_scrollView = scrollView;
			_dipConverter = dipConverter;

			_scrollView.HorizontalScrollBarEnabled = false;
		}

		public void OnGlobalLayout(Activity activity)
		{
			if (activity.Window == null)
			{
				return;
			}

			activity.Window.DecorView.GetWindowVisibleDisplayFrame(_lastVisibleRect);

			if (_scrollView == null)
			{
				return;
			}


			if (activity.Window.DecorView.RootView == null)
			{
				return;
			}

			var wasVisible = _keyboardVisible;
			// For example, a 2000 px root with a 1200 px visible frame differs by 800 px, which
			// exceeds 150 dip at density 3 (450 px), so the keyboard counts as shown.
			if (activity.Window.DecorView.RootView.Height - _lastVisibleRect.Height() > _dipConverter.DipToPx(150))
			{
				_keyboardVisible = true;
			}
			else
			{
				_keyboardVisible = false;
			}

			// Acting only on a transition means repeated layout passes with the keyboard up do not
			// scroll again.
			if (_keyboardVisible != wasVisible)
			{
				if (_keyboardVisible)
				{
					KeyboardVisible(_lastVisibleRect, activity.CurrentFocus);
				}
				else
				{
					KeyboardHidden();
				}
			}
		}

		private void KeyboardVisible(Rect visibleRect, View currentFocus)
		{
			if (_scrollView == null)
			{
				return;
			}

			if (currentFocus == null)
			{
				// With no focused view, the scroll view resets to the top.
				_scrollView.ScrollTo(0, 0);
				return;
			}

			// Only descendants of the scroll view are handled; other views are ignored.
			var parent = currentFocus.Parent;
			while (parent != null && !_scrollView.Equals(parent))
			{
				parent = (parent as View)?.Parent;
			}
			if (parent == null)
			{
				return;
			}

			int[] location = new int[2];
			_scrollView.GetLocationOnScreen(location);

			// Visible height of the scroll view on screen: the bottom of the visible frame minus
			// the scroll view's top on screen.
			int scrollViewBottom = visibleRect.Bottom - location[1];
			Rect r = new Rect();
			// r starts empty, so after the offset both its Top and Bottom hold the focused view's
			// top edge in the scroll view's content coordinates.
			_scrollView.OffsetDescendantRectToMyCoords(currentFocus, r);

			// Aims to place the field's bottom at half the visible part of the scroll view,
			// clamped between zero and the scroll range.
			int scrollAmount = r.Bottom - scrollViewBottom / 2;
			// For example, r.Bottom 1000 with scrollViewBottom 600 gives 1000 - 300 = 700; a
			// negative result becomes 0.
			scrollAmount = Math.Max(scrollAmount, 0);
			// Upper limit is the content height minus the padded viewport. For example, with 1500
			// px of content and an 800 px view with 20 px padding on each side, the limit is 1500
			// - 760 = 740, so 900 becomes 740.
			scrollAmount = Math.Min(scrollAmount, Math.Max(_scrollView.GetChildAt(0).Height - (_scrollView.Height - _scrollView.PaddingTop - _scrollView.PaddingBottom), 0));
			_scrollView.SmoothScrollTo(0, scrollAmount);
		}

		private void KeyboardHidden()
		{
			_scrollView?.ScrollTo(0, 0);
		}

		public void OnFocusChanged(View v, View currentFocus)
		{
			// Re-scrolls only while the keyboard is considered visible, using the frame saved by
			// the last layout pass.
			if (_keyboardVisible)
			{
				KeyboardVisible(_lastVisibleRect, currentFocus);
			}
		}
	}
}
