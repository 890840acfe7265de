/*
 * Builds one add-on row for a session's detail screen. The constructor inflates the row without a
 * parent, sets its text colours and exposes the root as View, and Initialise fills it from one
 * SessionAddOnExData. The caller adds View to its own layout.
 */
using Android.Views;
using Android.Widget;
using AndroidX.ConstraintLayout.Widget;
using DorriBex.Mobile.Application.User.Common;
using DorriBex.Mobile.Application.User.Common.DAL.DO;
using DorriBex.Mobile.CommonLib.Droid.Extensions;

namespace DorriBex.Mobile.Application.User.Droid.Activities.Session.Views
{
    public class SessionDetailAddOnLineView
    {
        public static readonly int LayoutResource = Resource.Layout.app_session_detail_addon_line_view;

        readonly ILocalisationRepository _localisationRepository;

        public readonly View View;

        ConstraintLayout _itemConstraint;
        TextView _separator;
        TextView _itemText;
        TextView _itemTextRight;
        public SessionDetailAddOnLineView(Android.Views.LayoutInflater inflater, ILocalisationRepository localisationRepository)
        {
            _localisationRepository = localisationRepository;

            // A null container means the row is inflated unattached, with no parent layout params
            // applied.
            View = LoadViews(inflater, null);

            _itemTextRight.SetTextColor_FromResource(Resource.Color.app_main_color_text_main);
            _itemText.SetTextColor_FromResource(Resource.Color.app_main_color_text_main);
        }

        /// <summary>
        /// Passing first as true hides the separator, so only rows after the first are divided from
        /// the one above. A zero AmountGross leaves the right column blank, so 0 gives "" while any
        /// other amount is formatted with Currency_Format.
        /// </summary>
        public void Initialise(SessionAddOnExData data, bool first)
        {
            if (first)
            {
                _separator.Hide();
            }

            _itemText.Text = data.Text;

            if (data.AmountGross == 0)
            {
                _itemTextRight.Text = "";
                return;
            }
            _itemTextRight.Text = string.Format(_localisationRepository.Currency_Format, data.AmountGross);
        }

        Android.Views.View LoadViews(Android.Views.LayoutInflater inflater, Android.Views.ViewGroup container)
        {
            var view = inflater?.Inflate(LayoutResource, container, false);
            LoadViews(view);
            return view;
        }
        void LoadViews(Android.Views.View rootView)
        {
            _itemConstraint = rootView.FindViewById<ConstraintLayout>(Resource.Id.appSessionDetailAddOnLineView_itemConstraint);
            _separator = rootView.FindViewById<TextView>(Resource.Id.appSessionDetailAddOnLineView_separator);
            _itemText = rootView.FindViewById<TextView>(Resource.Id.appSessionDetailAddOnLineView_itemText);
            _itemTextRight = rootView.FindViewById<TextView>(Resource.Id.appSessionDetailAddOnLineView_itemTextRight);
        }
    }
}
