/*
 * Shows a list of plain strings in a dialog and hands the tapped string to the callback set by
 * Initialise. The texts from Initialise are copied into the views when OnCreateView runs. AddItem
 * fills an adapter that exists from construction, so items can be added first. On resume the
 * window is hidden and the click and layout handlers are attached. The layout handler sizes the
 * window to 85% of the screen width and to the rows' height, capped at 80% of the screen height,
 * and shows it once a row has been measured.
 */
using System;
using Android.OS;
using Android.Views;
using Android.Widget;
using AndroidX.RecyclerView.Widget;
using DorriBex.Mobile.Application.User.Droid.Activities.Base;
using DorriBex.Mobile.Application.User.Droid.Adapters;
using DorriBex.Mobile.CommonLib.Attributes;
using DorriBex.Mobile.CommonLib.Droid.Interfaces;

namespace DorriBex.Mobile.Application.User.Droid.Activities
{
    public class SelectListDialogFragment : DialogFragmentBase
    {
        public delegate void ItemSelected(string value);

        /// <summary>
        /// Uses the device selection layout, so LoadViews needs its heading, recyclerview and
        /// cancel_button ids.
        /// </summary>
        public static int LayoutResource = Resource.Layout.DialogFragmentSelectDevice;

        [Inject]
        private readonly IDipConverter _dipConverter;

        /// <summary>
        /// Created in the constructor, so AddItem works before the view exists.
        /// </summary>
        private readonly SelectListAdapter _adapter;
        private ItemSelected _itemSelected;
        private LinearLayoutManager _layoutManager;
        private View _rootView;

        private string _headingText = "";
        private TextView _heading;
        private RecyclerView _recyclerView;
        private string _cancelButtonText = "";
        private Button _cancelButton;

        private readonly int _cellHeightDip = 40;

        public SelectListDialogFragment()
        {
            _adapter = new SelectListAdapter(new SelectListAdapter.OnItemClick(OnItemClick));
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

        public void AddItem(string text)
        {
            _adapter.AddItem(text);
        }

        void OnItemClick(string text)
        {
            // The callback runs before the dismiss call.
            _itemSelected?.Invoke(text);
            DismissAllowingStateLoss();
        }

        public void Initialise(string heading, string cancelButton, ItemSelected itemSelected)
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
            // A 720 by 1280 screen gives 612 wide and a 1024 height cap.
            int screenWidth = (int)(screen.Width * 0.85f);
            int screenHeight = (int)(screen.Height * 0.8f);

            var cellHeight = _dipConverter.DipToPx(_cellHeightDip);

            var child = _layoutManager.GetChildAt(0);
            if (child != null)
            {
                // For example, 12 rows of 96 px plus an 80 px heading, a 120 px button and 32 px
                // padding give 1384. That is cut to the 1024 cap, and the window becomes visible.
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
                // Without a measured row, the 40 dip fallback is used with no padding, and the
                // window stays hidden.
                var backgroundHeight = System.Math.Min(((cellHeight * _adapter.ItemCount) + _heading.MeasuredHeight + _cancelButton.Height), screenHeight);

                if (window != null)
                    window.SetLayout(screenWidth, backgroundHeight);
            }
        }

        public override void OnPause()
        {
            // Pairs with the attach in OnResume, so resuming again does not double the handlers.
            base.OnPause();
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
}
