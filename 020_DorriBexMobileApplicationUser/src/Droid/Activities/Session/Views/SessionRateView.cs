/*
 * Shows one rate line of a session as a label and an amount, both taken directly from a
 * SessionRateModel; the last line of a list is drawn in larger text.
 */
using Android.Util;
using Android.Views;
using Android.Widget;
using DorriBex.Mobile.Application.User.Common.Models.Session;

namespace DorriBex.Mobile.Application.User.Droid.Activities.Session.Views
{
    public class SessionRateView
    {
        public readonly View View;

        public static int LayoutResource = Resource.Layout.IA10_Session_Detail_View_Rate;

        #region Views

        private TextView _rateText;
        private TextView _rateValue;

        #endregion

        public SessionRateView(LayoutInflater inflater)
        {
            View = LoadViews(inflater, null);
        }

        public void Initialise(SessionRateModel model, bool last)
        {
            _rateText.Text = model.Text;
            _rateValue.Text = model.Amount;

            // The last row is enlarged to 18 dip for both label and value; other rows keep the
            // layout's size. Nothing resets the size, so an enlarged view that is reused stays
            // enlarged.
            if (last)
            {
                _rateText.SetTextSize(ComplexUnitType.Dip, 18);
                _rateValue.SetTextSize(ComplexUnitType.Dip, 18);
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
            _rateText = rootView.FindViewById<TextView>(Resource.Id.IA10SessionDetailViewRate_HeaderText);
            _rateValue = rootView.FindViewById<TextView>(Resource.Id.IA10SessionDetailViewRate_Value);
        }

        #endregion
    }
}
