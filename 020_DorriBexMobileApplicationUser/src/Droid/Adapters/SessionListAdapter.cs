/*
 * Shows SessionModel items in a RecyclerView with two row layouts: a plain row with entry and exit
 * times and dates, and a live countdown row for on-street sessions whose exit time is not yet ten
 * minutes past. GetItemViewType picks the layout from the clock on every call, and
 * OnCreateViewHolder builds the matching holder. Both OnBindViewHolder overloads then bind that
 * holder under a lock on the item list. While the adapter is attached, a one-second timer posts to
 * the UI thread. It marks countdown rows as changed with a payload, and rows that have just left
 * the countdown type as changed in full. Holders report taps as a position, which the adapter
 * turns back into its SessionModel for the click handler passed in.
 */
using System;
using System.Collections.Generic;
using System.Timers;
using Timer = System.Timers.Timer;
using Barrier = AndroidX.ConstraintLayout.Widget.Barrier;
using Android.Views;
using Android.Widget;
using AndroidX.ConstraintLayout.Widget;
using AndroidX.RecyclerView.Widget;
using NodaTime;
using DorriBex.Mobile.Application.User.Common;
using DorriBex.Mobile.Application.User.Common.Models.Session;
using DorriBex.Mobile.CommonLib.Abstractions.Interfaces;
using DorriBex.Mobile.CommonLib.Droid.Adapters.Base;
using DorriBex.Mobile.CommonLib.Droid.Extensions;
using DorriBex.Mobile.CommonLib.Extensions;
using DorriBex.Mobile.CommonLib.Interfaces;


