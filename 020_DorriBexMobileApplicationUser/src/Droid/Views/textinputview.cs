/*
 * A labeled text input with an indicator label and an error line, which every constructor inflates
 * into itself. Text edits go as strings to the TextChanged callback given in SetInitialValues,
 * which also reports the starting value once. Gaining focus marks the field as edited. The
 * ContentType_Set methods choose the keyboard and text handling by replacing the field's input
 * type. Error text and indicator are updated only when they change, and the static IndicatorShow
 * draws the indicator.
 */
using System;

using DorriBex.Mobile.Application.User.Common.Enumerations;
using DorriBex.Mobile.CommonLib.Droid.Extensions;

using Android.Content;
using Android.Runtime;
using Android.Util;
using Android.Views;
using Android.Widget;
using AndroidX.ConstraintLayout.Widget;

namespace DorriBex.Mobile.Application.User.Droid.Views
{
    [Register("com.ixnerix.dorribex.views.TextInputView")]
    public class TextInputView : ConstraintLayout
    {
        public delegate void TextChanged(string text);

        TypedView _view;
        /// <summary>
        /// Becomes true the first time the field gains focus, and nothing in this class sets it
        /// back to false.
        /// </summary>
        public bool HasEdited { get; private set; }
        string _errorMessage;
        InputIndicatorEnum _indicator;
        TextChanged _textChangedDelegate;

        #region Constructors

        protected TextInputView(IntPtr javaReference, JniHandleOwnership transfer) : base(javaReference, transfer)
        {
            Init();
        }

        public TextInputView(Context context) : base(context)
        {
            Init();
        }

        public TextInputView(Context context, IAttributeSet attrs) : base(context, attrs)
        {
            Init();
        }

        public TextInputView(Context context, IAttributeSet attrs, int defStyleAttr) : base(context, attrs, defStyleAttr)
        {
            Init();
        }

        public TextInputView(Context context, IAttributeSet attrs, int defStyleAttr, int defStyleRes) : base(context, attrs, defStyleAttr, defStyleRes)
        {
            Init();
        }

        #endregion

        void Init()
        {
            _view = TypedView.Attach(View.Inflate(Context, TypedView.LayoutResource, this));

            _view.TextField.TextChanged += _textField_TextChanged;
            _view.TextField.FocusChange += _textField_FocusChange;
        }

        void _textField_FocusChange(object sender, FocusChangeEventArgs e)
        {
            // Losing focus leaves the flag as it is, so HasEdited records that focus was ever
            // taken, not that text was typed.
            if (e.HasFocus)
            {
                HasEdited = true;
            }
        }

        void _textField_TextChanged(object sender, Android.Text.TextChangedEventArgs e)
        {
            if (_view == null) { return; }
            // Text is read from the field rather than from the event args, and null becomes an
            // empty string, so the callback never receives null from here.
            _textChangedDelegate?.Invoke(_view.TextField.Text ?? "");
        }

        #region Content types

        public void ContentType_Set_Email()
        {
            if (_view == null) { return; }

            // Each setter replaces the whole input type, so calling two of them keeps only the
            // last one's class and variation.
            _view.TextField.InputType = Android.Text.InputTypes.ClassText | Android.Text.InputTypes.TextVariationEmailAddress;
        }

        public void ContentType_Set_ExistingPassword()
        {
            if (_view == null) { return; }

            _view.TextField.InputType = Android.Text.InputTypes.ClassText | Android.Text.InputTypes.TextVariationPassword;
        }

        #endregion

        public void SetInitialValues(string heading, long value, TextChanged textChanged)
        {
            // A zero value starts the field empty rather than showing 0. Any other number,
            // negatives included, is shown through ToString, so 42 becomes "42".
            if (value == 0)
            {
                SetInitialValues(heading, "", textChanged);
            }
            else
            {
                SetInitialValues(heading, value.ToString(), textChanged);
            }
        }

        public void SetInitialValues(string heading, string value, TextChanged textChanged)
        {
            if (_view == null) { return; }

            _view.HeadingLabel.Text = heading;
            // Setting Text fires the change handler while the previous callback, if any, is still
            // stored. On a first call nothing is stored yet, so nothing is reported.
            _view.TextField.Text = value;
            _textChangedDelegate = textChanged;
            // Reports the starting text to the new callback at once, so the caller's state matches
            // the field before any edit. textChanged must not be null, because it is invoked
            // without a check.
            _textChangedDelegate(_view.TextField.Text);
        }

        public void ErrorSet(string error, InputIndicatorEnum indicator)
        {
            // The message is stored even when _view is null, and the indicator is always passed
            // on.
            if (string.CompareOrdinal(_errorMessage, error) != 0)
            {
                _errorMessage = error;
                if (_view != null)
                {
                    _view.ErrorLabel.Text = error;
                }
            }
            IndicatorSet(indicator);
        }

