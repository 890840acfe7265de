/*
 * Shows a list of AlertModel items as RecyclerView rows and reports a row tap to the owner as the
 * tapped AlertModel. OnCreateViewHolder builds an AlertCellViewHolder for each row view and passes
 * it the reference date, the localisation repository and the adapter's position-based click
 * callback. RecyclerView then calls OnBindViewHolder to fill that holder from _items. A tap raises
 * the holder's int callback with its last bound position. The adapter turns that position back
 * into an item through Item_Get and passes it to the handler given to the constructor.
 */
using System;
using NodaTime;
using NodaTime.Extensions;
using Android.Text;
using Android.Util;
using Android.Views;
using Android.Widget;
using AndroidX.ConstraintLayout.Widget;
using AndroidX.RecyclerView.Widget;
using DorriBex.Common.Mobile.Application.UserLib.Enumerations;
using DorriBex.Mobile.Application.User.Common.Models.Alert;
using DorriBex.Mobile.CommonLib.Droid.Adapters.Base;
using DorriBex.Mobile.CommonLib.Extensions;
using DorriBex.Mobile.Application.User.Common;

namespace DorriBex.Mobile.Application.User.Droid.Adapters
{
    using CommonLib = DorriBex.Mobile.CommonLib;
    public class AlertAdapter : AdapterBase<AlertModel>
    {
        /// <summary>
        /// NiceDate compares each alert's local date against this date when it builds the date
        /// text. The field is readonly, so a different reference date needs a new adapter.
        /// </summary>
        private readonly LocalDate _referenceDate;
        private readonly ILocalisationRepository _localisationRepository;
        /// <summary>
        /// Holds the single handler passed to the constructor. It is invoked without a null check,
        /// so the constructor must get a non-null handler or a row tap throws
        /// NullReferenceException.
        /// </summary>
        private event EventHandler<AlertModel> _onItemClicked;

        public AlertAdapter(LocalDate referenceDate, ILocalisationRepository localisationRepository, EventHandler<AlertModel> onItemClicked)
        {
            _onItemClicked = onItemClicked;
            _referenceDate = referenceDate;
            _localisationRepository = localisationRepository;
        }

        public override void OnBindViewHolder(RecyclerView.ViewHolder holder, int position)
        {
            // Only holders derived from ViewHolderBase<AlertModel> are bound, and any other holder
            // is left as it is. Every holder this adapter creates passes the check.
            if (holder is CommonLib.Droid.Adapters.Base.AdapterBase<AlertModel>.ViewHolderBase<AlertModel> h)
            {
                h.BindView(_items[position], position);
            }
        }

        public override RecyclerView.ViewHolder OnCreateViewHolder(ViewGroup parent, int viewType)
        {
            // viewType is ignored, so every row uses the same layout and holder class. The
            // adapter's OnItemClicked is passed as an int callback, so the holder only needs to
            // know its position.
            var viewHolder = new AlertCellViewHolder(parent, _referenceDate, _localisationRepository, OnItemClicked);
            return viewHolder;
        }

        private void OnItemClicked(object sender, int pos)
        {
            // Item_Get runs when the row is tapped, so the handler gets whatever item sits at the
            // holder's last bound position at that moment.
            _onItemClicked.Invoke(sender, Item_Get(pos));
        }

        private class AlertCellViewHolder : ViewHolderBase<AlertModel>
        {
            private ConstraintLayout _itemconstraint;

            private View _colorView;
            private TextView _icon;
            private TextView _accelerator;
            private TextView _headingLabel;
            private TextView _bodyLabel;
            private TextView _dateTimeLabel;

            public static int LayoutResource = Resource.Layout.viewholder_alert;
            private readonly LocalDate _referenceDate;
            private readonly ILocalisationRepository _localisationRepository;
            private readonly EventHandler<int> _onItemClicked;
            private int _position;

            private void LoadViews()
            {
                _itemconstraint = ItemView.FindViewById<ConstraintLayout>(Resource.Id.itemconstraint);

                _colorView = ItemView.FindViewById<View>(Resource.Id.color);
                _icon = ItemView.FindViewById<TextView>(Resource.Id.icon);
                _accelerator = ItemView.FindViewById<TextView>(Resource.Id.accelerator);
                _headingLabel = ItemView.FindViewById<TextView>(Resource.Id.heading_label);
                _bodyLabel = ItemView.FindViewById<TextView>(Resource.Id.body_label);
                _dateTimeLabel = ItemView.FindViewById<TextView>(Resource.Id.datetime_label);
            }

