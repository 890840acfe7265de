using System;

using DorriBex.Mobile.Application.User.Common;
using NodaTime;

using Android.Content;
using Android.Runtime;
using Android.Util;

namespace DorriBex.Mobile.Application.User.Droid.Views
{
    /// <summary>
    /// A date picked elsewhere: the field shows the date in the localised date format, or the empty text when
    /// there is none, and calls back when pressed.
    /// </summary>
    [Register("com.ixnerix.dorribex.views.DateInputView")]
    public class DateInputView : DropDownInputView
    {
        ILocalisationRepository _localisationRepository;
        string _emptyText;

        protected DateInputView(IntPtr javaReference, JniHandleOwnership transfer) : base(javaReference, transfer)
        {
        }

        public DateInputView(Context context) : base(context)
        {
        }

        public DateInputView(Context context, IAttributeSet attrs) : base(context, attrs)
        {
        }

        public void SetInitialValues(string heading, LocalDate? value, Action clicked, ILocalisationRepository localisationRepository, string emptyText)
        {
            _localisationRepository = localisationRepository;
            _emptyText = emptyText;
            SetInitialValues(heading, "", clicked);
            UpdateValue(value);
        }

        public void UpdateValue(LocalDate? value)
        {
            ValueShow(value.HasValue ? value.Value.ToString(_localisationRepository?.Date_Format, null) : _emptyText);
        }
    }
}