        /// <summary>
        /// Changes only the message and leaves the indicator as it is.
        /// </summary>
        public void ErrorSet(string error)
        {
            if (string.CompareOrdinal(_errorMessage, error) != 0)
            {
                _errorMessage = error;
                if (_view != null)
                {
                    _view.ErrorLabel.Text = error;
                }
            }
        }

        public void ErrorSet()
        {
            // Clearing goes through the comparing overload, so an already empty message is not
            // rewritten. A null message still counts as different from "".
            ErrorSet("");
            IndicatorSet(InputIndicatorEnum.Valid);
        }

        public void IndicatorSet(InputIndicatorEnum indicator)
        {
            if (_indicator != indicator)
            {
                _indicator = indicator;
                ErrorIndicatorUpdate();
            }
        }

        void ErrorIndicatorUpdate()
        {
            // Without a view there is no label to draw, but the new indicator is still kept in
            // _indicator.
            if (_view == null) { return; }

            IndicatorShow(_view.IndicatorLabel, _indicator);
        }

        /// <summary>
        /// Draws an indicator on its label; the drop-down and card number inputs draw theirs the same way.
        /// </summary>
        internal static void IndicatorShow(TextView label, InputIndicatorEnum indicator)
        {
            // Valid shows G in green, Invalid shows V in red, and any other value shows G in the
            // warning color, so only the color separates Valid from the remaining states.
            if (indicator == InputIndicatorEnum.Valid)
            {
                label.Text = "G";
                label.SetTextColor_FromResource(Resource.Color.zippy_green);
            }
            else if (indicator == InputIndicatorEnum.Invalid)
            {
                label.Text = "V";
                label.SetTextColor_FromResource(Resource.Color.zippy_red);
            }
            else
            {
                label.Text = "G";
                label.SetTextColor_FromResource(Resource.Color.zippy_warning);
            }
        }

        /// <summary>
        /// New and existing passwords get the same input type.
        /// </summary>
        public void ContentType_Set_NewPassword()
        {
            ContentType_Set_ExistingPassword();
        }

        public void ContentType_Set_Numeric()
        {
            if (_view == null) { return; }

            // Plain number class with no flags, so signed and decimal variations are not enabled.
            _view.TextField.InputType = Android.Text.InputTypes.ClassNumber;
        }

        public void ContentType_Set_Date()
        {
            if (_view == null) { return; }
            _view.TextField.InputType = Android.Text.InputTypes.ClassDatetime;
        }

        public void ContentType_Set_PhoneNumber()
        {
            if (_view == null) { return; }
            _view.TextField.InputType = Android.Text.InputTypes.ClassPhone;
        }

        /// <summary>
        /// Finds the heading, field, indicator and error views by id once. The Inflate factories go
        /// through a layout inflater, while Attach wraps a view that already contains the layout.
        /// </summary>
        class TypedView
        {
            public static int LayoutResource = Resource.Layout.view_textinputview;

            public View View { get; private set; }
            public TextView HeadingLabel { get; private set; }
            public EditText TextField { get; private set; }
            public TextView IndicatorLabel { get; private set; }
            public TextView ErrorLabel { get; private set; }

            public static TypedView Inflate(LayoutInflater layoutInflater) => new TypedView(layoutInflater, null);
            public static TypedView Inflate(LayoutInflater layoutInflater, ViewGroup rootView) => new TypedView(layoutInflater, rootView);
            public static TypedView Inflate(LayoutInflater layoutInflater, ViewGroup rootView, bool attachToRoot) => new TypedView(layoutInflater, rootView, attachToRoot);
            public static TypedView Attach(View view) => new TypedView(view);

            TypedView(LayoutInflater layoutInflater, ViewGroup rootView)
            {
                AttachToView(layoutInflater.Inflate(LayoutResource, rootView));
            }

            TypedView(LayoutInflater layoutInflater, ViewGroup rootView, bool attachToRoot)
            {
                AttachToView(layoutInflater.Inflate(LayoutResource, rootView, attachToRoot));
            }

            TypedView(View view)
            {
                AttachToView(view);
            }

            void AttachToView(View view)
            {
                View = view;
                HeadingLabel = View.FindViewById<TextView>(Resource.Id.heading_label);
                TextField = View.FindViewById<EditText>(Resource.Id.text_field);
                IndicatorLabel = View.FindViewById<TextView>(Resource.Id.indicator_label);
                ErrorLabel = View.FindViewById<TextView>(Resource.Id.error_label);
            }
        }

    }
}
