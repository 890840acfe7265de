/*
 * Builds a four-part card number entry on the shared text input layout by inserting three numeric
 * fields in code after the layout's own field. Every part's edits go to one callback set by
 * SetInitialValues. Error text and indicator are written to their labels only when they change.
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
    /// A card number in four parts: the text input's layout with three more fields after its own. Each change
    /// is passed on with its part's number (1-4) and text.
    /// </summary>
    [Register("com.ixnerix.dorribex.views.CreditCardNumberInputView")]
    public class CreditCardNumberInputView : ConstraintLayout
    {
        TextView _headingLabel;
        EditText[] _partFields;
        TextView _indicatorLabel;
        TextView _errorLabel;
        /// <summary>
        /// Null until SetInitialValues, so edits before then go nowhere; it receives the part
        /// number and that part's text.
        /// </summary>
        Action<int, string?> _textChanged;
        string _errorMessage;
        /// <summary>
        /// The last indicator shown, compared so the label is redrawn only on a change.
        /// </summary>
        InputIndicatorEnum _indicator;

        /// <summary>
        /// This becomes true the first time a part gains focus and is never reset.
        /// </summary>
        public bool HasEdited { get; private set; }

        protected CreditCardNumberInputView(IntPtr javaReference, JniHandleOwnership transfer) : base(javaReference, transfer)
        {
            Init();
        }

        public CreditCardNumberInputView(Context context) : base(context)
        {
            Init();
        }

        public CreditCardNumberInputView(Context context, IAttributeSet attrs) : base(context, attrs)
        {
            Init();
        }

        void Init()
        {
            View view = View.Inflate(Context, Resource.Layout.view_textinputview, this);
            _headingLabel = view.FindViewById<TextView>(Resource.Id.heading_label);
            _indicatorLabel = view.FindViewById<TextView>(Resource.Id.indicator_label);
            _errorLabel = view.FindViewById<TextView>(Resource.Id.error_label);

            EditText first = view.FindViewById<EditText>(Resource.Id.text_field);
            // Index 0 is the layout's own field; parts 2 to 4 are new fields built with this
            // view's context.
            _partFields = new[] { first, new EditText(Context), new EditText(Context), new EditText(Context) };
            ViewGroup parent = (ViewGroup)first.Parent;
            for (int i = 1; i < _partFields.Length; i++)
            {
                // Each new field goes directly after the one before it, so the parent holds them
                // in part order 1, 2, 3, 4 wherever text_field sits among its siblings.
                parent.AddView(_partFields[i], parent.IndexOfChild(_partFields[i - 1]) + 1);
            }

            for (int i = 0; i < _partFields.Length; i++)
            {
                // Declared inside the loop so each closure keeps its own part number, e.g. the
                // third field reports 3; capturing i itself would give every field the value the
                // loop ends with.
                int part = i + 1;
                EditText field = _partFields[i];
                field.InputType = Android.Text.InputTypes.ClassNumber;
                // The text is read when the event fires, so the callback gets the part's whole
                // text after the change, not just the typed characters.
                field.TextChanged += (s, e) => _textChanged?.Invoke(part, field.Text);
                field.FocusChange += (s, e) =>
                {
                    if (e.HasFocus)
                    {
                        HasEdited = true;
                    }
                };
            }
        }

        public void SetInitialValues(string heading, string part1, string part2, string part3, string part4, Action<int, string?> textChanged)
        {
            _headingLabel.Text = heading;
            // The callback is detached while the four parts are filled in, so the initial text
            // fires no change; it is attached only after the last part is set.
            _textChanged = null;
            _partFields[0].Text = part1;
            _partFields[1].Text = part2;
            _partFields[2].Text = part3;
            _partFields[3].Text = part4;
            _textChanged = textChanged;
        }

        public void ErrorSet(string error, InputIndicatorEnum indicator)
        {
            ErrorSet(error);
            // Only a different indicator is redrawn; the error text is handled by the other
            // overload first.
            if (_indicator != indicator)
            {
                _indicator = indicator;
                TextInputView.IndicatorShow(_indicatorLabel, indicator);
            }
        }

        public void ErrorSet(string error)
        {
            // The ordinal compare also copes with a null message; the label is written only when
            // the text differs from the last one set.
            if (string.CompareOrdinal(_errorMessage, error) != 0)
            {
                _errorMessage = error;
                _errorLabel.Text = error;
            }
        }

        /// <summary>
        /// This clears the message and marks the number as valid.
        /// </summary>
        public void ErrorSet()
        {
            ErrorSet("", InputIndicatorEnum.Valid);
        }
    }
}
