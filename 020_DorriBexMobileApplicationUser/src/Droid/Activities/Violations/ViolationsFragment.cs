/*
 * Lets the user choose a violation provider and then opens that provider's web page. Name and URL
 * pairs are built from two comma-separated localised strings, joined by position, and offered in a
 * picker dialog. The choice is stored as a name and URL, and ErrorsUpdate checks it, sets the
 * input's indicator and enables the Next button only once a URL has been chosen. Next opens the
 * chosen URL in an external viewer through an ACTION_VIEW intent. The click handler is attached in
 * OnStart and removed in OnStop.
 */
using Android.Content;
using Android.Net;
using Android.OS;
using Android.Views;
using Android.Widget;
using System;
using System.Collections.Generic;
using DorriBex.Mobile.Application.User.Common.Enumerations;
using DorriBex.Mobile.Application.User.Common.Extensions;
using DorriBex.Mobile.Application.User.Droid.Activities.Base;
using DorriBex.Mobile.Application.User.Droid.Views;
using DorriBex.Mobile.CommonLib.Droid.Extensions;

namespace DorriBex.Mobile.Application.User.Droid.Activities.Violations
{
    public class ViolationsFragment : FragmentBase
    {
        public static int LayoutResource = Resource.Layout.violations_fragment;

        private TextView? _instructionsLabel;
        /// <summary>
        /// Each entry gets a fresh Guid key, so the picker can hand back an id that maps to its
        /// pair. Item1 is the display name and Item2 is the URL.
        /// </summary>
        private Dictionary<Guid, Tuple<string, string>> _violations = new Dictionary<Guid, Tuple<string, string>>();
        private DropDownInputView? _violationInput;
        private Button? _nextButton;

        /// <summary>
        /// This starts as null rather than false, so the first ErrorsUpdate always sees a change
        /// and calls UpdateButton. That gives the button its initial enabled state.
        /// </summary>
        private bool? _isValid;
        private string? _validationUrl;
        private string? _validationName;


        private View LoadViews(LayoutInflater inflater, ViewGroup container)
        {
            // The view is inflated with attachToRoot false because the returned view is handed
            // back to the fragment host, which attaches it.
            View rootView = inflater.Inflate(LayoutResource, container, false);
            LoadViews(rootView);
            return rootView;
        }

        private void LoadViews(View rootView)
        {
            _instructionsLabel = rootView.FindViewById<TextView>(Resource.Id.instructions_label);

            _violationInput = rootView.FindViewById<DropDownInputView>(Resource.Id.violation_input);
            _nextButton = rootView.FindViewById<Button>(Resource.Id.next_button);
        }

        public override PageEnum TabSelected => PageEnum.Default;


        public override View? OnCreateView(LayoutInflater inflater, ViewGroup? container, Bundle? savedInstanceState)
        {
            View rootView = LoadViews(inflater, container);

            // Runs after the views are found, because View_Initialise writes to all of them.
            View_Initialise();

            return rootView;
        }

        public override void OnStart()
        {
            base.OnStart();

            // Subscribing in OnStart and unsubscribing in OnStop keeps exactly one handler
            // attached for each start and stop cycle.
            _nextButton!.Click += _nextButton_Click;
        }

        public override void OnStop()
        {
            base.OnStop();

            _nextButton!.Click -= _nextButton_Click;
        }

        private void UpdateButton()
        {
            // A null _isValid counts as invalid, which disables the button.
            _nextButton!.Enabled = (_isValid ?? false);
        }

        private void _nextButton_Click(object? sender, EventArgs e)
        {
        	HideKeyboard();

        	Intent browserIntent = new Intent(Intent.ActionView);
        	// The button is enabled only when _validationUrl is non-empty, so a click arrives with
        	// a chosen URL.
        	browserIntent.SetData(Android.Net.Uri.Parse(_validationUrl));
        	StartActivity(browserIntent);
        }


        private void View_Initialise()
        {
            var violationNames = _localisationRepository!.Violation_Providers_Names.Split(',');
            var violationUrls = _localisationRepository!.Violation_Providers_Urls.Split(',');
            // Pairs are formed by index, and any extra names or URLs are dropped. For example,
            // names "A,B,C" with URLs "u1,u2" give two entries, A→u1 and B→u2, and C is left out.
            int length = Math.Min(violationNames.Length, violationUrls.Length);
            for (int i = 0; i < length; i++)
            {
                _violations[Guid.NewGuid()] = new Tuple<string,string> (
                    violationNames[i],
                    violationUrls[i]
                    );
			}

			_toolBarProvider?.Heading_Set(_localisationRepository.Violation_Heading);
            // Main_SubHeading is used as a format string, with the formatted user id inserted as
            // argument {0}.
            _toolBarProvider?.HeadingSub_Set(string.Format(_localisationRepository.Main_SubHeading, _settingsRepository.User_DorriBexId_Formatted));
            _toolBarProvider?.ToolBar_LeftButton(ButtonTypeEnum.Menu);

            _instructionsLabel!.Text = _localisationRepository.Violation_Instructions;

            // Sets a heading and an empty second value, and registers _violation_Clicked as the
            // input's callback.
            _violationInput!.SetInitialValues(
                            _localisationRepository.Violation_Provider_Heading,
                            "",
                            _violation_Clicked
                            );

            _nextButton!.SetTitle(_localisationRepository.Violation_Next_Button);

            // Sets the input's first indicator and the Next button state before any choice is
            // made.
            ErrorsUpdate();
        }

        private void _violation_Clicked()
        {
            // The configuration callback fills the picker with every provider, in dictionary
            // enumeration order, before initialising it with Violation_Selected as the result
            // handler.
            _navigationProvider?.PopupView<SelectDictionaryDialogFragment>(true, (picker) =>
            {
                foreach (var violation in _violations)
                {
                    picker.AddItem(violation.Key, violation.Value.Item1);
                }
                picker.Initialise(_localisationRepository!.Violation_Provider_Choose_Heading,_localisationRepository!.Violation_Provider_Choose_Cancel, Violation_Selected);
            });
        }

        /// <summary>
        /// The name argument is not used; both values come from the dictionary. An unknown guid
        /// sets both to empty strings, which ErrorsUpdate treats as invalid.
        /// </summary>
        private void Violation_Selected(Guid guid, string name)
        {
            if (_violations.TryGetValue(guid, out var violation))
            {
                _validationName = violation.Item1;
                _validationUrl = violation.Item2;
            }
            else
            {
                _validationName = "";
                _validationUrl = "";
            }
			ErrorsUpdate();
        }

        private void ErrorsUpdate()
        {
            bool isValid = true;

            if (string.IsNullOrEmpty(_validationUrl))
            {
                // The invalid error shows only after the input reports an edit. Before that, an
                // untouched empty choice shows the default indicator.
                if (_violationInput!.HasEdited)
                {
                    _violationInput.ErrorSet(_localisationRepository!.Violation_Provider_Invalid, InputIndicatorEnum.Invalid);
                }
                else
                {
                    _violationInput.ErrorSet("", "", InputIndicatorEnum.Default);
                }

                isValid = false;
            }
            else
            {
                // Once a URL is chosen, the chosen name is passed to ErrorSet with the default
                // indicator.
                _violationInput!.ErrorSet(_validationName ?? "", "", InputIndicatorEnum.Default);
            }

            // UpdateButton is called only when validity actually changes, or on the first call
            // while _isValid is still null.
            if (_isValid != isValid)
            {
                _isValid = isValid;
                UpdateButton();
            }
        }

    }
}
