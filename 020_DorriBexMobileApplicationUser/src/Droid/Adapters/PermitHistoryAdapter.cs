/*
 * Shows a history list of permits. Each row carries the permit's number, name, site, a localised
 * status, and start and end dates formatted relative to a reference date. The adapter hands its
 * reference date, its localisation repository and its private OnItemClicked method to every holder
 * it creates. A tap anywhere on a row makes the holder report the position it was last bound to.
 * OnItemClicked then maps that position to a PermitDO with Item_Get and raises the caller's
 * EventHandler<PermitDO>, forwarding the holder as sender.
 */
using System;

using Android.Graphics;
using Android.OS;
using Android.Views;
using Android.Widget;

using AndroidX.ConstraintLayout.Widget;
using AndroidX.RecyclerView.Widget;

using NodaTime;

using DorriBex.Mobile.Application.User.Common;
using DorriBex.Mobile.Application.User.Common.DAL.DO;
using DorriBex.Mobile.CommonLib.Droid.Adapters.Base;
using DorriBex.Mobile.CommonLib.Droid.Extensions;
using DorriBex.Mobile.CommonLib.Extensions;
using DorriBex.Mobile.CommonLib.Models;

namespace DorriBex.Mobile.Application.User.Droid.Adapters
{
    public class PermitHistoryAdapter : AdapterBase<PermitDO>
    {
        // ==============================================================================
        // PRIVATE PROPERTIES
        // ==============================================================================

        private readonly LocalDate _referenceDate;
        private readonly ILocalisationRepository _localisationRepository;

        /// <summary>
        /// Declared as a private event but assigned directly from the constructor argument, so it
        /// holds the handler passed there.
        /// </summary>
        private event EventHandler<PermitDO> _onItemClicked;

        // ==============================================================================
        // CONSTRUCTOR
        // ==============================================================================

        public PermitHistoryAdapter(EventHandler<PermitDO> onItemClicked, LocalDate referenceDate, ILocalisationRepository localisationRepository)
            : base()
        {
            // Fixed for the adapter's lifetime, so every holder formats its dates against this
            // same date.
            _referenceDate = referenceDate;
            _localisationRepository = localisationRepository;

            _onItemClicked = onItemClicked;
        }

        // ==============================================================================
        // LIFECYCLE METHODS
        // ==============================================================================

        public override void OnBindViewHolder(RecyclerView.ViewHolder holder, int position)
        {
            (holder as ViewHolderBase<PermitDO>)?.BindView(_items[position], position);
        }

        public override RecyclerView.ViewHolder OnCreateViewHolder(ViewGroup parent, int viewType)
        {
            // viewType is ignored; each holder gets the same reference date, repository and
            // position callback.
            return new PermitHistoryCellViewHolder(parent, _referenceDate, _localisationRepository, OnItemClicked);
        }

        // ==============================================================================
        // PRIVATE METHODS
        // ==============================================================================

        private void OnItemClicked(object sender, int pos)
        {
            // sender is the holder that was tapped. pos is that holder's last bound position,
            // which Item_Get turns into the PermitDO at that index.
            _onItemClicked(sender, Item_Get(pos));
        }

        #region View Holder Class

        private class PermitHistoryCellViewHolder : ViewHolderBase<PermitDO>
        {
            // ==============================================================================
            // PRIVATE PROPERTIES
            // ==============================================================================

            private ConstraintLayout _itemconstraint;

            private TextView _icon;
            private TextView _numberLabel;
            private TextView _nameLabel;
            private TextView _siteLabel;
            private TextView _statusLabel;
            private TextView _dateFromLabel;
            private TextView _dateToLabel;

            private readonly LocalDate _referenceDate;
            private readonly ILocalisationRepository _localisationRepository;
            /// <summary>
            /// Refreshed on every BindView, so a recycled holder reports the row it currently
            /// shows.
            /// </summary>
            private int _position;
            private readonly EventHandler<int> _onItemClicked;

            // ==============================================================================
            // PRIVATE METHODS
            // ==============================================================================

