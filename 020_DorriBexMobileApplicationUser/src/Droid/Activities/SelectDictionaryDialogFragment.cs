/*
 * Presents Guid keys with display texts in a dialog and reports the tapped entry. A generic
 * subclass handles typed keys. The base class follows the same flow as the other selection
 * dialogs: Initialise before the view is created, AddItem to fill the adapter, and a window hidden
 * on resume until a measured row lets the layout handler size and show it.
 * SelectDictionaryDialogFragment<T> converts keys to Guid on the way in. It converts them back to
 * T on the way out by installing its own handler as the base callback.
 */
using System;
using Android.OS;
using Android.Views;
using Android.Widget;
using AndroidX.RecyclerView.Widget;
using DorriBex.CommonLib.Interfaces;
using DorriBex.Mobile.Application.User.Droid.Activities.Base;
using DorriBex.Mobile.Application.User.Droid.Adapters;
using DorriBex.Mobile.CommonLib.Attributes;
using DorriBex.Mobile.CommonLib.Droid.Interfaces;

namespace DorriBex.Mobile.Application.User.Droid.Activities
{
    public class SelectDictionaryDialogFragment : DialogFragmentBase
    {

        /// <summary>
        /// Reuses the device selection layout, so that layout must contain the heading,
        /// recyclerview and cancel_button ids read in LoadViews.
        /// </summary>
        public static int LayoutResource = Resource.Layout.DialogFragmentSelectDevice;

        [Inject]
        private readonly IDipConverter _dipConverter;

        public delegate void ItemSelected(Guid key, string value);

        /// <summary>
        /// Created in the constructor, so entries can be added before the view exists.
        /// </summary>
        private readonly SelectDictionaryAdapter _adapter;
        private ItemSelected _itemSelected;
        private LinearLayoutManager _layoutManager;
        private View _rootView;

        private string _headingText = "";
        private TextView _heading;
        private RecyclerView _recyclerView;
        private string _cancelButtonText = "";
        private Button _cancelButton;

        private readonly int _cellHeightDip = 40;

        public SelectDictionaryDialogFragment()
        {
            _adapter = new SelectDictionaryAdapter(new SelectDictionaryAdapter.OnItemClick(OnItemClick));
        }

        public override View OnCreateView(LayoutInflater inflater, ViewGroup container, Bundle savedInstanceState)
        {
            _rootView = LoadViews(inflater, container);


            _layoutManager = new LinearLayoutManager(Context);
            _recyclerView.SetLayoutManager(_layoutManager);
            _recyclerView.SetAdapter(_adapter);

            _heading.Text = _headingText;
            _cancelButton.Text = _cancelButtonText;

            return _rootView;
        }

        private void _cancelButton_Click(object sender, EventArgs e)
        {
            // Allowing state loss lets the dialog close even after the host has saved its state.
            DismissAllowingStateLoss();
        }

        public void AddItem(Guid guid, string text)
        {
            _adapter.AddItem(guid, text);
        }

        private void OnItemClick(Guid key, string text)
        {
            _itemSelected?.Invoke(key, text);
            DismissAllowingStateLoss();
        }

        /// <summary>
        /// Only OnCreateView copies these texts into the views, so calling this after the view
        /// exists leaves the shown texts unchanged.
        /// </summary>
        public virtual void Initialise(string heading, string cancelButton, ItemSelected itemSelected)
        {
            _headingText = heading;
            _cancelButtonText = cancelButton;
            _itemSelected = itemSelected;
        }

        public override void OnResume()
        {
            _cancelButton.Click += _cancelButton_Click;
            _rootView.LayoutChange += _rootView_LayoutChange;
            var dialogWindow = Dialog?.Window;
            if (dialogWindow != null)
                dialogWindow.DecorView.Visibility = ViewStates.Gone;
            base.OnResume();
        }

        private void _rootView_LayoutChange(object sender, View.LayoutChangeEventArgs e)
        {

            var window = Dialog?.Window;
            var screen = Display_GetSize();
            // Width is 85% of the screen; height is capped at 80% of the screen.
            int screenWidth = (int)(screen.Width * 0.85f);
            int screenHeight = (int)(screen.Height * 0.8f);

            var cellHeight = _dipConverter.DipToPx(_cellHeightDip);

            var child = _layoutManager.GetChildAt(0);
            // Only a measured row makes the window visible. For example, 3 rows of 100 px plus a
            // 90 px heading, a 140 px button and 40 px padding give 570. That height is used
            // unless it exceeds the cap.
            if (child != null)
            {
                cellHeight = child.MeasuredHeight;

                int totalHeight = cellHeight * _adapter.ItemCount;

                totalHeight += _heading.MeasuredHeight;
                totalHeight += _cancelButton.Height;

                if (window != null)
                {
                    totalHeight += window.DecorView.PaddingTop;
                    totalHeight += window.DecorView.PaddingBottom;

                    var backgroundHeight = System.Math.Min(totalHeight, screenHeight);

                    window.DecorView.Visibility = ViewStates.Visible;
                    window.SetLayout(screenWidth, backgroundHeight);
                }
            }
            else
            {
                // The fallback uses the 40 dip row height with no padding and leaves the window
                // hidden.
                var backgroundHeight = System.Math.Min(((cellHeight * _adapter.ItemCount) + _heading.MeasuredHeight + _cancelButton.Height), screenHeight);

                if (window != null)
                    window.SetLayout(screenWidth, backgroundHeight);
            }
        }

        public override void OnPause()
        {
            base.OnPause();
            // Pairs with the attach in OnResume, so a later resume does not add a second handler.
            _cancelButton.Click -= _cancelButton_Click;
            _rootView.LayoutChange -= _rootView_LayoutChange;
        }

        private View LoadViews(LayoutInflater inflater, ViewGroup container)
        {
            var response = inflater.Inflate(LayoutResource, container, false);

            LoadViews(response);

            return response;
        }

        private void LoadViews(View rootView)
        {
            _heading = rootView.FindViewById<TextView>(Resource.Id.heading);
            _recyclerView = rootView.FindViewById<RecyclerView>(Resource.Id.recyclerview);
            _cancelButton = rootView.FindViewById<Button>(Resource.Id.cancel_button);
        }

    }

    /// <summary>
    /// Typed front end over the Guid-based dialog. Activator.CreateInstance needs T to have a
    /// constructor taking a Guid at click time, although the constraint only requires a
    /// parameterless one.
    /// </summary>
    public class SelectDictionaryDialogFragment<T> : SelectDictionaryDialogFragment where T : IGuidTyped, new()
    {

        public delegate void ItemSelectedGeneric(T key, string value);

        private ItemSelectedGeneric _itemSelected;

        public SelectDictionaryDialogFragment()
        {
        }

        public void AddItem(T guid, string text)
        {
            // ToGuid gives the key that the base adapter stores.
            base.AddItem(guid.ToGuid(), text);
        }

        private void OnItemClick(Guid key, string text)
        {
            // Throws at runtime if T has no public constructor accepting a Guid.
            var convertedKey = (T)Activator.CreateInstance(typeof(T), key);

            _itemSelected?.Invoke(convertedKey, text);
            DismissAllowingStateLoss();
        }

        public void Initialise(string heading, string cancelButton, ItemSelectedGeneric itemSelected)
        {
            _itemSelected = itemSelected;
            // Passes this class's OnItemClick as the base callback. The base click handler calls
            // it with the raw Guid, and it rebuilds the typed key before calling the caller's
            // delegate.
            base.Initialise(heading, cancelButton, new ItemSelected(OnItemClick));
        }
    }
}
