/*
 * Shows a dialog that lists pairs of left and right texts under a heading, with a button that
 * closes it. Callers set the texts through Initialise and the rows through AddItem. These go into
 * fields and into the adapter made in the constructor, so both calls can run before the view
 * exists. OnCreateView then copies them into the inflated views. OnResume hides the window until
 * the root view's layout-change handler has sized it to 85% of the display width and at most 80%
 * of its height, and then shows it.
 */
using Android.OS;
using Android.Views;
using Android.Widget;
using AndroidX.RecyclerView.Widget;
using System;
using DorriBex.Mobile.Application.User.Droid.Activities.Base;
using DorriBex.Mobile.Application.User.Droid.Adapters;
using DorriBex.Mobile.CommonLib.Attributes;
using DorriBex.Mobile.CommonLib.Droid.Interfaces;

namespace DorriBex.Mobile.Application.User.Droid.Activities
{
    public class InfoListFragment : DialogFragmentBase
    {
        [Inject]
        private readonly IDipConverter _dipConverter;
        /// <summary>
        /// Created in the constructor rather than in OnCreateView, so rows added before the view is
        /// inflated are kept and shown once the recycler view is given this adapter.
        /// </summary>
        private readonly InfoListAdapter _adapter;
        private LinearLayoutManager _layoutManager;
        private View _rootView;
        private TextView _heading;
        private RecyclerView _recyclerView;
        private Button _cancelButton;
        private string _headingText = "";
        private string _cancelButtonText = "";
        public static int LayoutResource = Resource.Layout.infolistfragment;

        /// <summary>
        /// Fallback row height in dip, used only when the list has no laid-out first child to
        /// measure.
        /// </summary>
        private readonly int _cellHeightDip = 40;

        public InfoListFragment() : base()
        {
            _adapter = new InfoListAdapter();
        }

        public override View OnCreateView(LayoutInflater inflater, ViewGroup container, Bundle savedInstanceState)
        {
            _rootView = LoadViews(inflater, container);

            _layoutManager = new LinearLayoutManager(Context);
            _recyclerView.SetLayoutManager(_layoutManager);
            _recyclerView.SetAdapter(_adapter);

            // Texts stored by Initialise are applied only here, so Initialise must run before the
            // view is created or the heading and button stay empty.
            _heading.Text = _headingText;
            _cancelButton.Text = _cancelButtonText;

            return _rootView;
        }

        private void _cancelButton_Click(object sender, EventArgs e)
        {
            DismissAllowingStateLoss();
        }

        public void AddItem(string leftText, string rightText)
        {
            _adapter.AddItem(leftText, rightText);
        }

        public void Initialise(string heading, string cancelButton)
        {
            _headingText = heading;
            _cancelButtonText = cancelButton;
        }

        public override void OnResume()
        {
            // Handlers are attached here and detached in OnPause, so each resume adds one
            // subscription and repeated resume/pause cycles do not stack them.
            _cancelButton.Click += _cancelButton_Click;
            _rootView.LayoutChange += _rootView_LayoutChange;

            var window = Dialog?.Window;
            if (window != null)
            {
                // Hidden so the dialog is not drawn at full size before the layout handler has
                // sized it. The layout handler makes it visible again once it has sized the window.
                window.DecorView.Visibility = ViewStates.Gone;     // set hidden till layout is measured
            }
            base.OnResume();
        }

        /// <summary>
        /// Height is the row height times the item count, plus the heading and button, capped at
        /// 80% of the display height. With a 1000x2000 display, the width is 850 and the cap is
        /// 1600. Ten rows measured at 120px, a 100px heading, a 150px button and 20px of decor
        /// padding at top and bottom give 1490, which is under the cap and used as it is.
        /// </summary>
        private void _rootView_LayoutChange(object? sender, Android.Views.View.LayoutChangeEventArgs e)
        {
            var window = Dialog?.Window;

            System.Drawing.Size displaySize = Display_GetSize();

            int width = (int)(displaySize.Width * 0.85f);
            int height = (int)(displaySize.Height * 0.8f);      // set max size to 80% of screen
            int rowHeight = _dipConverter.DipToPx(_cellHeightDip);

            // The first child's measured height stands for every row, so rows of differing heights
            // are not summed exactly.
            View? view = _layoutManager.GetChildAt(0);
            if (view != null)
            {
                rowHeight = view.MeasuredHeight;
                int totalHeight = rowHeight * _adapter.ItemCount;
                totalHeight += _heading.MeasuredHeight;
                totalHeight += _cancelButton.Height;

                if (window != null)
                {
                    totalHeight += window.DecorView.PaddingTop;
                    totalHeight += window.DecorView.PaddingBottom;

                    // adjust window height if necessary

                    int adjustedHeight = Math.Min(totalHeight, height);
                    // Making the decor view visible undoes the hiding done in OnResume; this only
                    // happens when a window exists.
                    window.DecorView.Visibility = ViewStates.Visible;
                    window.SetLayout(width, adjustedHeight);
                }
            }
            else
            {
                // With no child laid out yet, the dip fallback height is used and the decor
                // padding is not added.
                int totalHeight = rowHeight * _adapter.ItemCount + _heading.MeasuredHeight + _cancelButton.Height;

                int adjustedHeight = Math.Min(totalHeight, height);

                if (window != null)
                {
                    window.DecorView.Visibility = ViewStates.Visible;
                    window.SetLayout(width, adjustedHeight);

                }
            }
        }

        public override void OnPause()
        {
            base.OnPause();

            _cancelButton.Click -= _cancelButton_Click;
            _rootView.LayoutChange -= _rootView_LayoutChange;
        }

        private View LoadViews(LayoutInflater inflater, ViewGroup container)
        {

            var rootView = inflater.Inflate(LayoutResource, container, false);
            LoadViews(rootView);

            return rootView;
        }

        private void LoadViews(View rootView)
        {
            _heading = rootView.FindViewById<TextView>(Resource.Id.heading1);
            _recyclerView = rootView.FindViewById<RecyclerView>(Resource.Id.listview);
            _cancelButton = rootView.FindViewById<Button>(Resource.Id.cancelButton);
        }
    }
}
