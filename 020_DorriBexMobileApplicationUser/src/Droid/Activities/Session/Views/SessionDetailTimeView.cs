/*
 * Shows a session's start time and, in the same place, either its end time or, when no end time is
 * given, a clock label. The constructor inflates the layout and sets colours; Initialise chooses
 * which of the two is visible.
 */
using Android.Views;
using Android.Widget;
using DorriBex.Mobile.CommonLib.Droid.Extensions;
using DorriBex.Mobile.CommonLib.Extensions;

namespace DorriBex.Mobile.Application.User.Droid.Activities.Session.Views
{
    public class SessionDetailTimeView
    {
        public readonly View View;

        public static int LayoutResource = Resource.Layout.IA10_Session_Detail_View_Time;

        #region Views

        private TextView _startValue;
        private TextView _endValue;
        private TextView _clockValue;

        #endregion

        public SessionDetailTimeView(LayoutInflater inflater)
        {
            View = LoadViews(inflater, null);

            _endValue.SetTextColor_FromResource(Resource.Color.common_textSmall);
            _startValue.SetTextColor_FromResource(Resource.Color.common_textSmall);
        }

        public void Initialise(string startTime, string endTime)
        {
            _startValue.Text = startTime;

            // Null and empty both count as no end time. Invisible rather than Gone keeps the
            // hidden label's space, so the layout does not shift between the two states.
            if (!string.IsNullOrEmpty(endTime))
            {
                _endValue.Text = endTime;
                _endValue.Visibility = ViewStates.Visible;
                _clockValue.Visibility = ViewStates.Invisible;
            }
            else
            {
                // On this branch the end label's text is left as it was before.
                _endValue.Visibility = ViewStates.Invisible;
                _clockValue.Visibility = ViewStates.Visible;
            }
        }

        #region Load Layout

        View LoadViews(LayoutInflater inflater, ViewGroup container)
        {
            var view = inflater.Inflate(LayoutResource, container, false);

            LoadViews(view);

            return view;
        }

        private void LoadViews(View rootView)
        {
            _startValue = rootView.FindViewById<TextView>(Resource.Id.IA10SessionDetailViewTime_StartValue);
            _endValue = rootView.FindViewById<TextView>(Resource.Id.IA10SessionDetailViewTime_EndValue);
            _clockValue = rootView.FindViewById<TextView>(Resource.Id.IA10SessionDetailViewTime_ClockValue);
        }

        #endregion
    }
}
