/*
 * Reuses the shared text input layout as a read-only picker field. Pressing the field or the view
 * around it records the edit and runs the callback set by SetInitialValues, while the picked
 * value, error text and indicator are written back by the caller. Subclasses supply their own
 * value text through ValueShow.
 */
using System;

using DorriBex.Mobile.Application.User.Common.Enumerations;

using Android.Content;
using Android.Runtime;
using Android.Util;
using Android.Views;
using Android.Widget;
using AndroidX.ConstraintLayout.Widget;

namespace DorriBex.Mobile.Application.User.Droid.Views
{
    /// <summary>
    /// A field whose value is picked elsewhere: it shows the value and calls back when pressed. It uses the
    /// text input's layout, with the text field only showing the value.
    /// </summary>
    [Register("com.ixnerix.dorribex.views.DropDownInputView")]
    public class DropDownInputView : ConstraintLayout
    {
        TextView _headingLabel;
        EditText _valueField;
        TextView _indicatorLabel;
        TextView _errorLabel;
        /// <summary>
        /// Null until SetInitialValues; presses before then only set HasEdited.
        /// </summary>
        Action _clicked;
        string _errorMessage;
        /// <summary>
        /// The last indicator shown; IndicatorSet skips the redraw when it is unchanged.
        /// </summary>
        InputIndicatorEnum _indicator;

        /// <summary>
        /// This becomes true the first time the field is pressed and is never reset.
        /// </summary>
        public bool HasEdited { get; private set; }

        protected DropDownInputView(IntPtr javaReference, JniHandleOwnership transfer) : base(javaReference, transfer)
        {
            Init();
        }

        public DropDownInputView(Context context) : base(context)
        {
            Init();
        }

        public DropDownInputView(Context context, IAttributeSet attrs) : base(context, attrs)
        {
            Init();
        }

        void Init()
        {
            View view = View.Inflate(Context, Resource.Layout.view_textinputview, this);
            _headingLabel = view.FindViewById<TextView>(Resource.Id.heading_label);
            _valueField = view.FindViewById<EditText>(Resource.Id.text_field);
            _indicatorLabel = view.FindViewById<TextView>(Resource.Id.indicator_label);
            _errorLabel = view.FindViewById<TextView>(Resource.Id.error_label);

            // Not focusable, so pressing the field takes no text input; its text is set only by
            // code.
            _valueField.Focusable = false;
            // Presses on the field and on the rest of this view both go to Pressed, so either one
            // runs the callback.
            _valueField.Click += (s, e) => Pressed();
            Click += (s, e) => Pressed();
        }

        void Pressed()
        {
            HasEdited = true;
            _clicked?.Invoke();
        }

        /// <summary>
        /// Lets subclasses such as the date field show a formatted value without touching the
        /// heading or callback.
        /// </summary>
        protected void ValueShow(string value)
        {
            _valueField.Text = value;
        }

        public void SetInitialValues(string heading, string value, Action clicked)
        {
            _headingLabel.Text = heading;
            // Setting the value here does not count as an edit; only a press sets HasEdited.
            _valueField.Text = value;
            _clicked = clicked;
        }

        /// <summary>
        /// Shows the value picked, then the error and indicator.
        /// </summary>
        public void ErrorSet(string value, string error, InputIndicatorEnum indicator)
        {
            _valueField.Text = value;
            ErrorSet(error, indicator);
        }

        public void ErrorSet(string error, InputIndicatorEnum indicator)
        {
            // The ordinal compare copes with a null message; the label is written only when the
            // text changes, while the indicator is checked on every call.
            if (string.CompareOrdinal(_errorMessage, error) != 0)
            {
                _errorMessage = error;
                _errorLabel.Text = error;
            }
            IndicatorSet(indicator);
        }

        public void ErrorSet()
        {
            ErrorSet("", InputIndicatorEnum.Valid);
        }

        void IndicatorSet(InputIndicatorEnum indicator)
        {
            // Returning early keeps an unchanged indicator from being redrawn.
            if (_indicator == indicator) { return; }
            _indicator = indicator;
            TextInputView.IndicatorShow(_indicatorLabel, indicator);
        }
    }
}
