/*
 * Runs the third registration step, collecting country, street address, suburb, post code and
 * state into the injected registration model. The country and the state are picked from popup
 * lists, and the chosen country decides which states are offered. Changing the country resets the
 * state. Every change reruns ErrorsUpdate, which checks five fields and drives the Next button
 * through _isValid. Next moves to the fourth step without a server call. Click handlers follow the
 * same OnStart/OnStop pairing as the other steps.
 */
using Android.Content;
using Android.OS;
using Android.Views;
using Android.Widget;
using Java.Lang;
using System;
using Android.Runtime;
using DorriBex.CommonLib.Enumerations;
using DorriBex.Mobile.Application.User.Common;
using DorriBex.Mobile.Application.User.Common.Enumerations;
using DorriBex.Mobile.Application.User.Common.Models;
using DorriBex.Mobile.Application.User.Droid.Activities.Base;
using DorriBex.Mobile.Application.User.Droid.Views;
using DorriBex.Mobile.CommonLib.Attributes;
using DorriBex.Mobile.CommonLib.Droid.Extensions;

namespace DorriBex.Mobile.Application.User.Droid.Activities.Login
{
    public class RegisterPage3Fragment : FragmentBase
    {
        public static int LayoutResource = Resource.Layout.LoginRegister3Fragment;

        private TextView _instructionsLabel;
        private TextView _moreButton;
        private DropDownInputView _countryInput;
        private TextInputView _addressInput;
        private TextInputView _suburbInput;
        private TextInputView _postCodeInput;
        private DropDownInputView _stateInput;
        private Button _nextButton;
        /// <summary>
        /// Null at first, so the first ErrorsUpdate always sets the button. Later, the button is
        /// updated only when validity changes.
        /// </summary>
        private bool? _isValid = null;

        [Inject]
        private readonly RegisterModel _model;

        public override PageEnum TabSelected
        {
            get { return PageEnum.Default; }
        }

        /// <summary>
        /// LoadViews must run before View_Initialise, which writes to the views it finds.
        /// </summary>
        public override View OnCreateView(LayoutInflater inflater, ViewGroup container, Bundle savedInstanceState)
        {
            var rootView = LoadViews(inflater, container);
            View_Initialise();

            return rootView;
        }

        /// <summary>
        /// Handlers are added here and removed in OnStop so repeated start/stop cycles never stack
        /// subscriptions.
        /// </summary>
        public override void OnStart()
        {
            base.OnStart();

            _nextButton.Click += _nextButton_Click;
            _moreButton.Click += _moreButton_Click;
            _instructionsLabel.Click += _instructionsLabel_Click;
        }

        private void _instructionsLabel_Click(object sender, EventArgs e)
        {
            ShowDetail();
        }

        private void _moreButton_Click(object sender, EventArgs e)
        {
            ShowDetail();
        }

        private void _nextButton_Click(object sender, EventArgs e)
        {
            HideKeyboard();
            OnNext();
        }

        private void Navigate_Forward()
        {
            _navigationProvider?.PushView<RegisterPage4Fragment>(true);
        }

        public override void OnStop()
        {
            base.OnStop();

            _nextButton.Click -= _nextButton_Click;
            _moreButton.Click -= _moreButton_Click;
            _instructionsLabel.Click -= _instructionsLabel_Click;
        } 
        private void UpdateButton()
        {
            _nextButton.Enabled = _isValid.GetValueOrDefault();
        }
        private View LoadViews(LayoutInflater inflater, ViewGroup container)
        {
            // attachToRoot is false; the container supplies only layout parameters.
            var rootView = inflater.Inflate(LayoutResource, container, false);

            LoadViews(rootView);

            return rootView;
        }
        private void LoadViews(View rootView)
        {
            _instructionsLabel = rootView.FindViewById<TextView>(Resource.Id.instructionsLabel);
            _moreButton = rootView.FindViewById<TextView>(Resource.Id.moreButton);
            _countryInput = rootView.FindViewById<DropDownInputView>(Resource.Id.countryInput);
            _addressInput = rootView.FindViewById<TextInputView>(Resource.Id.addressInput);
            _suburbInput = rootView.FindViewById<TextInputView>(Resource.Id.suburbInput);
            _postCodeInput = rootView.FindViewById<TextInputView>(Resource.Id.postCodeInput);
            _stateInput = rootView.FindViewById<DropDownInputView>(Resource.Id.stateInput);
            _nextButton = rootView.FindViewById<Button>(Resource.Id.nextButton);
        }