namespace DorriBex.Mobile.Application.User.Droid.Adapters
{
    /// <summary>
    /// The item list, Item_Get and the notify calls are not declared here; this class adds the
    /// view-type choice, the refresh timer and the two holders.
    /// </summary>
    public class SessionListAdapter:
        AdapterBase<SessionModel>
    {
        /// <summary>
        /// Read on every GetItemViewType call and handed to each holder, so the layout choice and
        /// the countdown use one time source.
        /// </summary>
        private readonly IClock _clock;
        /// <summary>
        /// Used to move timer ticks onto the UI thread before the adapter is touched, since
        /// System.Timers.Timer raises Elapsed on a thread-pool thread.
        /// </summary>
        private readonly IThreadManager _threadManager;
        private readonly ILocalisationRepository _localisationRepository;
        /// <summary>
        /// Both are set only between OnAttachedToRecyclerView and OnDetachedFromRecyclerView and
        /// are null otherwise.
        /// </summary>
        private Timer? _refreshTimer;
        private RecyclerView? _recyclerView;

        /// <summary>
        /// Raised with the SessionModel of the tapped row; set once in the constructor.
        /// </summary>
        event EventHandler<SessionModel> _onItemClicked;

        public SessionListAdapter(
            EventHandler<SessionModel> onItemClicked,
            ILocalisationRepository localisationRepository,
            IClock clock,
            IThreadManager threadManager)
        {
            _clock = clock;
            _threadManager = threadManager;
            _localisationRepository = localisationRepository;
            _onItemClicked = onItemClicked;
        }

        /// <summary>
        /// Payload overload, reached by the timer's partial updates. The payload is not inspected:
        /// the holder is rebound in full from _items, and then the base overload runs outside the
        /// lock.
        /// </summary>
        public override void OnBindViewHolder(RecyclerView.ViewHolder holder, int position, IList<Java.Lang.Object> payloads)
        {
            // The lock is on the list object itself, so it only excludes other code that locks the
            // same object.
            lock (_items)
            {
                // The holder's own type decides which BindView runs, so a holder always gets the
                // binding for the layout it inflated.
                if (holder is SessionListCellViewHolder sessionListCellViewHolder)
                {
                    sessionListCellViewHolder.BindView(_items[position], position);
                }

                if (holder is SessionZonedCurrentCellViewHolder sessionZonedCurrentCellViewHolder)
                {
                    sessionZonedCurrentCellViewHolder.BindView(_items[position], position);
                }
            }

            base.OnBindViewHolder(holder, position, payloads);
        }

        /// <summary>
        /// Plain bind used for new rows and full changes; it binds the same way as the payload
        /// overload but has no base call.
        /// </summary>
        public override void OnBindViewHolder(RecyclerView.ViewHolder holder, int position)
        {
            lock (_items)
            {
                if (holder is SessionListCellViewHolder sessionListCellViewHolder)
                {
                    sessionListCellViewHolder.BindView(_items[position], position);
                }

                if (holder is SessionZonedCurrentCellViewHolder sessionZonedCurrentCellViewHolder)
                {
                    sessionZonedCurrentCellViewHolder.BindView(_items[position], position);
                }
            }
        }

        /// <summary>
        /// viewType is the number from GetItemViewType: 1 builds the plain row and 2 the countdown
        /// row. Any other number returns null, but GetItemViewType only returns 1 or 2.
        /// </summary>
        public override RecyclerView.ViewHolder? OnCreateViewHolder(ViewGroup parent, int viewType)
        {
            if (viewType == 1)
            {
                // Both holders get OnItemClicked, so taps come back through the adapter as a
                // position.
                return new SessionListCellViewHolder(parent, OnItemClicked, _localisationRepository, _clock);
            }
            if (viewType == 2)
            {
                return new SessionZonedCurrentCellViewHolder(parent, OnItemClicked, _clock, _localisationRepository);
            }

            return null;
        }

        /// <summary>
        /// The result depends on the current time, so one item can change type between calls; the
        /// timer relies on this to move a row back to the plain layout.
        /// </summary>
        public override int GetItemViewType(int position)
        {
            SessionModel item = Item_Get(position);
            // The cutoff is now minus ten minutes. Example: at 12:00 the cutoff is 11:50, so an
            // on-street session ending at 11:55 is type 2. One ending at 11:50 or 11:49 is type 1.
            LocalDateTime tenMins = _clock.LocalDateTime().Minus(Period.FromMinutes(10));

            // ExitTimeLocal is checked for null first, so every type-2 row has an exit time, and
            // the countdown holder reads it without a check.
            if (item.OnStreet && item.ExitTimeLocal != null && item.ExitTimeLocal > tenMins)
            {
                return 2;
            }
            else
            {
                return 1;
            }
        }

        /// <summary>
        /// Holders pass the position from their last bind; Item_Get maps it back to the item, and
        /// the holder is passed on as the sender.
        /// </summary>
        private void OnItemClicked(object sender, int pos)
        {
            _onItemClicked(sender, Item_Get(pos));
        }

        /// <summary>
        /// A new timer is made on each attach and fires every 1000 ms. That sets both the
        /// countdown's one-second resolution and the blink rate of expired rows.
        /// </summary>
        public override void OnAttachedToRecyclerView(RecyclerView recyclerView)
        {
            base.OnAttachedToRecyclerView(recyclerView);
            // Kept so each tick can look up which holder currently shows a row.
            _recyclerView = recyclerView;
            _refreshTimer = new Timer();
            _refreshTimer.Elapsed += _refreshTimer_Elapsed;
            _refreshTimer.Interval = 1000;
            _refreshTimer.Start();
        }

        public override void OnDetachedFromRecyclerView(RecyclerView recyclerView)
        {
            // The timer is stopped and its handler removed before the reference is dropped; a
            // later attach builds a fresh one.
            if (_refreshTimer != null)
            {
                _refreshTimer.Stop();
                _refreshTimer.Elapsed -= _refreshTimer_Elapsed;
                _refreshTimer = null;
            }

            // A tick already posted to the UI thread after this point finds no holder for any row,
            // because the lookup goes through a null-conditional on _recyclerView.
            _recyclerView = null;
            base.OnDetachedFromRecyclerView(recyclerView);
        }

        /// <summary>
        /// Each tick re-asks GetItemViewType for every row. A row whose type has just changed, for
        /// example ten minutes after expiry, is changed in full while a countdown holder still
        /// shows it, so it switches to the plain layout.
        /// </summary>
        private void _refreshTimer_Elapsed(object sender, ElapsedEventArgs e)
        {
            // The whole scan, including _items.Count and the notify calls, is posted to the UI
            // thread, because Elapsed runs off it.
            _threadManager.RunOnUiThread(() =>
            {
                for (int i = 0; i < _items.Count; i++)
                {
                    // GetItemViewType is asked again with the current time, so each row's type is
                    // decided afresh every second.
                    if (GetItemViewType(i) == 2)
                    {
                        // A non-null payload marks a partial change. RecyclerView can then rebind
                        // the same holder in place through the payload overload, which redraws the
                        // countdown.
                        NotifyItemChanged(i, new Payload());
                    }
                    else if (_recyclerView?.FindViewHolderForAdapterPosition(i) is SessionZonedCurrentCellViewHolder)
                    {
                        // The row has just left the countdown type: a full change swaps in the
                        // plain layout.
                        NotifyItemChanged(i);
                    }
                }
            });
        }

        /// <summary>
        /// Plain row for view type 1. It shows the site, start and end times, one or two dates, and
        /// an on-street, off-street or error colour.
        /// </summary>
        class SessionListCellViewHolder:
            ViewHolderBase<SessionModel>
        {
            /// <summary>
            /// Views are looked up once in LoadViews and reused each time the holder is rebound.
            /// </summary>
            ConstraintLayout _itemconstraint;
            View _colorView;
            TextView _icon;
            TextView _accelerator;
            TextView _siteValue;
            TextView _startHeading;
            TextView _startValue;
            TextView _endHeading;
            TextView _endValue;
            TextView _clock;
            TextView _dateStartValue;
            TextView _dateEndValue;
            TextView _dateValue;
            Barrier _barrier;
            TextView _errorValue;

            /// <summary>
            /// Layout inflated for this row type in the constructor.
            /// </summary>
            public static int LayoutResource = Resource.Layout.listitem_session;
            /// <summary>
            /// Named _systemClock because _clock in this holder is the TextView shown while a
            /// session has no exit time.
            /// </summary>
            readonly IClock _systemClock;
            readonly ILocalisationRepository _localisationRepository;

            /// <summary>
            /// Each lookup is marked non-null with !, so every id must exist in listitem_session,
            /// or binding will hit a null view.
            /// </summary>
            private void LoadViews()
            {
                _itemconstraint = ItemView.FindViewById<ConstraintLayout>(Resource.Id.listitem_session_constraint)!;
                _colorView = ItemView.FindViewById<View>(Resource.Id.listitem_session_invalidview)!;
                _icon = ItemView.FindViewById<TextView>(Resource.Id.listitem_session_icon)!;
                _accelerator = ItemView.FindViewById<TextView>(Resource.Id.listitem_session_accelerator)!;
                _siteValue = ItemView.FindViewById<TextView>(Resource.Id.listitem_session_sitevalue)!;
                _startHeading = ItemView.FindViewById<TextView>(Resource.Id.listitem_session_startHeading)!;
                _startValue = ItemView.FindViewById<TextView>(Resource.Id.listitem_session_startvalue)!;
                _endHeading = ItemView.FindViewById<TextView>(Resource.Id.listitem_session_endHeading)!;
                _endValue = ItemView.FindViewById<TextView>(Resource.Id.listitem_session_endvalue)!;
                _clock = ItemView.FindViewById<TextView>(Resource.Id.listitem_session_clock)!;
                _dateStartValue = ItemView.FindViewById<TextView>(Resource.Id.listitem_session_date_startvalue)!;
                _dateEndValue = ItemView.FindViewById<TextView>(Resource.Id.listitem_session_date_endvalue)!;
                _dateValue = ItemView.FindViewById<TextView>(Resource.Id.listitem_session_datevalue)!;
                _barrier = ItemView.FindViewById<Barrier>(Resource.Id.listitem_session_barrier)!;
                _errorValue = ItemView.FindViewById<TextView>(Resource.Id.listitem_session_error)!;
            }

            /// <summary>
            /// Inflates the layout into the parent without attaching it, because RecyclerView adds
            /// item views itself. LoadViews has to run after the base constructor has set ItemView.
            /// </summary>
            public SessionListCellViewHolder(
                ViewGroup parent,
                EventHandler<int> onItemClicked,
                ILocalisationRepository localisationRepository,
                IClock clock)
                : base(LayoutInflater.From(parent.Context)?.Inflate(LayoutResource, parent, false))
            {
                _systemClock = clock;
                _localisationRepository = localisationRepository;
                LoadViews();
                _onItemClicked = onItemClicked;
            }

            event EventHandler<int> _onItemClicked;
            /// <summary>
            /// Position stored by the last BindView and reported on tap.
            /// </summary>
            int _position;

            /// <summary>
            /// Every view whose text, colour or visibility can vary is set on each bind, since a
            /// recycled holder keeps whatever the previous item left.
            /// </summary>
            public override void BindView(SessionModel item, int position)
            {
                // Today's date is passed to NiceDate as the reference day for formatting the
                // session dates.
                var today = _systemClock.LocalDateTime().Date;

                _position = position;

                _siteValue.Text = item.SiteName;
                _startHeading.Text = _localisationRepository.Session_StartHeading;
                // Only the time of day goes here; the date is written to the date views below.
                _startValue.Text = item.EntryTimeLocal.TimeOfDay.ToString(_localisationRepository.Time_Format, null);

                // With no exit time, the end texts are cleared and the clock view is shown in
                // their place.
                if (item.ExitTimeLocal != null)
                {
                    _endHeading.Text = _localisationRepository.Session_EndHeading;
                    _endValue.Text = item.ExitTimeLocal.Value.TimeOfDay.ToString(_localisationRepository.Time_Format, null);
                    _clock.Visibility = ViewStates.Gone;
                }
                else
                {
                    _endHeading.Text = "";
                    _endValue.Text = "";
                    _clock.Visibility = ViewStates.Visible;
                }

                // SameDay shows one shared date. Otherwise start and end dates are shown
                // separately, with an empty end date while there is no exit time.
                if (item.SameDay)
                {
                    _dateStartValue.Visibility = ViewStates.Gone;
                    _dateEndValue.Visibility = ViewStates.Gone;
                    _dateValue.Visibility = ViewStates.Visible;
                    _dateValue.Text = item.EntryTimeLocal.Date.NiceDate(today, _localisationRepository.Session_Date_Format, _localisationRepository);
                }
                else
                {
                    _dateStartValue.Visibility = ViewStates.Visible;
                    _dateEndValue.Visibility = ViewStates.Visible;
                    _dateValue.Visibility = ViewStates.Gone;
                    _dateStartValue.Text = item.EntryTimeLocal.Date.NiceDate(today, _localisationRepository.Session_Date_Format, _localisationRepository);
                    
                    if(item.ExitTimeLocal != null)
                    {
                        _dateEndValue.Text = item.ExitTimeLocal.Value.Date.NiceDate(today, _localisationRepository.Session_Date_Format, _localisationRepository);
                    }
                    else
                    {
                        _dateEndValue.Text = "";
                    }
                }

                // Hidden first so that a recycled holder doesn't keep a previous item's error.
                _errorValue.Visibility = ViewStates.Gone;
            
                // OnStreet picks the colours and icon glyph. An error message, checked below, then
                // overrides the background and icon colour but keeps the glyph.
                if (item.OnStreet)
                {
                    _colorView.SetBackgroundColor_FromResource(Resource.Color.session_cell_onstreet);
                    _icon.SetTextColor_FromResource(Resource.Color.session_cell_onstreet_fg);
                    _icon.Text = "K";
                }
                else
                {
                    _colorView.SetBackgroundColor_FromResource(Resource.Color.session_cell_offstreet);
                    _icon.SetTextColor_FromResource(Resource.Color.session_cell_offstreet_fg);
                    _icon.Text = "U";
                }
            
                // Null and empty messages both count as no error.
                if (!String.IsNullOrEmpty(item.ErrorMessage))
                {
                    _colorView.SetBackgroundColor_FromResource(Resource.Color.session_cell_error);
                    _icon.SetTextColor_FromResource(Resource.Color.session_cell_error_fg);
                    _errorValue.Visibility = ViewStates.Visible;
                    _errorValue.Text = item.ErrorMessage;
                }
            }
        
            /// <summary>
            /// Click is hooked on attach and unhooked on detach, so a holder that is recycled and
            /// attached again has only one handler.
            /// </summary>
            public override void OnViewAttachedToWindow()
            {
                ItemView.Click += _itemClick;
            }

            public override void OnViewDetachedFromWindow()
            {
                ItemView.Click -= _itemClick;
            }

            /// <summary>
            /// The sender passed on is the holder, not the clicked view.
            /// </summary>
            void _itemClick(object? sender, EventArgs e)
            {
                _onItemClicked?.Invoke(this, _position);
            }
        }

        /// <summary>
        /// Countdown row for view type 2: on-street sessions up to ten minutes past their exit
        /// time. It shows the plate, site name and a per-digit timer of hours, minutes and seconds.
        /// </summary>
        class SessionZonedCurrentCellViewHolder :
            ViewHolderBase<SessionModel>
        {
            ConstraintLayout _itemconstraint;
            View _colorView;
            TextView _icon;
            TextView _accelerator;
            TextView _zone;
            TextView _plate;
            TextView _expireHeading;
            /// <summary>
            /// One TextView per digit, plus two pads: the left one holds "-" once the session has
            /// expired, and the right one holds "+" when the time exceeds 99 hours.
            /// </summary>
            TextView _timeValuePadLeft;
            TextView _timeValueHourTen;
            TextView _timeValueHourOne;
            TextView _timeValueSep1;
            TextView _timeValueMinuteTen;
            TextView _timeValueMinuteOne;
            TextView _timeValueSep2;
            TextView _timeValueSecondTen;
            TextView _timeValueSecondOne;
            TextView _timeValuePadRight;

            public static int LayoutResource = Resource.Layout.listitem_session2;
            readonly IClock _systemClock;
            readonly ILocalisationRepository _localisationRepository;

            private void LoadViews()
            {
                _itemconstraint = ItemView.FindViewById<ConstraintLayout>(Resource.Id.listitem_session_constraint)!;
                _colorView = ItemView.FindViewById<View>(Resource.Id.listitem_session_invalidview)!;
                _icon = ItemView.FindViewById<TextView>(Resource.Id.listitem_session_icon)!;
                _accelerator = ItemView.FindViewById<TextView>(Resource.Id.listitem_session_accelerator)!;
                _zone = ItemView.FindViewById<TextView>(Resource.Id.listitem_session_zone)!;
                _plate = ItemView.FindViewById<TextView>(Resource.Id.listitem_session_plate)!;
                _expireHeading = ItemView.FindViewById<TextView>(Resource.Id.listitem_session_expire_heading)!;
                _timeValuePadLeft = ItemView.FindViewById<TextView>(Resource.Id.listitem_session_expire_padleft)!;
                _timeValueHourTen = ItemView.FindViewById<TextView>(Resource.Id.listitem_session_expire_hour_ten)!;
                _timeValueHourOne = ItemView.FindViewById<TextView>(Resource.Id.listitem_session_expire_hour_one)!;
                _timeValueSep1 = ItemView.FindViewById<TextView>(Resource.Id.listitem_session_expire_sep1)!;
                _timeValueMinuteTen = ItemView.FindViewById<TextView>(Resource.Id.listitem_session_expire_minute_ten)!;
                _timeValueMinuteOne = ItemView.FindViewById<TextView>(Resource.Id.listitem_session_expire_minute_one)!;
                _timeValueSep2 = ItemView.FindViewById<TextView>(Resource.Id.listitem_session_expire_sep2)!;
                _timeValueSecondTen = ItemView.FindViewById<TextView>(Resource.Id.listitem_session_expire_second_ten)!;
                _timeValueSecondOne = ItemView.FindViewById<TextView>(Resource.Id.listitem_session_expire_second_one)!;
                _timeValuePadRight = ItemView.FindViewById<TextView>(Resource.Id.listitem_session_expire_padright)!;
            }

            public SessionZonedCurrentCellViewHolder(
                ViewGroup parent,
                EventHandler<int> onItemClicked,
                IClock clock,
                ILocalisationRepository localisationRepository)
                : base(LayoutInflater.From(parent.Context)?.Inflate(LayoutResource, parent, false))
            {
                _systemClock=clock;
                _localisationRepository = localisationRepository;
                LoadViews();
                _onItemClicked=onItemClicked;
            }

            event EventHandler<int> _onItemClicked;
            int _position;

            /// <summary>
            /// Redrawn every second by the timer; now is read once so that all digits and colours
            /// come from the same instant.
            /// </summary>
            public override void BindView(SessionModel item, int position)
            {
                LocalDateTime now = _systemClock.LocalDateTime();

                _position=position;

                _plate.Text = item.LicencePlate;
                _zone.Text = item.SiteName;
                _icon.Text = "K";

                // delta gives the split into days, hours, minutes and seconds. deltaSec is the
                // whole difference in seconds and alone decides the sign and colour bands.
                // ExitTimeLocal.Value is read unchecked because only rows with an exit time get
                // this holder.
                var delta = Period.Between(now, item.ExitTimeLocal.Value);
                var deltaSec = Period.Between(now, item.ExitTimeLocal.Value, PeriodUnits.Seconds).Seconds;

                // Once the exit time has passed, delta is taken the other way round so that its
                // parts are positive; the sign is shown by the "-" pad instead.
                if (deltaSec < 0) delta = Period.Between(item.ExitTimeLocal.Value, now);

                // Days are folded into hours. Example: 1 day 3 h gives 27.
                long deltaHour = delta.Hours + (delta.Days * 24);

                // Above 99 hours the hour no longer fits in two digits, so every digit shows 9 and
                // the right pad shows "+".
                if (deltaHour > 99)
                {
                    _timeValueHourOne.Text = "9";
                    _timeValueHourTen.Text = "9";
                    
                    _timeValueMinuteOne.Text = "9";
                    _timeValueMinuteTen.Text = "9";
                    
                    _timeValueSecondOne.Text = "9";
                    _timeValueSecondTen.Text = "9";

                    _timeValuePadRight.Text = "+";
                }
                else
                {
                    _timeValuePadRight.Text = "";

                    // Each field is split into tens and ones by remainder and division by ten.
                    // Example: exit 14:30:00 and now 13:05:20 give 1 h 24 min 40 s and deltaSec
                    // 5080, so the digits read 0,1 then 2,4 then 4,0.
                    long hourOne = deltaHour % 10;
                    long hourTen = ((deltaHour - hourOne) / 10);

                    _timeValueHourOne.Text = hourOne.ToString();
                    _timeValueHourTen.Text = hourTen.ToString();

                    long minuteOne = delta.Minutes % 10;
                    long minuteTen = ((delta.Minutes - minuteOne) / 10);
                
                    _timeValueMinuteOne.Text = minuteOne.ToString();
                    _timeValueMinuteTen.Text = minuteTen.ToString();

                    long secondOne = (delta.Seconds % 10);
                    long secondTen = ((delta.Seconds - secondOne) / 10);

                    _timeValueSecondOne.Text = secondOne.ToString();
                    _timeValueSecondTen.Text = secondTen.ToString();
                }

                // Expired: the heading and the "-" pad show it, and the digits alternate colour
                // each second.
                if (deltaSec < 0)
                {
                    _expireHeading.Text = _localisationRepository.SessionCell_Expired;
                    _timeValuePadLeft.Text = "-";

                    _expireHeading.SetTextColor_FromResource(Resource.Color.session_cell2_expired_fg_color);

                    // deltaSec is negative here, and the C# remainder keeps the sign: -4 % 2 is 0
                    // and -3 % 2 is -1. Even seconds paint the error colours and odd seconds the
                    // default digit colour; odd seconds leave the background and icon as they
                    // were.
                    if (deltaSec % 2 == 0)
                    {
                        _colorView.SetBackgroundColor_FromResource(Resource.Color.session_cell_error);
                        _icon.SetTextColor_FromResource(Resource.Color.session_cell_error_fg);
                        _timeValuePadLeft.SetTextColor_FromResource(Resource.Color.session_cell2_expired_fg_color);
                        _timeValueHourTen.SetTextColor_FromResource(Resource.Color.session_cell2_expired_fg_color);
                        _timeValueHourOne.SetTextColor_FromResource(Resource.Color.session_cell2_expired_fg_color);
                        _timeValueMinuteTen.SetTextColor_FromResource(Resource.Color.session_cell2_expired_fg_color);
                        _timeValueMinuteOne.SetTextColor_FromResource(Resource.Color.session_cell2_expired_fg_color);
                        _timeValueSecondTen.SetTextColor_FromResource(Resource.Color.session_cell2_expired_fg_color);
                        _timeValueSecondOne.SetTextColor_FromResource(Resource.Color.session_cell2_expired_fg_color);
                        _timeValueSep1.SetTextColor_FromResource(Resource.Color.session_cell2_expired_fg_color);
                        _timeValueSep2.SetTextColor_FromResource(Resource.Color.session_cell2_expired_fg_color);
                    }
                    else
                    {
                        _timeValuePadLeft.SetTextColor_FromResource(Resource.Color.session_cell_default_fg);
                        _timeValueHourTen.SetTextColor_FromResource(Resource.Color.session_cell_default_fg);
                        _timeValueHourOne.SetTextColor_FromResource(Resource.Color.session_cell_default_fg);
                        _timeValueMinuteTen.SetTextColor_FromResource(Resource.Color.session_cell_default_fg);
                        _timeValueMinuteOne.SetTextColor_FromResource(Resource.Color.session_cell_default_fg);
                        _timeValueSecondTen.SetTextColor_FromResource(Resource.Color.session_cell_default_fg);
                        _timeValueSecondOne.SetTextColor_FromResource(Resource.Color.session_cell_default_fg);
                        _timeValueSep1.SetTextColor_FromResource(Resource.Color.session_cell_default_fg);
                        _timeValueSep2.SetTextColor_FromResource(Resource.Color.session_cell_default_fg);
                    }
                }
                else
                {
                    _expireHeading.SetTextColor_FromResource(Resource.Color.session_cell2_soonexpire_fg_color);
                    _expireHeading.Text = _localisationRepository.SessionCell_Expires_In;
                    _timeValuePadLeft.Text = "";

                    // Under 900 s (15 minutes) left: error background and all digits in the
                    // expired colour.
                    if (deltaSec < 900)
                    {
                        _expireHeading.SetTextColor_FromResource(Resource.Color.session_cell2_expired_fg_color);
                        _colorView.SetBackgroundColor_FromResource(Resource.Color.session_cell_error);
                        _icon.SetTextColor_FromResource(Resource.Color.session_cell_error_fg);
                        _timeValueHourTen.SetTextColor_FromResource(Resource.Color.session_cell2_expired_fg_color);
                        _timeValueHourOne.SetTextColor_FromResource(Resource.Color.session_cell2_expired_fg_color);
                        _timeValueMinuteTen.SetTextColor_FromResource(Resource.Color.session_cell2_expired_fg_color);
                        _timeValueMinuteOne.SetTextColor_FromResource(Resource.Color.session_cell2_expired_fg_color);
                        _timeValueSecondTen.SetTextColor_FromResource(Resource.Color.session_cell2_expired_fg_color);
                        _timeValueSecondOne.SetTextColor_FromResource(Resource.Color.session_cell2_expired_fg_color);
                        _timeValueSep1.SetTextColor_FromResource(Resource.Color.session_cell2_expired_fg_color);
                        _timeValueSep2.SetTextColor_FromResource(Resource.Color.session_cell2_expired_fg_color);
                    }
                    else
                    {
                        _expireHeading.SetTextColor_FromResource(Resource.Color.session_cell2_soonexpire_fg_color);
                        _colorView.SetBackgroundColor_FromResource(Resource.Color.session_cell_onstreet);
                        _icon.SetTextColor_FromResource(Resource.Color.session_cell_onstreet_fg);
                        _timeValueSep1.SetTextColor_FromResource(Resource.Color.session_cell_default_fg);
                        _timeValueSep2.SetTextColor_FromResource(Resource.Color.session_cell_default_fg);

                        // With an hour or more left, all digits use the soon-expire colour. Under
                        // an hour, the hour digits drop to the default colour while minutes and
                        // seconds keep the soon-expire colour. Example: deltaSec 5080 takes the
                        // first branch, 3000 the second.
                        if (deltaSec >= 3600)
                        {
                            _timeValueHourTen.SetTextColor_FromResource(Resource.Color.session_cell2_soonexpire_fg_color);
                            _timeValueHourOne.SetTextColor_FromResource(Resource.Color.session_cell2_soonexpire_fg_color);
                            _timeValueMinuteTen.SetTextColor_FromResource(Resource.Color.session_cell2_soonexpire_fg_color);
                            _timeValueMinuteOne.SetTextColor_FromResource(Resource.Color.session_cell2_soonexpire_fg_color);
                            _timeValueSecondTen.SetTextColor_FromResource(Resource.Color.session_cell2_soonexpire_fg_color);
                            _timeValueSecondOne.SetTextColor_FromResource(Resource.Color.session_cell2_soonexpire_fg_color);
                        }
                        else
                        {
                            _timeValueHourTen.SetTextColor_FromResource(Resource.Color.session_cell_default_fg);
                            _timeValueHourOne.SetTextColor_FromResource(Resource.Color.session_cell_default_fg);
                            _timeValueMinuteTen.SetTextColor_FromResource(Resource.Color.session_cell2_soonexpire_fg_color);
                            _timeValueMinuteOne.SetTextColor_FromResource(Resource.Color.session_cell2_soonexpire_fg_color);
                            _timeValueSecondTen.SetTextColor_FromResource(Resource.Color.session_cell2_soonexpire_fg_color);
                            _timeValueSecondOne.SetTextColor_FromResource(Resource.Color.session_cell2_soonexpire_fg_color);
                        }
                    }
                }
            }
        
            /// <summary>
            /// Same attach and detach hookup as the plain row, so each attached holder has one
            /// click handler.
            /// </summary>
            public override void OnViewAttachedToWindow()
            {
                ItemView.Click += _itemClick;
            }

            public override void OnViewDetachedFromWindow()
            {
                ItemView.Click -= _itemClick;
            }

            void _itemClick(object? sender, EventArgs e)
            {
                _onItemClicked?.Invoke(this, _position);
            }
        }

        /// <summary>
        /// Empty marker passed as the payload to NotifyItemChanged. Its content is never read; it
        /// only makes the change a partial one.
        /// </summary>
        class Payload : 
            Java.Lang.Object
        {
            public Payload()
                : base() { }
        }
    }
}
