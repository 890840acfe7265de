/*
 * Shows a list of Bluetooth objects paired with display names and reports which one the user taps.
 * AddItem appends pairs to the base adapter's _items list. OnCreateViewHolder builds a cell that
 * holds the constructor's callback, and OnBindViewHolder hands that cell the pair at a position.
 * The cell shows the name, picks an icon text from the object's DeviceType and keeps the pair, so
 * a later tap passes that key and name back through OnItemClick.
 */
using Android.Views;
using Android.Widget;
using AndroidX.RecyclerView.Widget;
using System;
using System.Collections.Generic;
using DorriBex.Mobile.CommonLib.Droid.Adapters.Base;
using DorriBex.Mobile.Application.User.Droid.Adapters;
using DorriBex.Mobile.DetectionLib.Interfaces;
using DorriBex.Mobile.DetectionLib.Enumerations;

namespace DorriBex.Mobile.Application.User.Droid.Adapters
{
    public class SelectDeviceAdapter : AdapterBase<KeyValuePair<IBluetoothObject, string>>
    {
        public delegate void OnItemClick(IBluetoothObject item, string name);

        private readonly OnItemClick _onItemClicked;

        public SelectDeviceAdapter(OnItemClick onItemClick)
        {
            _onItemClicked = onItemClick;
        }

        /// <summary>
        /// Holders of any other type are left unbound. The position indexes straight into _items,
        /// so it must lie within that list's range.
        /// </summary>
        public override void OnBindViewHolder(RecyclerView.ViewHolder holder, int position)
        {
            if (holder is ViewHolderBase<KeyValuePair<IBluetoothObject, string>> exHolder)
                exHolder?.BindView(_items[position], position);
        }

        public override RecyclerView.ViewHolder OnCreateViewHolder(ViewGroup parent, int viewType)
        {
            return new SelectDeviceCellViewHolder(parent, _onItemClicked);
        }

        public void AddItem(KeyValuePair<IBluetoothObject, string> item)
        {
            _items.Add(item);
        }

        private class SelectDeviceCellViewHolder : ViewHolderBase<KeyValuePair<IBluetoothObject, string>>
        {
            public static int LayoutResource = Resource.Layout.SelectDeviceCell;

            private TextView _deviceIcon;
            private TextView _pickListValue;
            private TextView _separator;

            private readonly OnItemClick _itemClicked;

            private KeyValuePair<IBluetoothObject, string> _item;

            private void LoadViews()
            {
                _deviceIcon = ItemView.FindViewById<TextView>(Resource.Id.txtIcon);
                _pickListValue = ItemView.FindViewById<TextView>(Resource.Id.txtPickListValue);
                _separator = ItemView.FindViewById<TextView>(Resource.Id.txtSeparator);
            }

            public SelectDeviceCellViewHolder(ViewGroup parent, OnItemClick itemClicked) : base(LayoutInflater.From(parent.Context)?.Inflate(LayoutResource, parent, false))
            {
                LoadViews();
                _itemClicked = itemClicked;
            }

            public override void BindView(KeyValuePair<IBluetoothObject, string> item, int position)
            {
                _pickListValue.Text = item.Value;

                // Bandage, Wristband and their Master variants share one icon text, and Band and
                // MasterBand share another. Every other type clears the icon, so a recycled cell
                // shows no stale icon.
                if (item.Key.DeviceType == DetectedDeviceTypeEnum.Bandage)
                    _deviceIcon.Text = "U";
                else if (item.Key.DeviceType == DetectedDeviceTypeEnum.MasterBandage)
                    _deviceIcon.Text = "U";
                else if (item.Key.DeviceType == DetectedDeviceTypeEnum.Wristband)
                    _deviceIcon.Text = "U";
                else if (item.Key.DeviceType == DetectedDeviceTypeEnum.MasterWristband)
                    _deviceIcon.Text = "U";
                else if (item.Key.DeviceType == DetectedDeviceTypeEnum.Band)
                    _deviceIcon.Text = "m";
                else if (item.Key.DeviceType == DetectedDeviceTypeEnum.MasterBand)
                    _deviceIcon.Text = "m";
                else
                    _deviceIcon.Text = "";

                // Stored so the click handler reports the pair this holder shows now. Rebinding a
                // recycled holder replaces it.
                _item = item;
            }

            /// <summary>
            /// The handler is added on attach and removed on detach, so reattaching a holder does
            /// not stack subscriptions and each tap fires the callback once.
            /// </summary>
            public override void OnViewAttachedToWindow()
            {
                ItemView.Click += View_Click;
            }

            public override void OnViewDetachedFromWindow()
            {
                ItemView.Click -= View_Click;
            }

            void View_Click(object sender, EventArgs e)
            {
                // Nothing is called when no callback was supplied to the adapter.
                _itemClicked?.Invoke(_item.Key, _item.Value);
            }
        }
    }
}
