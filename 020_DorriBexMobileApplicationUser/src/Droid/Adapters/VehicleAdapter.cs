/*
 * Shows the user's vehicles in a RecyclerView. OnCreateViewHolder inflates a SelectCell row for
 * each holder, and OnBindViewHolder fills that row from Item_Get(position). Each holder remembers
 * the item it last bound and listens for clicks only while attached, so a tap passes that item,
 * with the holder as sender, to the callback given to the adapter.
 */
using Android.Views;
using Android.Widget;
using AndroidX.RecyclerView.Widget;
using System;
using DorriBex.Mobile.CommonLib.Droid.Adapters.Base;
using DorriBex.Mobile.Application.User.Common.Models.OnStreet;

namespace DorriBex.Mobile.Application.User.Droid.Adapters
{
    /// <summary>
    /// The user's vehicles, one row each showing its display name (its plate when it has none); a tap
    /// reports the row's model.
    /// </summary>
    public class VehicleAdapter : AdapterBase<VehicleModel>
    {
        private readonly Action<object?, VehicleModel> _onItemClicked;

        public VehicleAdapter(Action<object?, VehicleModel> onItemClicked)
        {
            _onItemClicked = onItemClicked;
        }

        public override void OnBindViewHolder(RecyclerView.ViewHolder holder, int position)
        {
            // A holder of any other type is left unbound.
            if (holder is ViewHolderBase<VehicleModel> exHolder)
                exHolder.BindView(Item_Get(position), position);
        }

        public override RecyclerView.ViewHolder OnCreateViewHolder(ViewGroup parent, int viewType)
        {
            return new VehicleCellViewHolder(parent, _onItemClicked);
        }

        private class VehicleCellViewHolder : ViewHolderBase<VehicleModel>
        {
            public static int LayoutResource = Resource.Layout.SelectCell;

            private TextView _nameLabel;

            private readonly Action<object?, VehicleModel> _itemClicked;

            private VehicleModel? _item;

            /// <summary>
            /// attachToRoot is false, so the row is inflated with the parent's layout parameters
            /// but left for the RecyclerView to attach.
            /// </summary>
            public VehicleCellViewHolder(ViewGroup parent, Action<object?, VehicleModel> itemClicked) : base(LayoutInflater.From(parent.Context)?.Inflate(LayoutResource, parent, false))
            {
                _nameLabel = ItemView.FindViewById<TextView>(Resource.Id.txtPickListValue);
                _itemClicked = itemClicked;
            }

            public override void BindView(VehicleModel item, int position)
            {
                // A null or empty display name falls back to the plate.
                _nameLabel.Text = string.IsNullOrEmpty(item.DisplayName) ? item.Plate : item.DisplayName;
                _item = item;
            }

            public override void OnViewAttachedToWindow()
            {
                // The handler is added on attach and removed on detach. Without that pairing,
                // every time a recycled row was reattached it would add another handler and fire
                // the callback more than once.
                ItemView.Click += View_Click;
            }

            public override void OnViewDetachedFromWindow()
            {
                ItemView.Click -= View_Click;
            }

            void View_Click(object sender, EventArgs e)
            {
                // _item stays null until the first BindView, so a tap before binding does nothing.
                if (_item != null)
                    _itemClicked?.Invoke(this, _item);
            }
        }
    }
}