        private void View_Initialise()
        {
            _instructionsLabel.Text = _localisationRepository.Login_Register_Page3_Instructions;

            // With no country chosen, the country text becomes the localised placeholder and State
            // is cleared, so no earlier state name is kept. The next check then fills the cleared
            // State with the default state text.
            if (_model.Country_Guid == Guid.Empty)
            {
                _model.Country_Text = _localisationRepository.Login_Register_Country_Default;
                _model.State = "";
            }

            // Also covers a model that has a country but has never held a state.
            if (string.IsNullOrEmpty(_model.State))
            {
                _model.State = _localisationRepository.Login_Register_State_Default;
            }

            // All inputs are seeded from the model, so values entered earlier are shown again.
            _countryInput.SetInitialValues(_localisationRepository.Login_Register_Country, _model.Country_Text, _country_Clicked);
            _addressInput.SetInitialValues(_localisationRepository.Login_Register_Address, _model.Address, _address_TextChanged);
            _suburbInput.SetInitialValues(_localisationRepository.Login_Register_Suburb, _model.Suburb, _suburb_TextChanged);
            _postCodeInput.SetInitialValues(_localisationRepository.Login_Register_PostCode, _model.PostCode, _postCode_TextChanged);
            _stateInput.SetInitialValues(_localisationRepository.Login_Register_State, _model.State, _state_Clicked);
            _nextButton.SetTitle(_localisationRepository.Login_Register_Page3_Next_Button);

            _toolBarProvider?.Heading_Set(_localisationRepository.Login_Register_Page3_Heading);
            _toolBarProvider?.ToolBar_LeftButton(ButtonTypeEnum.Back);

            if (string.IsNullOrEmpty(_localisationRepository.Login_Register_Page3_Instructions_Detail))
            {
                _moreButton.Hide();
            }

            ErrorsUpdate();
        }

        /// <summary>
        /// The state list depends on the country, so taps are ignored until Country_Guid is set.
        /// The keyboard is hidden before the popup opens.
        /// </summary>
        private void _state_Clicked()
        {
            if (_model.Country_Guid == Guid.Empty)
                return;

            HideKeyboard();

            _navigationProvider?.PopupView<SelectDictionaryDialogFragment>(true, c =>
            {
                var states = "";

                // The chosen Guid is wrapped in a CountryGuid and matched against Australia, USA
                // and Canada with when-guards; any other country leaves states as the empty
                // string.
                switch (new CountryGuid(_model.Country_Guid))
                {
                    case CountryGuid c1 when c1 == CountryGuid.Australia: states = _localisationRepository.Country_Australia_States; break; 
                    case CountryGuid c2 when c2 == CountryGuid.USA: states = _localisationRepository.Country_USA_States; break;
                    case CountryGuid c3 when c3 == CountryGuid.Canada: states = _localisationRepository.Country_Canada_States; break;
                }

                // The localised state list is one comma-separated string. Each entry becomes an
                // item with Guid.Empty because a state is kept in the model by name only; for
                // example, "X,Y" gives two items.
                foreach (var item in states.Split(","))
                {
                    c.AddItem(Guid.Empty, item);
                }

                c.Initialise(_localisationRepository.Login_Register_State_Choose_Heading, _localisationRepository.Login_Register_State_Choose_Cancel, State_Selected);
            });
        }

        /// <summary>
        /// Fills the popup from CountryGuid.ToDictionary, converting each key with ToGuid, and
        /// passes Country_Selected as the callback.
        /// </summary>
        private void _country_Clicked()
        {
            HideKeyboard();

            _navigationProvider?.PopupView<SelectDictionaryDialogFragment>(true, c =>
            {
                foreach (var item in CountryGuid.ToDictionary(_localisationRepository))
                {
                    c.AddItem(item.Key.ToGuid(), item.Value);
                }
                c.Initialise(_localisationRepository.Login_Register_Country_Choose_Heading, _localisationRepository.Login_Register_Country_Choose_Cancel, Country_Selected);
            });
        }
        /// <summary>
        /// The display text is always updated. Example: choosing the same country again keeps the
        /// chosen state, while switching to another country replaces the state with the default
        /// text, because the old state came from a different country's list.
        /// </summary>
        private void Country_Selected(Guid guid, string name)
        {
            _model.Country_Text = name;

            if (_model.Country_Guid != guid)
            {
                _model.State = _localisationRepository.Login_Register_State_Default;
                _model.Country_Guid = guid;
            }

            ErrorsUpdate();
        }
        private void State_Selected(Guid guid, string name)
        {
            // Only the name is stored, since every state item was added with Guid.Empty.
            _model.State = name;

            ErrorsUpdate();
        }
        private void _address_TextChanged(string text)
        {
            // Null becomes an empty string so that ErrorsUpdate's comparisons and Length reads
            // never meet null.
            _model.Address = text ?? "";

            ErrorsUpdate();
        }

