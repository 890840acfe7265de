// Stand-in for the date and time pickers (Android.App's picker dialogs, Android.Widget's pickers) and the
// list adapter behind an auto-complete text view. A picker dialog is an alert dialog on the host's output
// ("[dialog] date 2026-03-01 [OK] [Cancel]"); a test sets the value (dialog.DatePicker.UpdateDate(...),
// UpdateTime(...)) and presses OK (Host.Press(dialog, DialogButtonType.Positive)): the listener gets it.
// Months count from 0, as on Android.
using Android.Content;
using Android.Widget;

namespace Android.Widget
{
    public class DatePicker : FrameLayout
    {
        public DatePicker(Context context) : base(context) { }

        public int Year { get; private set; }
        public int Month { get; private set; }
        public int DayOfMonth { get; private set; }

        public void UpdateDate(int year, int month, int dayOfMonth) { Year = year; Month = month; DayOfMonth = dayOfMonth; }
    }

    public class TimePicker : FrameLayout
    {
        public TimePicker(Context context) : base(context) { }

        public int Hour { get; set; }
        public int Minute { get; set; }
    }

    public abstract class BaseAdapter : Java.Lang.Object
    {
        public abstract int Count { get; }
    }

    /// <summary>The items a list shows, in order.</summary>
    public class ArrayAdapter<T> : BaseAdapter
    {
        private readonly List<T> _items = new();

        /// <summary>
        /// The context and the row layout resource are ignored in this stub; Android's ArrayAdapter
        /// inflates that resource for each row it shows.
        /// </summary>
        public ArrayAdapter(Context context, int resource) { }

        public override int Count => _items.Count;
        public T GetItem(int position) => _items[position];
        public void Add(T item) => _items.Add(item);
        public void Clear() => _items.Clear();
    }
}

namespace Android.App
{
    public class DatePickerDialog : AlertDialog
    {
        public DatePickerDialog(Context context, IOnDateSetListener listener, int year, int month, int dayOfMonth) : base(context)
        {
            DatePicker = new DatePicker(context);
            DatePicker.UpdateDate(year, month, dayOfMonth);
            AddButton(DialogButtonType.Positive, "OK", (_, _) => listener?.OnDateSet(DatePicker, DatePicker.Year, DatePicker.Month, DatePicker.DayOfMonth));
            AddButton(DialogButtonType.Negative, "Cancel", null);
        }

        public DatePicker DatePicker { get; }

        public void UpdateDate(int year, int month, int dayOfMonth) => DatePicker.UpdateDate(year, month, dayOfMonth);

        protected override string Describe() => $"date {DatePicker.Year:0000}-{DatePicker.Month + 1:00}-{DatePicker.DayOfMonth:00}" + base.Describe();

        public interface IOnDateSetListener
        {
            void OnDateSet(DatePicker view, int year, int month, int dayOfMonth);
        }
    }

    public class TimePickerDialog : AlertDialog
    {
        private readonly TimePicker _picker;

        /// <summary>
        /// is24HourView is ignored in this stub, which always shows the time as 24-hour; Android's
        /// dialog uses it to choose between 24-hour and AM/PM display.
        /// </summary>
        public TimePickerDialog(Context context, IOnTimeSetListener listener, int hourOfDay, int minute, bool is24HourView) : base(context)
        {
            _picker = new TimePicker(context) { Hour = hourOfDay, Minute = minute };
            AddButton(DialogButtonType.Positive, "OK", (_, _) => listener?.OnTimeSet(_picker, _picker.Hour, _picker.Minute));
            AddButton(DialogButtonType.Negative, "Cancel", null);
        }

        public void UpdateTime(int hourOfDay, int minuteOfHour) { _picker.Hour = hourOfDay; _picker.Minute = minuteOfHour; }

        protected override string Describe() => $"time {_picker.Hour:00}:{_picker.Minute:00}" + base.Describe();

        public interface IOnTimeSetListener
        {
            void OnTimeSet(TimePicker view, int hourOfDay, int minute);
        }
    }
}
