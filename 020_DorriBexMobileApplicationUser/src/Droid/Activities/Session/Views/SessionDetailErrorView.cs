/*
 * Builds a standalone error card with an icon, a message and one action button, for use inside
 * session detail screens. The constructor inflates the layout without a parent, links the button
 * to the caller's delegate and applies fixed colours; Initialise then supplies the four texts. The
 * caller adds View to its own hierarchy and calls RemoveEvents when it is done, because the click
 * handler stays attached until then.
 */
using Android.Content;
using Android.Views;
using Android.Widget;
using AndroidX.CardView.Widget;
using AndroidX.ConstraintLayout.Widget;
using DorriBex.Mobile.CommonLib.Droid.Extensions;

namespace DorriBex.Mobile.Application.User.Droid.Activities.Session.Views
{
    public class SessionDetailErrorView
    {
        /// <summary>
        /// Root of the inflated layout. It is created without a parent, so the owner decides where
        /// to attach it.
        /// </summary>
        public readonly View View;

        private readonly OnButtonClicked _onButtonClicked;

        /// <summary>
        /// Takes no parameters. The view passes nothing back, so the caller must already know what
        /// the button does.
        /// </summary>
        public delegate void OnButtonClicked();

        public static int LayoutResource = Resource.Layout.IA10_Session_Detail_View_Error;

        #region Views

        private CardView _errorCard;
        private ConstraintLayout _errorConstraint;
        private View _errorColorView;
        private TextView _errorIcon;
        private TextView _errorText;

        private CardView _errorButton;
        private ConstraintLayout _errorButtonLayout;
        private TextView _errorButtonIcon;
        private TextView _errorButtonText;

        #endregion

        public SessionDetailErrorView(LayoutInflater inflater, OnButtonClicked buttonClicked)
        {
            View = LoadViews(inflater, null);
            _onButtonClicked = buttonClicked;

            // Attached in the constructor; RemoveEvents is the only place it is removed.
            _errorButton.Click += _errorButton_Click;

            // A strip in the error colour behind an icon in the light colour.
            _errorColorView.SetBackgroundColor_FromResource(Resource.Color.common_backgroundError);
            _errorIcon.SetTextColor_FromResource(Resource.Color.common_backgroundLight);

            _errorButtonLayout.SetBackgroundColor_FromResource(Resource.Color.common_buttonListRightBackgroundDefault);
            _errorButtonIcon.SetTextColor_FromResource(Resource.Color.common_buttonListRightTextDefault);
            _errorButtonText.SetTextColor_FromResource(Resource.Color.common_buttonListRightTextDefault);
            _errorText.SetTextColor_FromResource(Resource.Color.common_textDefault);
        }

        private void _errorButton_Click(object sender, System.EventArgs e)
        {
            _onButtonClicked();
        }

        public void RemoveEvents()
        {
            _errorButton.Click -= _errorButton_Click;
        }

        /// <summary>
        /// Sets text only; colours stay as the constructor set them. Calling it again overwrites
        /// the earlier texts.
        /// </summary>
        public void Initialise(string icon, string text, string buttonIcon, string buttonText)
        {
            _errorIcon.Text = icon;
            _errorText.Text = text;

            _errorButtonText.Text = buttonText;
            _errorButtonIcon.Text = buttonIcon;
        }

        #region Load Layout

        View LoadViews(LayoutInflater inflater, ViewGroup container)
        {
            // The container is null when called from the constructor, so with attachToRoot false
            // this only inflates the tree and returns its root.
            var view = inflater.Inflate(LayoutResource, container, false);

            LoadViews(view);

            return view;
        }

        private void LoadViews(View rootView)
        {
            _errorCard = rootView.FindViewById<CardView>(Resource.Id.IA10SessionDetailViewError_Card);
            _errorConstraint = rootView.FindViewById<ConstraintLayout>(Resource.Id.IA10SessionDetailViewError_Constraint);
            _errorColorView = rootView.FindViewById<View>(Resource.Id.IA10SessionDetailViewError_ColorView);
            _errorIcon = rootView.FindViewById<TextView>(Resource.Id.IA10SessionDetailViewError_Icon);
            _errorText = rootView.FindViewById<TextView>(Resource.Id.IA10SessionDetailViewError_Text);

            _errorButton = rootView.FindViewById<CardView>(Resource.Id.IA10SessionDetailViewError_ButtonCard);
            _errorButtonLayout = rootView.FindViewById<ConstraintLayout>(Resource.Id.IA10SessionDetailViewError_ButtonLinear);
            _errorButtonIcon = rootView.FindViewById<TextView>(Resource.Id.IA10SessionDetailViewError_ButtonIcon);
            _errorButtonText = rootView.FindViewById<TextView>(Resource.Id.IA10SessionDetailViewError_ButtonText);
        }

        #endregion
    }
}
