/*
 * Runs the second registration step, collecting a salutation, a given name and a surname into the
 * injected registration model. The lifecycle matches the other steps: the layout is inflated and
 * filled in OnCreateView, and click handlers are attached in OnStart and removed in OnStop. The
 * salutation is chosen from a popup list, while the name fields write to the model on every
 * change. Every change reruns ErrorsUpdate, which drives the field indicators and, through
 * _isValid, the Next button. Next moves to the third step without any server call.
 */
using Android.Content;
using Android.OS;
using Android.Views;
using Android.Widget;
using Java.Lang;
using System;
using Android.Runtime;
using DorriBex.CommonLib.Enumerations;
using DorriBex.Mobile.Application.User.Common.Enumerations;
using DorriBex.Mobile.Application.User.Common.Models;
using DorriBex.Mobile.Application.User.Droid.Activities.Base;
using DorriBex.Mobile.Application.User.Droid.Views;
using DorriBex.Mobile.CommonLib.Attributes;
using DorriBex.Mobile.CommonLib.Droid.Extensions;

namespace DorriBex.Mobile.Application.User.Droid.Activities.Login
{
    public class RegisterPage2Fragment : FragmentBase
    {
        public static int LayoutResource = Resource.Layout.LoginRegister2Fragment;

        private TextView _instructionsLabel;
        private TextView _moreButton;
        private DropDownInputView _salutationInput;
        private TextInputView _givenNameInput;
        private TextInputView _surnameInput;
        private Button _nextButton;
        /// <summary>
        /// Starts as null, so the first ErrorsUpdate always updates the button. Afterwards,
        /// UpdateButton runs only when validity changes.
        /// </summary>
        private bool? _isValid = null;

        [Inject]
        private readonly RegisterModel _model;

        public override PageEnum TabSelected
        {
            get { return PageEnum.Default; }
        }
        /// <summary>
        /// LoadViews has to come first because View_Initialise uses the view fields it assigns.
        /// </summary>
        public override View OnCreateView(LayoutInflater inflater, ViewGroup container, Bundle savedInstanceState)
        {
            var rootView = LoadViews(inflater, container);
            View_Initialise();

            return rootView;
        }
        /// <summary>
        /// Subscribing here and unsubscribing in OnStop keeps one handler per event across repeated
        /// start/stop cycles.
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
            _navigationProvider?.PushView<RegisterPage3Fragment>(true);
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
            // attachToRoot is false; the container only provides layout parameters for the
            // inflated view.
            var rootView = inflater.Inflate(LayoutResource, container, false);

            LoadViews(rootView);

            return rootView;
        }
        private void LoadViews(View rootView)
        {
            _instructionsLabel = rootView.FindViewById<TextView>(Resource.Id.instructionsLabel);
            _moreButton = rootView.FindViewById<TextView>(Resource.Id.moreButton);
            _salutationInput = rootView.FindViewById<DropDownInputView>(Resource.Id.salutationInput);
            _givenNameInput = rootView.FindViewById<TextInputView>(Resource.Id.givenNameInput);
            _surnameInput = rootView.FindViewById<TextInputView>(Resource.Id.surnameInput);
            _nextButton = rootView.FindViewById<Button>(Resource.Id.nextButton);
        }
        private void View_Initialise()
        {
            _instructionsLabel.Text = _localisationRepository.Login_Register_Page2_Instructions;

            // With no salutation chosen, the text is set to the localised default so the drop-down
            // shows a placeholder. The Guid stays empty, and ErrorsUpdate judges the salutation by
            // the Guid, so the placeholder never counts as a choice.
            if (_model.Salutation_Guid == Guid.Empty)
            {
                _model.Salutation_Text = _localisationRepository.Login_Register_Salutation_Default;
            }
            // All inputs are seeded from the model's current values, so earlier entries are shown
            // again.
            _salutationInput.SetInitialValues(_localisationRepository.Login_Register_Salutation, _model.Salutation_Text, _salutation_Clicked);
            _givenNameInput.SetInitialValues(_localisationRepository.Login_Register_GivenName, _model.GivenName, _givenName_TextChanged);
            _surnameInput.SetInitialValues(_localisationRepository.Login_Register_Surname, _model.Surname, _surnameInput_TextChanged);
            _nextButton.SetTitle(_localisationRepository.Login_Register_Page2_Next_Button);

            _toolBarProvider?.Heading_Set(_localisationRepository.Login_Register_Page2_Heading);
            _toolBarProvider?.ToolBar_LeftButton(ButtonTypeEnum.Back);

            if (string.IsNullOrEmpty(_localisationRepository.Login_Register_Page2_Instructions_Detail))
            {
                _moreButton.Hide();
            }

            ErrorsUpdate();
        }
        /// <summary>
        /// Fills the popup from SalutationGuid.ToDictionary, converting each key with ToGuid and
        /// using each value as the label. Salutation_Selected is passed as the callback, so the
        /// choice comes back into the model.
        /// </summary>
        private void _salutation_Clicked()
        {
            _navigationProvider?.PopupView<SelectDictionaryDialogFragment>(true, c =>
            {
                foreach (var item in SalutationGuid.ToDictionary(_localisationRepository))
                {
                    c.AddItem(item.Key.ToGuid(), item.Value);
                }
                c.Initialise(_localisationRepository.Login_Register_Salutation_Choose_Heading, _localisationRepository.Login_Register_Salutation_Choose_Cancel, Salutation_Selected);
            });
        }
        /// <summary>
        /// Stores the name for display and the Guid for validation; a non-empty Guid here makes
        /// ErrorsUpdate mark the salutation valid.
        /// </summary>
        private void Salutation_Selected(Guid guid, string name)
        {
            _model.Salutation_Text = name;
            _model.Salutation_Guid = guid;

            ErrorsUpdate();
        }
        private void _givenName_TextChanged(string text)
        {
            // Null becomes an empty string so that the comparison with "" and the Length checks in
            // ErrorsUpdate never meet null.
            _model.GivenName = text ?? "";

            ErrorsUpdate();
        }