            /// <summary>
            /// The row is inflated with attachToRoot false because RecyclerView adds the row to the
            /// parent itself. LoadViews needs the inflated ItemView, so it runs after the base
            /// constructor has received the view.
            /// </summary>
            public AlertCellViewHolder(ViewGroup parent, LocalDate referenceDate, ILocalisationRepository localisationRepository, EventHandler<int> onItemClicked) : base(LayoutInflater.From(parent.Context)?.Inflate(LayoutResource, parent, false))
            {
                _onItemClicked = onItemClicked;
                _localisationRepository = localisationRepository;
                _referenceDate = referenceDate;
                LoadViews();
            }

            public override void BindView(AlertModel item, int position)
            {
                // The Instant becomes a UTC DateTime, is shifted into the device's local time
                // zone, and is then turned into a NodaTime LocalDateTime so that its Date and
                // TimeOfDay can be formatted separately.
                var datetime = TimeZoneInfo.ConvertTimeFromUtc(item.Instant.ToDateTimeUtc(), TimeZoneInfo.Local).ToLocalDateTime();

                // The click handler reports this stored position, not the item itself.
                _position = position;

                _headingLabel.Text = item.Heading;
                _bodyLabel.Text = item.Body;
                // Builds the date text as the NiceDate output for the date, a single space, and
                // then the time of day formatted with the repository's Time_Format pattern.
                _dateTimeLabel.Text = datetime.Date.NiceDate(_referenceDate, _localisationRepository.Session_Date_Format, _localisationRepository) + " " + datetime.TimeOfDay.ToString(_localisationRepository.Time_Format, null);

                // Each recognised icon value maps to a fixed one-character string. Any value not
                // tested below falls through to the final else.
                if (item.Icon == AlertIconEnum.CREDIT_CARD)
                {
                    _icon.Text = "U";
                }
                else if (item.Icon == AlertIconEnum.ERROR)
                {
                    _icon.Text = "K";
                }
                else if (item.Icon == AlertIconEnum.Warning)
                {
                    _icon.Text = "W";
                }
                else if (item.Icon == AlertIconEnum.CLOCK)
                {
                    _icon.Text = "\\";
                }
                else if (item.Icon == AlertIconEnum.Info)
                {
                    _icon.Text = "G";
                }
                else if (item.Icon == AlertIconEnum.MESSAGE)
                {
                    _icon.Text = "I";
                }
                else if (item.Icon == AlertIconEnum.DOG)
                {
                    _icon.Text = "q";
                }
                else
                {
                    _icon.Text = "B";
                }

                // A read alert always gets the neutral background whatever its Color. Only unread
                // alerts are coloured, and any colour other than Red or YELLOW uses the status
                // drawable.
                if (item.Read)
                {
                    _colorView.SetBackgroundResource(Resource.Drawable.view_shape_alert_none);
                }
                else if (item.Color == AlertColorEnum.Red)
                {
                    _colorView.SetBackgroundResource(Resource.Drawable.view_shape_alert_error);
                }
                else if (item.Color == AlertColorEnum.YELLOW)
                {
                    _colorView.SetBackgroundResource(Resource.Drawable.view_shape_alert_warning);
                }
                else
                {
                    _colorView.SetBackgroundResource(Resource.Drawable.view_shape_alert_status);
                }
     
                // Invisible, unlike Gone, keeps the accelerator's space in the layout, so row
                // content keeps the same position whether or not ObjectType is set.
                if(item.ObjectType!=null)
                {
                    _accelerator.Visibility =  ViewStates.Visible;
                }
                else
                {
                    _accelerator.Visibility =  ViewStates.Invisible;
                }

            }

            public override void OnViewAttachedToWindow()
            {
                // The subscription is added on attach and removed on detach, so it lasts only
                // while the holder is on screen. A recycled holder that is reattached therefore
                // does not collect duplicate Click handlers.
                ItemView.Click += _itemClick;
            }

            public override void OnViewDetachedFromWindow()
            {
                ItemView.Click -= _itemClick;
            }

            private void _itemClick(object sender, EventArgs e)
            {
                _onItemClicked?.Invoke(this, _position);
            }

        }
    }
}
