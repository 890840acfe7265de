/*
 * Shows a list of BookingDO records as RecyclerView rows and reports a row tap to the owner as the
 * tapped BookingDO. OnCreateViewHolder builds one BookingHistoryCellViewHolder per row view and
 * passes it the reference date, the localisation repository and a position-based click callback.
 * OnBindViewHolder fills that holder from _items. On a tap, the holder reports its last bound
 * position, and the adapter resolves it through Item_Get before raising the constructor's handler.
 */
using System;
using NodaTime;
using Android.Text;
using Android.Util;
using Android.Views;
using Android.Widget;
using AndroidX.ConstraintLayout.Widget;
using AndroidX.RecyclerView.Widget;
using DorriBex.Mobile.Application.User.Common.DAL.DO;
using DorriBex.Mobile.CommonLib.Droid.Adapters.Base;
using DorriBex.Mobile.CommonLib.Extensions;
using DorriBex.Mobile.Application.User.Common;

namespace DorriBex.Mobile.Application.User.Droid.Adapters
{
    using CommonLib = DorriBex.Mobile.CommonLib;
    public class BookingHistoryAdapter : AdapterBase<BookingDO>
    {
        private readonly LocalDate _referenceDate;
        private readonly ILocalisationRepository _localisationRepository;
        /// <summary>
        /// Set once from the constructor and invoked without a null check, so the handler passed in
        /// must be non-null for taps to work.
        /// </summary>
        private event EventHandler<BookingDO> _onItemClicked;

        public BookingHistoryAdapter(EventHandler<BookingDO> onItemClicked, LocalDate referenceDate, ILocalisationRepository localisationRepository)
        {
            _referenceDate = referenceDate;
            _localisationRepository = localisationRepository;
            _onItemClicked = onItemClicked;

        }

        public override void OnBindViewHolder(RecyclerView.ViewHolder holder, int position)
        {
            // Only ViewHolderBase<BookingDO> holders are bound. Every holder that
            // OnCreateViewHolder returns is of that kind.
            if (holder is CommonLib.Droid.Adapters.Base.AdapterBase<BookingDO>.ViewHolderBase<BookingDO> h)
            {
                h.BindView(_items[position], position);
            }
        }

        public override RecyclerView.ViewHolder OnCreateViewHolder(ViewGroup parent, int viewType)
        {
            // All rows share one layout, so viewType plays no part in choosing the holder.
            var viewHolder = new BookingHistoryCellViewHolder(parent, _referenceDate, _localisationRepository, OnItemClicked);
            return viewHolder;
        }

        private void OnItemClicked(object sender, int pos)
        {
            // Turns the holder's bound position into the booking currently at that index in the
            // adapter.
            _onItemClicked.Invoke(sender, Item_Get(pos));
        }

        private class BookingHistoryCellViewHolder : ViewHolderBase<BookingDO>
        {
            private ConstraintLayout _itemconstraint;
            private TextView _icon;
            private TextView _numberLabel;
            private TextView _nameLabel;
            private TextView _siteLabel;
            private TextView _statusLabel;
            private TextView _timeFromLabel;
            private TextView _timeToLabel;
            private TextView _dateFromLabel;
            private TextView _dateToLabel;
            /// <summary>
            /// The row layout that each holder of this class inflates in its constructor.
            /// </summary>
            public static int LayoutResource = Resource.Layout.viewholder_bookinghistory;
            private readonly LocalDate _referenceDate;
            private readonly ILocalisationRepository _localisationRepository;
            private readonly EventHandler<int> _onItemClicked;
            private int _position;

            private void LoadViews()
            {
                _itemconstraint = ItemView.FindViewById<ConstraintLayout>(Resource.Id.itemconstraint);

                _icon = ItemView.FindViewById<TextView>(Resource.Id.icon);
                _numberLabel = ItemView.FindViewById<TextView>(Resource.Id.number_label);
                _nameLabel = ItemView.FindViewById<TextView>(Resource.Id.name_label);
                _siteLabel = ItemView.FindViewById<TextView>(Resource.Id.site_label);
                _statusLabel = ItemView.FindViewById<TextView>(Resource.Id.status_label);
                _timeFromLabel = ItemView.FindViewById<TextView>(Resource.Id.timefrom_label);
                _timeToLabel = ItemView.FindViewById<TextView>(Resource.Id.timeto_label);
                _dateFromLabel = ItemView.FindViewById<TextView>(Resource.Id.datefrom_label);
                _dateToLabel = ItemView.FindViewById<TextView>(Resource.Id.dateto_label);
            }

