/*
 * Builds a history card and fills its list area with one SessionDetailHistoryLineView for each
 * session event. The constructor inflates the card and sets its colours. Initialise sets the card
 * icon and appends the event lines in the order of the list it is given.
 */
using System.Collections.Generic;
using Android.Views;
using Android.Widget;
using AndroidX.CardView.Widget;
using AndroidX.ConstraintLayout.Widget;
using NodaTime;
using DorriBex.Mobile.Application.User.Common;
using DorriBex.Mobile.Application.User.Common.DAL.DO;
using DorriBex.Mobile.CommonLib.Droid.Extensions;

namespace DorriBex.Mobile.Application.User.Droid.Activities.Session.Views
{
    public class SessionDetailHistoryView
    {
        public readonly View View;
        /// <summary>
        /// Kept so that Initialise can inflate each line view with the same inflater.
        /// </summary>
        private readonly LayoutInflater _inflater;

        public static int LayoutResource = Resource.Layout.IA10_Session_Detail_View_History;

        #region Views

        private CardView _historyCard;
        private ConstraintLayout _historyConstraint;
        private View _historyColorView;
        private TextView _historyIcon;
        private LinearLayout _listLayout;

        #endregion

        public SessionDetailHistoryView(LayoutInflater inflater)
        {
            _inflater = inflater;
            View = LoadViews(inflater, null);

            _historyColorView.SetBackgroundColor_FromResource(Resource.Color.common_backgroundDefault);
            _historyIcon.SetTextColor_FromResource(Resource.Color.common_backgroundDefaultLight);
        }

        /// <summary>
        /// Appends rather than replaces, so calling it twice adds the lines a second time. An empty
        /// list leaves the list area empty with only the icon set.
        /// </summary>
        public void Initialise(List<SessionEventExData> details, LocalDate referenceDate, ILocalisationRepository localisationRepository)
        {
            _historyIcon.Text = "Q";

            // Only the first event is flagged; for example, three events get the flags true,
            // false, false, so only the top line hides its separator.
            var first = true;
            foreach (var data in details)
            {
                var view = new SessionDetailHistoryLineView(_inflater, referenceDate, localisationRepository);
                view.Initialise(data, first);
                first = false;
                // The line's root view is added to the LinearLayout in list order; the line object
                // itself is not kept.
                _listLayout.AddView(view.View);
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
            _historyCard = rootView.FindViewById<CardView>(Resource.Id.IA10SessionDetailViewHistory_Card);
            _historyConstraint = rootView.FindViewById<ConstraintLayout>(Resource.Id.IA10SessionDetailViewHistory_Constraint);
            _historyColorView = rootView.FindViewById<View>(Resource.Id.IA10SessionDetailViewHistory_ColorView);
            _historyIcon = rootView.FindViewById<TextView>(Resource.Id.IA10SessionDetailViewHistory_Icon);
            _listLayout = rootView.FindViewById<LinearLayout>(Resource.Id.IA10SessionDetailViewHistory_ListLayout);
        }

        #endregion
    }
}