            private void LoadViews()
            {
                // Fixed numeric ids. The layout must contain views of these types at these ids, or
                // the fields that BindView writes to stay null.
                _itemconstraint = ItemView.FindViewById<ConstraintLayout>(2131296838);
                _icon = ItemView.FindViewById<TextView>(2131296386);
                _numberLabel = ItemView.FindViewById<TextView>(2131296424);
                _nameLabel = ItemView.FindViewById<TextView>(2131296420);
                _siteLabel = ItemView.FindViewById<TextView>(2131296463);
                _statusLabel = ItemView.FindViewById<TextView>(2131296471);
                _dateFromLabel = ItemView.FindViewById<TextView>(2131296354);
                _dateToLabel = ItemView.FindViewById<TextView>(2131296357);
            }

            // ==============================================================================
            // CONSTRUCTOR
            // ==============================================================================

            public PermitHistoryCellViewHolder(ViewGroup parent, LocalDate referenceDate, ILocalisationRepository localisationRepository, EventHandler<int> onItemClicked)
                : base(LayoutInflater.From(parent.Context).Inflate(LayoutResource, parent, false))
            {
                _localisationRepository = localisationRepository;
                _onItemClicked = onItemClicked;
                _referenceDate = referenceDate;

                // Runs after the injected values are stored and before any BindView can use the
                // fields.
                LoadViews();
            }

            // ==============================================================================
            // PUBLIC METHODS
            // ==============================================================================

            public override void BindView(PermitDO item, int position)
            {
                _position = position;

                // A null permit number shows as empty text rather than as null.
                _numberLabel.Text = item.Number ?? "";

                // The start and end dates are formatted independently with NiceDate, against the
                // shared reference date and the session date format. A date with no value clears
                // its label, so a recycled row shows no old date.
                if (item.StartDateLocal.HasValue)
                {
                    _dateFromLabel.Text = item.StartDateLocal.Value.NiceDate(_referenceDate, _localisationRepository.Session_Date_Format, _localisationRepository);
                }
                else
                {
                    _dateFromLabel.Text = "";
                }

                if (item.EndDateLocal.HasValue)
                {
                    _dateToLabel.Text = item.EndDateLocal.Value.NiceDate(_referenceDate, _localisationRepository.Session_Date_Format, _localisationRepository);
                }
                else
                {
                    _dateToLabel.Text = "";
                }

                _nameLabel.Text = item.Name;
                _siteLabel.Text = item.SiteName;

                // Status codes map to labels: 4 and 7 both show the approved text, 9 rejected, 3
                // awaiting approval, 12 cancelled and 11 expired. Any other value, for example 5,
                // reaches the processing text in the last branch. Every path sets the label, so
                // recycling leaves no stale status.
                if (item.Status == 4)
                {
                    _statusLabel.Text = _localisationRepository.Permit_Status_Approved;
                }
                else if (item.Status == 7) // Approved
                {
                    _statusLabel.Text = _localisationRepository.Permit_Status_Approved;
                }
                else if (item.Status == 9) // Rejected
                {
                    _statusLabel.Text = _localisationRepository.Permit_Status_Rejected;
                }
                else if (item.Status == 3) // Awaiting Approval
                {
                    _statusLabel.Text = _localisationRepository.Permit_Status_Awaiting_Approval;
                }
                else if (item.Status == 12) // Canceled
                {
                    _statusLabel.Text = _localisationRepository.Permit_Status_Cancelled;
                }

                else if (item.Status == 11) // Expired
                {
                    _statusLabel.Text = _localisationRepository.Permit_Status_Expired;
                }
                else
                {
                    _statusLabel.Text = _localisationRepository.Permit_Status_Processing;
                }
            }

            public override void OnViewAttachedToWindow()
            {
                // Unlike the payment list, the whole row is clickable here. The subscribe and the
                // unsubscribe in OnViewDetachedFromWindow must stay paired.
                ItemView.Click += _itemClick;
            }

            public override void OnViewDetachedFromWindow()
            {
                ItemView.Click -= _itemClick;
            }

            private void _itemClick(object sender, EventArgs e)
            {
                // Reports this holder and its stored position; the adapter then resolves the
                // permit and raises the caller's handler.
                _onItemClicked?.Invoke(this, _position);
            }

            // ==============================================================================
            // PUBLIC PROPERTIES
            // ==============================================================================

            public new static int LayoutResource = Resource.Layout.item_permit_history;
        }
        #endregion
    }
}
