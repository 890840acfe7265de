/*
 * A labeled switch control with an error line, which every constructor inflates from a layout into
 * itself. Checked-state changes go as a bool to the Clicked callback given in SetInitialValues.
 * The ErrorSet overloads rewrite the error label only when the text differs ordinally from the
 * last stored message, then hand the indicator to IndicatorSet, which records it only when it
 * changes. TypedView finds the child views once, so the rest of the class uses them by property.
 */
using System;

using DorriBex.Mobile.CommonLib.Droid.Extensions;
using DorriBex.Mobile.Application.User.Common.Enumerations;

using Java.Lang;

using Android.Content;
using Android.OS;
using Android.Runtime;
using Android.Util;
using Android.Views;
using Android.Widget;
using AndroidX.ConstraintLayout.Widget;

namespace DorriBex.Mobile.Application.User.Droid.Views
{
    [Register("com.ixnerix.dorribex.views.SwitchInputView")]
    public class SwitchInputView : ConstraintLayout
    {
        public delegate void Clicked(bool isChecked);

        TypedView _view;
        public bool HasEdited { get; private set; }
        string _errorMessage;
        InputIndicatorEnum _indicator;
        Clicked _clickedDelegate;


        #region Constructors

        protected SwitchInputView(IntPtr javaReference, JniHandleOwnership transfer) : base(javaReference, transfer)
        {
            Init();
        }

        public SwitchInputView(Context context) : base(context)
        {
            Init();
        }

        public SwitchInputView(Context context, IAttributeSet attrs) : base(context, attrs)
        {
            Init();
        }

        public SwitchInputView(Context context, IAttributeSet attrs, int defStyleAttr) : base(context, attrs, defStyleAttr)
        {
            Init();
        }

        public SwitchInputView(Context context, IAttributeSet attrs, int defStyleAttr, int defStyleRes) : base(context, attrs, defStyleAttr, defStyleRes)
        {
            Init();
        }

        #endregion

        void Init()
        {
            // Inflating with this view as the root adds the layout's views under it and returns
            // this view, so TypedView finds the children by id here.
            _view = TypedView.Attach(View.Inflate(Context, TypedView.LayoutResource, this));

            // The switch responds to taps but takes no focus and no long press, and its null input
            // type keeps it from being treated as a text input.
            _view.Switch.Clickable = true;
            _view.Switch.Focusable = false;
            _view.Switch.LongClickable = false;
            _view.Switch.InputType = Android.Text.InputTypes.Null;
            _view.Switch.CheckedChange += Switch_CheckedChange;
        }

        void Switch_CheckedChange(object sender, CompoundButton.CheckedChangeEventArgs e)
        {
            // Fires for taps, and also when SetInitialValues changes Checked. On the first call
            // the callback is stored only after Checked is set, so the initial value is not
            // reported.
            _clickedDelegate?.Invoke(e.IsChecked);
        }

        #region Display settings

        public void TextAsWarning_Set()
        {
            _view.HeadingLabel.SetTextColor_FromResource(Resource.Color.zippy_yellow);
        }

        #endregion

        public void SetInitialValues(string heading, bool value, Clicked clicked)
        {
            if (_view == null) { return; }
            _view.HeadingLabel.Text = heading;
            _view.Switch.Checked = value;
            _clickedDelegate = clicked;
        }

        public void ErrorSet(string text, string error, InputIndicatorEnum indicator)
        {
            if (_view == null) { return; }
            // This overload also sets the switch's own text. The error label is written only when
            // the message differs, so repeated calls with the same message leave the label alone.
            _view.Switch.Text = text;
            if (string.CompareOrdinal(_errorMessage, error) != 0)
            {
                _errorMessage = error;
                _view.ErrorLabel.Text = error;
            }
            IndicatorSet(indicator);
        }

        public void ErrorSet(string error, InputIndicatorEnum indicator)
        {
            // The stored message starts out null, so even an empty error counts as a change the
            // first time and is written.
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

        public void IndicatorSet(InputIndicatorEnum indicator)
        {
            // Setting the same indicator twice does nothing. The field starts at the enum's
            // default value, so setting that value first triggers no update.
            if (_indicator != indicator)
            {
                _indicator = indicator;
                ErrorIndicatorUpdate();
            }
        }

        /// <summary>
        /// Clears the stored message and the label without comparing, then marks the input valid.
        /// </summary>
        public void ErrorSet()
        {
            _errorMessage = "";
            _view.ErrorLabel.Text = "";
            IndicatorSet(InputIndicatorEnum.Valid);
        }

        void ErrorIndicatorUpdate()
        {
        }

        /// <summary>
        /// Holds the inflated root and its heading, switch and error views, found by id once in
        /// AttachToView. The Inflate factories go through a layout inflater, while Attach wraps a
        /// view that already contains the layout.
        /// </summary>
        class TypedView
        {
            public static int LayoutResource = Resource.Layout.view_switchinputview;

            public View View { get; private set; }
            public TextView HeadingLabel { get; private set; }
            public Switch Switch { get; private set; }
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
                Switch = View.FindViewById<Switch>(Resource.Id.switch_control);
                ErrorLabel = View.FindViewById<TextView>(Resource.Id.error_label);
            }
        }

    }
}
