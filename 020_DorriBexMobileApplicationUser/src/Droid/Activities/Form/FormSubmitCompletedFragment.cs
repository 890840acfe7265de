/*
 * Shows the final page after a form has been sent. It displays the submit service's completion
 * message as HTML and a button that goes back to the home page. OnCreateView uses the form type
 * from the arguments to pick the IFormSubmitService and sets the text and button label. OnResume
 * sets the toolbar and starts a background Sync. OnStart and OnStop add and remove the button's
 * click handler, and OnStop also resets the service.
 */
using Android.OS;
using Android.Text;
using Android.Views;
using Android.Widget;

using System;

using DorriBex.Common.Mobile.Application.UserLib.Enumerations;
using DorriBex.Mobile.Application.User.Common.Enumerations;
using DorriBex.Mobile.Application.User.Common.Interfaces;
using DorriBex.Mobile.Application.User.Droid.Activities.Base;
using DorriBex.Mobile.Application.User.Droid.Extensions;
using DorriBex.Mobile.Application.User.Common.Extensions;
using DorriBex.Mobile.CommonLib.Droid.Attributes;
using DorriBex.Mobile.CommonLib.Droid.Extensions;

namespace DorriBex.Mobile.Application.User.Droid.Activities.Form
{
    public class FormSubmitCompletedFragment : FragmentBase
    {
        public static int LayoutResource = Resource.Layout.page_form_submit_completed;

        TextView _text;
        Button _button;

        private IFormSubmitService _formService;

        public override PageEnum TabSelected => _formService.Page;

        [Argument(typeof(int))]
        private FormTypeEnum _type;

        public FormSubmitCompletedFragment()
        {
        }

        /// <summary>
        /// This saves the type into the arguments bundle that ArgumentsLoad reads in OnCreateView.
        /// </summary>
        public void Initialise(FormTypeEnum type)
        {
            _type = type;
            ArgumentsBundle();
        }

        public override void OnResume()
        {
            base.OnResume();
            View_InitialiseForDisplay();
        }

        public override View OnCreateView(LayoutInflater inflater, ViewGroup container, Bundle savedInstanceState)
        {
            ArgumentsLoad();
            var rootView = LoadViews(inflater, container);
            // This must come after LoadViews, because View_Initialise sets the label on _button.
            View_Initialise();

            // In compact mode, block elements such as paragraphs are separated by single line
            // breaks, not blank lines.
            _text.SetText(Html.FromHtml(_formService.Model.CompleteMessage, FromHtmlOptions.ModeCompact), TextView.BufferType.Spannable);
            return rootView;
        }

        public override void OnStart()
        {
            base.OnStart();

            // Adding the handler in OnStart and removing it in OnStop means only one handler is
            // attached while the page is visible.
            _button.Click += _button_Click;
        }

        public override void OnStop()
        {
            base.OnStop();

            _button.Click -= _button_Click;


            // The service is reset every time the fragment stops, after the click handler has been
            // removed.
            View_Stop();
        }

        private void _button_Click(object sender, EventArgs e)
        {
            _navigationProvider?.Navigate_Home();
        }

        private View LoadViews(LayoutInflater inflater, ViewGroup container)
        {
            var rootView = inflater.Inflate(LayoutResource, container, false);
            LoadViews(rootView);
            return rootView;
        }

        private void LoadViews(View rootView)
        {
            _text = rootView.FindViewById<TextView>(Resource.Id.textView_main);
            _button = rootView.FindViewById<Button>(Resource.Id.button_complete);
        }

        private void View_Initialise()
        {
            _formService = _serviceProvider.GetFormSubmit(_type);
            _button.SetTitle(_formService.Text_Form_Success_Button);
        }

        private void View_InitialiseForDisplay()
        {
            _toolBarProvider?.Heading_Set(_formService.Text_Form_Heading);
            _toolBarProvider?.HeadingSub_Set(string.Format(_localisationRepository.Main_SubHeading, _settingsRepository.User_DorriBexId_Formatted));

            // The toolbar shows the menu button instead of Back on this page.
            _toolBarProvider?.ToolBar_LeftButton(ButtonTypeEnum.Menu);

            // Sync runs on a background thread and nothing waits for it to finish, so the page is
            // shown before the sync completes.
            _threadManager.RunOnBackgroundThread(() =>
            {
                _formService.Sync();
            });
        }

        private void View_Stop()
        {
            _formService.Reset();
        }
    }
}
