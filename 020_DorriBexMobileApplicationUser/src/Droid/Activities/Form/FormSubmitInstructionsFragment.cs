/*
 * Shows the HTML instructions of the form service chosen by the type argument, with a button
 * labelled from the same service. Pressing the button pushes a FormSubmitFragment initialised with
 * the same form type. The click handler is attached in OnStart and detached in OnStop, so it only
 * responds while the fragment is started.
 */
using System;
using Android.OS;
using Android.Text;
using Android.Views;
using Android.Webkit;
using Android.Widget;
using DorriBex.Common.Mobile.Application.UserLib.Enumerations;
using DorriBex.Mobile.Application.User.Common.Enumerations;
using DorriBex.Mobile.Application.User.Common.Extensions;
using DorriBex.Mobile.Application.User.Common.Interfaces;
using DorriBex.Mobile.Application.User.Droid.Activities.Base;
using DorriBex.Mobile.CommonLib.Droid.Attributes;

namespace DorriBex.Mobile.Application.User.Droid.Activities.Form
{
    public class FormSubmitInstructionsFragment :
        FragmentBase
    {
        /// <summary>
        /// Layout inflated by LoadViews; it supplies the scroll view, the text view and the button.
        /// </summary>
        public static int LayoutResource = Resource.Layout.Form_SubmitInstructions2;

        private ScrollView? _scroll;
        private TextView? _text;
        private Button? _button;

        private IFormSubmitService? _formService;

        /// <summary>
        /// Marked as an int argument: Initialise stores it and calls ArgumentsBundle, and
        /// OnCreateView restores it with ArgumentsLoad.
        /// </summary>
        [Argument(typeof(int))]
        private FormTypeEnum _type = 0;

        public override PageEnum TabSelected
        {
            get
            {
                return _formService!.Page;
            }
        }

        public override void OnResume()
        {
            base.OnResume();
            View_InitialiseForDisplay();
        }

        public override View? OnCreateView(LayoutInflater inflater,
                                           ViewGroup? container,
                                           Bundle? savedInstanceState)
        {
            // The type is restored first, because View_Initialise needs it to pick the form
            // service that the lines below read.
            this.ArgumentsLoad();

            var view = LoadViews(inflater, container);

            View_Initialise();

            // The instructions are rendered as compact-mode HTML into a spannable buffer.
            _text!.SetText(Html.FromHtml(_formService!.Model!.Instructions!, FromHtmlOptions.ModeCompact),
                           TextView.BufferType.Spannable);

            _button!.Text = _formService.Text_Form_Instruction_Button;

            return view;
        }

        public override void OnStart()
        {
            base.OnStart();
            // Paired with the removal in OnStop, so each start attaches the handler exactly once.
            _button!.Click += _button_Click;
        }

        public override void OnStop()
        {
            base.OnStop();
            _button!.Click -= _button_Click;
        }

        private void _button_Click(object? sender,
                                   EventArgs e)
        {
            // Passes this fragment's form type on, so the submit form uses the same service as
            // these instructions.
            _navigationProvider?.PushView<FormSubmitFragment>(isBalloon: true,
                                                              view =>
                                                              {
                                                                  view.Initialise(_type);
                                                              });
        }

        #region Fragment
        private View? LoadViews(LayoutInflater inflater,
                                ViewGroup? container)
        {
            var rootView = inflater.Inflate(LayoutResource, container, false)!;
            LoadViews(rootView);
            return rootView;
        }

        private void LoadViews(View rootView)
        {
            _scroll = rootView.FindViewById<ScrollView>(Resource.Id.HtmlScroll);
            _text = rootView.FindViewById<TextView>(Resource.Id.HtmlText);
            _button = rootView.FindViewById<Button>(Resource.Id.HtmlButton);
        }
        #endregion

        #region View
        public void View_Initialise()
        {
            _formService = _serviceProvider.GetFormSubmit(_type);
        }

        private void View_InitialiseForDisplay()
        {
            _toolBarProvider?.Heading_Set(_formService!.Text_Form_Heading);
            _toolBarProvider?.HeadingSub_Set(string.Format(_localisationRepository.Main_SubHeading, _settingsRepository.User_DorriBexId_Formatted));
            _toolBarProvider?.ToolBar_LeftButton(ButtonTypeEnum.Back);
        }

        public void Initialise(FormTypeEnum type)
        {
            _type = type;
            this.ArgumentsBundle();
        }
        #endregion
    }
}
