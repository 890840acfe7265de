/*
 * Small TextView helpers that set hint or text, and hide a view whose text is null or empty.
 */
namespace DorriBex.Mobile.Application.User.Droid.Extensions
{
	public static class TextViewExtensions
	{
		public static void SetHint(this Android.Widget.TextView view, string text)
		{
			view.Hint = text;
		}

		public static void SetTitle(this Android.Widget.TextView view, string text)
		{
			view.Text = text;
		}

		/// <summary>
		/// Gone removes the view from layout, while InvisibleIfEmpty keeps its space. Non-empty
		/// text restores Visible in both helpers.
		/// </summary>
		public static void GoneIfEmpty(this Android.Widget.TextView view)
		{
			if (string.IsNullOrEmpty(view.Text))
			{
				view.Visibility = Android.Views.ViewStates.Gone;
				return;
			}

			view.Visibility = Android.Views.ViewStates.Visible;
		}

		public static void InvisibleIfEmpty(this Android.Widget.TextView view)
		{
			if (string.IsNullOrEmpty(view.Text))
			{
				view.Visibility = Android.Views.ViewStates.Invisible;
				return;
			}

			view.Visibility = Android.Views.ViewStates.Visible;
		}
	}
}