        private void _postCode_TextChanged(string text)
        {
            _model.PostCode = text ?? "";

            ErrorsUpdate();
        }

        private void _suburb_TextChanged(string text)
        {
            _model.Suburb = text ?? "";

            ErrorsUpdate();
        }
        /// <summary>
        /// Each text field follows the same rule: empty shows an error only after HasEdited, 1 or 2
        /// characters are invalid, and 3 or more pass. For example, post code "12" is invalid and
        /// "123" passes. Any single failure leaves isValid false and so blocks Next.
        /// </summary>
        private void ErrorsUpdate()
        {
            var isValid = true;

            if (_model.Address == "")
            {
                if (_addressInput.HasEdited)
                {
                    _addressInput.ErrorSet(_localisationRepository.Login_Address_Invalid, InputIndicatorEnum.Invalid);
                }
                else
                {
                    _addressInput.ErrorSet("", InputIndicatorEnum.Default);
                }

                isValid = false;
            }
            else if (_model.Address.Length < 3)
            {
                _addressInput.ErrorSet(_localisationRepository.Login_Address_Invalid, InputIndicatorEnum.Invalid);

                isValid = false;
            }
            else
            {
                _addressInput.ErrorSet();
            }
            if (_model.PostCode.Length == 0)
            {
                if (_postCodeInput.HasEdited)
                {
                    _postCodeInput.ErrorSet(_localisationRepository.Login_PostCode_Invalid, InputIndicatorEnum.Invalid);
                }
                else
                {
                    _postCodeInput.ErrorSet("", InputIndicatorEnum.Default);
                }

                isValid = false;
            }
            else if (_model.PostCode.Length < 3)
            {
                _postCodeInput.ErrorSet(_localisationRepository.Login_PostCode_Invalid, InputIndicatorEnum.Invalid);

                isValid = false;
            }
            else
            {
                _postCodeInput.ErrorSet();
            }

            if (_model.Suburb.Length == 0)
            {
                if (_suburbInput.HasEdited)
                {
                    _suburbInput.ErrorSet( _localisationRepository.Login_Suburb_Invalid, InputIndicatorEnum.Invalid);
                }
                else
                {
                    _suburbInput.ErrorSet("", InputIndicatorEnum.Default);
                }

                isValid = false;
            }
            else if (_model.Suburb.Length < 3)
            {
                _suburbInput.ErrorSet(_localisationRepository.Login_Suburb_Invalid, InputIndicatorEnum.Invalid);

                isValid = false;
            }
            else
            {
                _suburbInput.ErrorSet();
            }

            // The country is judged by its Guid alone. The display text is passed to ErrorSet so
            // the drop-down keeps its label.
            if (_model.Country_Guid == Guid.Empty)
            {
                if (_countryInput.HasEdited)
                {
                    _countryInput.ErrorSet(_model.Country_Text, _localisationRepository.Login_Country_Invalid, InputIndicatorEnum.Invalid);
                }
                else
                {
                    _countryInput.ErrorSet(_model.Country_Text, "", InputIndicatorEnum.Default);
                }

                isValid = false;
            }
            else
            {
                _countryInput.ErrorSet(_model.Country_Text, "", InputIndicatorEnum.Valid);
            }

            // A state has no Guid, so only null or empty text counts as missing here.
            if (string.IsNullOrEmpty(_model.State))
            {
                if (_stateInput.HasEdited)
                {
                    _stateInput.ErrorSet(_model.State, _localisationRepository.Login_State_Invalid, InputIndicatorEnum.Invalid);
                }
                else
                {
                    _stateInput.ErrorSet(_model.State, "", InputIndicatorEnum.Default);
                }

                isValid = false;
            }
            else
            {
                _stateInput.ErrorSet(_model.State, "", InputIndicatorEnum.Valid);
            }

            // The button is updated only when validity changes, and the null start value makes the
            // first pass always update it.
            if (_isValid != isValid)
            {
                _isValid = isValid;
                UpdateButton();
            }

        }
        private void ShowDetail()
        {
            if (string.IsNullOrEmpty(_localisationRepository.Login_Register_Page3_Instructions_Detail))
                return;

            _alertViewFactory
                .CreateOk(
                    _localisationRepository.Login_Register_Page3_Instructions_Detail_Heading,
                    _localisationRepository.Login_Register_Page3_Instructions_Detail)
                .Show();
        }

        /// <summary>
        /// Performs no check of its own; the button only fires clicks after ErrorsUpdate has
        /// enabled it.
        /// </summary>
        private void OnNext()
        {
            Navigate_Forward();
        }
    }
}