        private void _surnameInput_TextChanged(string text)
        {
            _model.Surname = text ?? "";

            ErrorsUpdate();
        }
        /// <summary>
        /// Both name fields need at least 2 characters: "A" is invalid and "Al" passes. An empty
        /// name shows the error only after HasEdited, but it always keeps the form invalid.
        /// </summary>
        private void ErrorsUpdate()
        {
            var isValid = true;

            if (_model.GivenName == "")
            {
                if (_givenNameInput.HasEdited)
                {
                    _givenNameInput.ErrorSet(_localisationRepository.Login_GivenName_Invalid, InputIndicatorEnum.Invalid);
                }
                else
                {
                    _givenNameInput.ErrorSet("", InputIndicatorEnum.Default);
                }
                isValid = false;
            }
            else if (_model.GivenName.Length < 2)
            {
                _givenNameInput.ErrorSet(_localisationRepository.Login_GivenName_Invalid, InputIndicatorEnum.Invalid);

                isValid = false;
            }
            else
            {
                _givenNameInput.ErrorSet();
            }

            if (_model.Surname == "")
            {
                if (_surnameInput.HasEdited)
                {
                    _surnameInput.ErrorSet(_localisationRepository.Login_Surname_Invalid, InputIndicatorEnum.Invalid);
                }
                else
                {
                    _surnameInput.ErrorSet("", InputIndicatorEnum.Default);
                }

                isValid = false;
            }
            else if (_model.Surname.Length < 2)
            {
                _surnameInput.ErrorSet(_localisationRepository.Login_Surname_Invalid, InputIndicatorEnum.Invalid);

                isValid = false;
            }
            else
            {
                _surnameInput.ErrorSet();
            }

            // Validity depends on the Guid alone. This ErrorSet overload also takes
            // Salutation_Text, so the drop-down keeps showing the current label in every state.
            if (_model.Salutation_Guid == Guid.Empty)
            {
                if (_salutationInput.HasEdited)
                {
                    _salutationInput.ErrorSet(_model.Salutation_Text, _localisationRepository.Login_Salutation_Invalid, InputIndicatorEnum.Invalid);
                }
                else
                {
                    _salutationInput.ErrorSet(_model.Salutation_Text, "", InputIndicatorEnum.Default);
                }

                isValid = false;
            }
            else
            {
                _salutationInput.ErrorSet(_model.Salutation_Text, "", InputIndicatorEnum.Valid);
            }

            // Example: when the salutation becomes the last valid field, isValid true differs from
            // the stored false, so the Next button is enabled once.
            if (_isValid != isValid)
            {
                _isValid = isValid;
                UpdateButton();
            }
        }
        private void ShowDetail()
        {
            // Returns without showing anything when there is no detail text, because the label's
            // click still reaches here.
            if (string.IsNullOrEmpty(_localisationRepository.Login_Register_Page2_Instructions_Detail))
                return;

            _alertViewFactory
                .CreateOk(
                    _localisationRepository.Login_Register_Page2_Instructions_Detail_Heading,
                    _localisationRepository.Login_Register_Page2_Instructions_Detail)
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