            /// <summary>
            /// Inflates without attaching to parent because RecyclerView attaches rows itself. The
            /// view fields are looked up once here and reused on every later bind.
            /// </summary>
            public BookingHistoryCellViewHolder(ViewGroup parent, LocalDate referenceDate, ILocalisationRepository localisationRepository, EventHandler<int> onItemClicked) : base(LayoutInflater.From(parent.Context)?.Inflate(LayoutResource, parent, false))
            {
                _localisationRepository = localisationRepository;
                _onItemClicked = onItemClicked;
                _referenceDate = referenceDate;
                LoadViews();
            }

            public override void BindView(BookingDO item, int position)
            {
                // The stored position is what _itemClick reports when the row is tapped.
                _position = position;

                _numberLabel.Text = item.BookingNumber;
                _nameLabel.Text = item.FormName;
                _siteLabel.Text = item.Location;
                // Start and end each get their own date label and time label. The dates go through
                // NiceDate against the adapter's reference date, and the times use the
                // repository's Time_Format pattern. The *Local values are used as they are, with
                // no time-zone conversion here.
                _dateFromLabel.Text = item.StartTimeLocal.Date.NiceDate(_referenceDate, _localisationRepository.Session_Date_Format, _localisationRepository);
                _timeFromLabel.Text = item.StartTimeLocal.TimeOfDay.ToString(_localisationRepository.Time_Format, null);
                _dateToLabel.Text = item.EndTimeLocal.Date.NiceDate(_referenceDate, _localisationRepository.Session_Date_Format, _localisationRepository);
                _timeToLabel.Text = item.EndTimeLocal.TimeOfDay.ToString(_localisationRepository.Time_Format, null);

                // Status is stored as a long, so each enum member is cast before the comparison.
                // Each recognised status selects a localised label, and BOOKING_IN_USED shows the
                // awaiting-approval text.
                if (item.Status == (long)CommonLib.Models.Enumerations.UnifiedBookingStatusEnum.BOOKING_APPROVED)
                {
                    _statusLabel.Text = _localisationRepository.Booking_Status_Approved;
                }
                else if (item.Status == (long)CommonLib.Models.Enumerations.UnifiedBookingStatusEnum.BOOKING_REJECTED)
                {
                    _statusLabel.Text = _localisationRepository.Booking_Status_Rejected;
                }
                else if (item.Status == (long)CommonLib.Models.Enumerations.UnifiedBookingStatusEnum.BOOKING_USED)
                {
                    _statusLabel.Text = _localisationRepository.Booking_Status_Used;
                }
                else if (item.Status == (long)CommonLib.Models.Enumerations.UnifiedBookingStatusEnum.BOOKING_IN_USED)
                {
                    _statusLabel.Text = _localisationRepository.Booking_Status_Awaiting_Approval;
                }
                else if (item.Status == (long)CommonLib.Models.Enumerations.UnifiedBookingStatusEnum.BOOKING_CANCELLED)
                {
                    _statusLabel.Text = _localisationRepository.Booking_Status_Cancelled;
                }
            }

            public override void OnViewAttachedToWindow()
            {
                // The Click subscription exists only between attach and detach, so a holder that
                // is recycled and reattached keeps a single handler.
                ItemView.Click += _itemClick;
            }

            public override void OnViewDetachedFromWindow()
            {
                ItemView.Click -= _itemClick;
            }

            private void _itemClick(object sender, EventArgs e)
            {
                // The null-conditional call means a holder built without a callback ignores taps.
                _onItemClicked?.Invoke(this, _position);
            }

        }
    }
}
