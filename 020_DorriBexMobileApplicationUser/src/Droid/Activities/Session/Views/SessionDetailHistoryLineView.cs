/*
 * Draws one entry of a session's event history as a small line with a time-and-date header and the
 * event details. The reference date and localisation repository given at construction are used by
 * NiceDate to word the date against that day. Initialise fills the texts and hides the separator
 * on the first line of a list.
 */
using Android.Views;
using Android.Widget;
using AndroidX.ConstraintLayout.Widget;
using NodaTime;
using DorriBex.Mobile.Application.User.Common;
using DorriBex.Mobile.Application.User.Common.DAL.DO;
using DorriBex.Mobile.CommonLib.Droid.Extensions;
using DorriBex.Mobile.CommonLib.Extensions;

namespace DorriBex.Mobile.Application.User.Droid.Activities.Session.Views
{
    public class SessionDetailHistoryLineView
    {
        public readonly View View;

        /// <summary>
        /// The day that NiceDate compares each event's date against.
        /// </summary>
        private readonly LocalDate _referenceDate;
        private readonly ILocalisationRepository _localisationRepository;

        public static int LayoutResource = Resource.Layout.IA10_Session_Detail_View_History_Line;

        #region Views

        private ConstraintLayout _itemConstraint;
        private TextView _separator;
        private TextView _itemHeaderText;
        private TextView _itemText;

        #endregion

        public SessionDetailHistoryLineView(LayoutInflater inflater, LocalDate referenceDate, ILocalisationRepository localisationRepository)
        {
            _referenceDate = referenceDate;
            _localisationRepository = localisationRepository;
            View = LoadViews(inflater, null);

            _itemHeaderText.SetTextColor_FromResource(Resource.Color.common_textSmall);
            _itemText.SetTextColor_FromResource(Resource.Color.common_textSmall);
        }

        public void Initialise(SessionEventExData data, bool first)
        {
            // The time part uses the localised Time_Format pattern and a null format provider.
            var time = data.DateTime.TimeOfDay.ToString(_localisationRepository.Time_Format, null);
            var date = data.DateTime.Date.NiceDate(_referenceDate, _localisationRepository.Session_Date_Format, _localisationRepository);

            // Only the line marked first hides its separator, so the list has no divider above its
            // top entry.
            if (first)
            {
                _separator.Hide();
            }

            // The header shows the time first, then one space, then the date text.
            _itemHeaderText.Text = time + " " + date;
            _itemText.Text = data.Details;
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
            _itemConstraint = rootView.FindViewById<ConstraintLayout>(Resource.Id.IA10SessionDetailViewHistoryListLine_Constraint);
            _separator = rootView.FindViewById<TextView>(Resource.Id.IA10SessionDetailViewHistoryListLine_View);
            _itemHeaderText = rootView.FindViewById<TextView>(Resource.Id.IA10SessionDetailViewHistoryListLine_HeaderText);
            _itemText = rootView.FindViewById<TextView>(Resource.Id.IA10SessionDetailViewHistoryListLine_Text);
        }

        #endregion
    }
}
