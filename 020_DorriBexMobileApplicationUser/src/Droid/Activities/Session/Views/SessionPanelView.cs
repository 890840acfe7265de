/*
 * Displays a titled panel. Its message text is built from a SessionPanelModel and its icon is
 * chosen from the model's icon enum. The constructor only inflates the layout. Initialise sets the
 * heading, builds the message using the reference date, localisation and local resources, and maps
 * the icon value to a one-character icon text.
 */
using Android.Views;
using Android.Widget;
using AndroidX.CardView.Widget;
using NodaTime;
using DorriBex.Common.Mobile.Application.UserLib.Enumerations;
using DorriBex.Mobile.Application.User.Common;
using DorriBex.Mobile.Application.User.Common.Interfaces;
using DorriBex.Mobile.Application.User.Common.Models.Session;
using DorriBex.Mobile.CommonLib.Droid.Extensions;

namespace DorriBex.Mobile.Application.User.Droid.Activities.Session.Views
{
    public class SessionPanelView
    {
        public readonly View View;

        public static int LayoutResource = Resource.Layout.IA10_Session_Detail_View_Panel;

        #region Views

        private TextView _panelHeaderText;
        private CardView _panelCard;
        private TextView _panelIcon;
        private TextView _panelLine;
        private TextView _panelText;
        private TextView _panelPadding;

        #endregion

        public SessionPanelView(LayoutInflater inflater)
        {
            View = LoadViews(inflater, null);
        }

        public void Initialise(SessionPanelModel model, LocalDate referenceDate, ILocalisationRepository localisationRepository, ILocalResourceManager localResourceManager)
        {
            _panelHeaderText.Text = model.Heading;
            // A null Message leaves the text null, so the panel shows no message text.
            _panelText.Text = model.Message?.Build(referenceDate, localisationRepository, localResourceManager);

            // Seven enum values have their own icon text, checked in order; any other value falls
            // to the final else.
            if (model.Icon == AlertIconEnum.FontAwesomeExclamationTriangle)
            {
                _panelIcon.Text = "U";
            }
            else if (model.Icon == AlertIconEnum.FontAwesomeExclamationCircle)
            {
                _panelIcon.Text = "K";
            }
            else if (model.Icon == AlertIconEnum.FontAwesomeStreetView)
            {
                _panelIcon.Text = "W";
            }
            else if (model.Icon == AlertIconEnum.FontAwesomeSwatchbook)
            {
                _panelIcon.Text = "\\";
            }
            else if (model.Icon == AlertIconEnum.FontAwesomePoundSign)
            {
                _panelIcon.Text = "G";
            }
            else if (model.Icon == AlertIconEnum.FontAwesomePoundSignCircle)
            {
                _panelIcon.Text = "I";
            }
            else if (model.Icon == AlertIconEnum.FontAwesomeInfoSquareSolid)
            {
                _panelIcon.Text = "q";
            }
            else
            {
                // Default icon text for any icon value not listed above.
                _panelIcon.Text = "B";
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
            _panelHeaderText = rootView.FindViewById<TextView>(Resource.Id.IA10SessionDetailViewPanel_HeaderText);
            _panelCard = rootView.FindViewById<CardView>(Resource.Id.IA10SessionDetailViewPanel_Card);
            _panelIcon = rootView.FindViewById<TextView>(Resource.Id.IA10SessionDetailViewPanel_Icon);
            _panelLine = rootView.FindViewById<TextView>(Resource.Id.IA10SessionDetailViewPanel_Line);
            _panelText = rootView.FindViewById<TextView>(Resource.Id.IA10SessionDetailViewPanel_Text);
            _panelPadding = rootView.FindViewById<TextView>(Resource.Id.IA10SessionDetailViewPanel_Padding);
        }

        #endregion
    }
}
