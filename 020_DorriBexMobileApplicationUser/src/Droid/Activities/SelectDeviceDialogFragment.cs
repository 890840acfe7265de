/*
 * Shows a list of Bluetooth objects with display names in a dialog and reports the one the user
 * taps. A caller builds it, calls Initialise and AddItem, may call AutoCloseTimer_Set, and then
 * shows it. OnCreateView copies the heading and cancel texts into the views, so Initialise must
 * come before that. Tapping a row calls the caller's callback and then dismisses; cancel just
 * dismisses. On resume the window is hidden, and the layout handler shows it once a row can be
 * measured. An optional countdown on the cancel button closes the dialog when time runs out.
 */
using System;
using System.Collections.Generic;
using System.Timers;
using Timer = System.Timers.Timer;
using Android.Content;
using Android.OS;
using Android.Views;
using Android.Widget;
using AndroidX.RecyclerView.Widget;
using NodaTime;
using DorriBex.Mobile.Application.User.Droid.Activities.Base;
using DorriBex.Mobile.Application.User.Droid.Adapters;
using DorriBex.Mobile.CommonLib.Attributes;
using DorriBex.Mobile.CommonLib.Droid.Interfaces;
using DorriBex.Mobile.DetectionLib.Interfaces;

namespace DorriBex.Mobile.Application.User.Droid.Activities
{
    public class SelectDeviceDialogFragment : DialogFragmentBase
    {
        public delegate void ItemSelected(IBluetoothObject item, string name);

        public static int LayoutResource = Resource.Layout.DialogFragmentSelectDevice;

        [Inject]
        private readonly IDipConverter _dipConverter;
        [Inject]
        private readonly IClock _clock;


        /// <summary>
        /// Built in the constructor, so AddItem can fill it before any view exists.
        /// </summary>
        private readonly SelectDeviceAdapter _adapter;
        private ItemSelected _itemSelected;
        private LinearLayoutManager _layoutManager;
        private View _rootView;
        private Instant _endInstant;
        /// <summary>
        /// Null means no auto close. It is set through AutoCloseTimer_Set and read only in OnStart,
        /// so it must be set before the dialog starts.
        /// </summary>
        private int? _autoCloseTimeMS;
        private Timer _closeTimer;

        private string _headingText = "";
        private TextView _heading;
        private RecyclerView _recyclerView;
        private string _cancelButtonText = "";
        private Button _cancelButton;
        /// <summary>
        /// Fallback row height in dip. It is converted to pixels while no row has been laid out.
        /// </summary>
        private readonly int _cellHeightDip = 40;
        private string _defaultButtonText = "";

        public SelectDeviceDialogFragment()
        {
            _adapter = new SelectDeviceAdapter(new SelectDeviceAdapter.OnItemClick(OnItemClick));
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
            // Allows dismissal after the host has saved its state, where Dismiss would throw.
            DismissAllowingStateLoss();
        }

        public void AddItem(IBluetoothObject item, string name)
        {
            _adapter.AddItem(new KeyValuePair<IBluetoothObject, string>(item, name));
        }

        void OnItemClick(IBluetoothObject item, string name)
        {
            _itemSelected?.Invoke(item, name);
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
            // Handlers attached here are detached in OnPause, so each resume adds exactly one. The
            // decor view stays hidden until the layout handler has sized the window.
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
            // Width is 85% of the screen and height is capped at 80%. On a 1080 by 2000 screen
            // that gives 918 wide and at most 1600 high.
            int screenWidth = (int)(screen.Width * 0.85f);
            int screenHeight = (int)(screen.Height * 0.8f);

            var cellHeight = _dipConverter.DipToPx(_cellHeightDip);

            var child = _layoutManager.GetChildAt(0);
            // With a laid-out row, the height is that row's measured height times the item count,
            // plus the heading, cancel button and window padding. For example, 5 rows of 120 px, a
            // 100 px heading, a 150 px button and 40 px padding give 890, which is under the 1600
            // cap. 20 rows give 2690, which is cut to 1600. Only this branch makes the window
            // visible.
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
                // Without a measured row, the 40 dip fallback is used and no window padding is
                // added. The window is sized but stays hidden until a later layout pass finds a
                // row.
                var backgroundHeight = System.Math.Min(((cellHeight * _adapter.ItemCount) + _heading.MeasuredHeight + _cancelButton.Height), screenHeight);

                if (window != null)
                    window.SetLayout(screenWidth, backgroundHeight);
            }
        }

        public override void OnPause()
        {
            base.OnPause();
            _cancelButton.Click -= _cancelButton_Click;
            _rootView.LayoutChange -= _rootView_LayoutChange;
        }

        public override void OnStart()
        {
            base.OnStart();

            // The null check stops a repeated OnStart from starting a second timer. OnDismiss
            // clears the field again.
            if (_closeTimer == null && _autoCloseTimeMS != null)
            {
                // The original label is saved so each tick appends the count to it rather than to
                // the previous count.
                _defaultButtonText = _cancelButton.Text ?? "";
                _closeTimer = new Timer();
                _closeTimer.Elapsed += _closeTimer_Elapsed;
                // Ticks every 250 ms on a thread-pool thread, which is why the handler posts its
                // work to the UI thread.
                _closeTimer.Interval = 250;
                _closeTimer.Start();

                _endInstant = _clock.GetCurrentInstant().Plus(Duration.FromMilliseconds((int)_autoCloseTimeMS));
            }
        }

        public void AutoCloseTimer_Set(int closeTimeMS)
        {
            _autoCloseTimeMS = closeTimeMS;
        }

        private void _closeTimer_Elapsed(object sender, ElapsedEventArgs e)
        {
            _threadManager.RunOnUiThread(() =>
            {

                // The cast truncates toward zero: 4.9 s left shows 4. Anything under 1 s,
                // including values past the end, stops the countdown, so the close happens about a
                // second before _endInstant.
                var timeLeft = (int)(_endInstant - _clock.GetCurrentInstant()).TotalSeconds;

                if (timeLeft < 1)
                {
                    _closeTimer?.Stop();
                    // The close goes through the cancel button's click handler, which is attached
                    // only between OnResume and OnPause.
                    if (IsVisible)
                        _cancelButton?.CallOnClick();
                }
                else
                {
                    _cancelButton.Text = $"{_defaultButtonText} ({timeLeft})";
                }

            });
        }

        public override void OnDismiss(IDialogInterface dialog)
        {
            // Stops the ticks once the dialog closes. Nulling the field lets a later OnStart
            // create a fresh timer.
            if (_closeTimer != null)
            {
                _closeTimer.Stop();
                _closeTimer.Elapsed -= _closeTimer_Elapsed;
                _closeTimer = null;
            }

            base.OnDismiss(dialog);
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
