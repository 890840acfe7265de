/*
 * Builds the add-on card on a session's detail screen. The constructor inflates the card without a
 * parent and colours its side bar and icon. Initialise then adds one SessionDetailAddOnLineView
 * row per add-on to the card's list layout. The inflater kept from the constructor is reused to
 * inflate every row.
 */
using System.Collections.Generic;
using Android.Widget;
using AndroidX.CardView.Widget;
using AndroidX.ConstraintLayout.Widget;
using DorriBex.Mobile.Application.User.Common;
using DorriBex.Mobile.Application.User.Common.DAL.DO;
using DorriBex.Mobile.CommonLib.Droid.Extensions;

namespace DorriBex.Mobile.Application.User.Droid.Activities.Session.Views
{
    public class SessionDetailAddOnView
    {
        public static readonly int LayoutResource = Resource.Layout.app_session_detail_addon_view;

        readonly Android.Views.LayoutInflater _inflater;

        public readonly Android.Views.View View;

        CardView _addOnCard;
        ConstraintLayout _addOnConstraint;
        Android.Views.View _addOnColorView;
        TextView _addOnIcon;
        LinearLayout _listLayout;

        public SessionDetailAddOnView(Android.Views.LayoutInflater inflater)
        {
            _inflater = inflater;
            View = LoadViews(inflater, (Android.Views.ViewGroup)null);
            _addOnColorView.SetBackgroundColor_FromResource(Resource.Color.app_session_color_pending);
            _addOnIcon.SetTextColor_FromResource(Resource.Color.app_session_icon_color_pending);
        }

        /// <summary>
        /// Rows are appended in the order of details, and existing children are not removed, so
        /// each call adds another set of rows. An empty list leaves the card with just its icon.
        /// </summary>
        public void Initialise(List<SessionAddOnExData> details, ILocalisationRepository localisationRepository)
        {
            _addOnIcon.Text = "p";

            // Only the first row gets first set to true. For example, three add-ons give true,
            // false, false, so just the top row hides its separator.
            var first = true;
            foreach (var item in details)
            {
                var dView = new SessionDetailAddOnLineView(_inflater, localisationRepository);
                dView.Initialise(item, first);
                first = false;

                _listLayout.AddView(dView.View);
            }
        }

        Android.Views.View LoadViews(Android.Views.LayoutInflater inflater, Android.Views.ViewGroup container)
        {
            var view = inflater?.Inflate(LayoutResource, container, false);
            LoadViews(view);
            return view;
        }
        void LoadViews(Android.Views.View rootView)
        {
            _addOnCard = rootView.FindViewById<CardView>(Resource.Id.appSessionDetailAddOnView_card);
            _addOnConstraint = rootView.FindViewById<ConstraintLayout>(Resource.Id.appSessionDetailAddOnView_constraintLayout);
            _addOnColorView = rootView.FindViewById<Android.Views.View>(Resource.Id.appSessionDetailAddOnView_colorView);
            _addOnIcon = rootView.FindViewById<TextView>(Resource.Id.appSessionDetailAddOnView_icon);
            _listLayout = rootView.FindViewById<LinearLayout>(Resource.Id.appSessionDetailAddOnView_addOnLayout);
        }
    }
}
