using System;
using Android.App;
using Android.Content;
using AndroidX.Core.Widget;

namespace DorriBex.Mobile.CommonLib.Droid.Views
{
	/// <summary>
	/// Simple list dialog that reports the chosen item's text.
	/// </summary>
	public class PopUpMenu
	{
		private readonly AlertDialog.Builder _popUpMenuBuilder;
		
		public event EventHandler<String> PopUpMenuItemClick;
		
		public PopUpMenu(Context context, string title, string[] itemList, bool respondToItemClick = true)
		{
			_popUpMenuBuilder = new AlertDialog.Builder(context);

			_popUpMenuBuilder.SetTitle(title); // Set the title
			// Fill the item list and set the click event handler
			_popUpMenuBuilder.SetItems(itemList, (sender, e) =>
			{
				// With responses off, tapping still closes the menu but raises no event.
				if (respondToItemClick)
				{
					PopUpMenuItemClick?.Invoke(sender, (String)itemList.GetValue(e.Which));
				}
			});
			_popUpMenuBuilder.SetCancelable(true); // Close the menu if it loses focus
		}

		public void Show()
		{
			_popUpMenuBuilder?.Show();
		}
	}
}
