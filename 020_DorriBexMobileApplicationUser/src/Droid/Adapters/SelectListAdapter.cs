/*
 * Shows plain strings as a selectable list and reports the tapped text. AddItem appends to the
 * base adapter's _items list. OnCreateViewHolder gives each cell the constructor's callback, and
 * OnBindViewHolder passes the cell the string at a position; the cell shows it and remembers it
 * for its click handler.
 */
using Android.Views;
using Android.Widget;
using AndroidX.RecyclerView.Widget;
using System;
using DorriBex.Mobile.CommonLib.Droid.Adapters.Base;
using DorriBex.Mobile.Application.User.Droid.Adapters;

namespace DorriBex.Mobile.Application.User.Droid.Adapters
{
    public class SelectListAdapter : AdapterBase<string>
    {
        public delegate void OnItemClick(string text);

        private readonly OnItemClick _onItemClicked;

        public SelectListAdapter(OnItemClick onItemClick)
        {
            _onItemClicked = onItemClick;
        }

        public override void OnBindViewHolder(RecyclerView.ViewHolder holder, int position)
        {
            // Holders of any other type are skipped, and the position must lie within _items.
            if (holder is ViewHolderBase<string> exHolder)
                exHolder?.BindView(_items[position], position);
        }

        public override RecyclerView.ViewHolder OnCreateViewHolder(ViewGroup parent, int viewType)
        {
            return new SelectCellViewHolder(parent, _onItemClicked);
        }

        public void AddItem(string text)
        {
            _items.Add(text);
        }

        private class SelectCellViewHolder : ViewHolderBase<string>
        {
            public static int LayoutResource = Resource.Layout.SelectCell;

            private TextView _pickListValue;
            private TextView _separator;

            private readonly OnItemClick _itemClicked;

            private string _item;

            private void LoadViews()
            {
                _pickListValue = ItemView.FindViewById<TextView>(Resource.Id.txtPickListValue);
                _separator = ItemView.FindViewById<TextView>(Resource.Id.txtSeparator);
            }

            public SelectCellViewHolder(ViewGroup parent, OnItemClick itemClicked) : base(LayoutInflater.From(parent.Context)?.Inflate(LayoutResource, parent, false))
            {
                LoadViews();
                _itemClicked = itemClicked;
            }

            /// <summary>
            /// _item follows the latest bind, so a recycled holder reports its current text.
            /// </summary>
            public override void BindView(string item, int position)
            {
                _pickListValue.Text = item;
                _item = item;
            }

            /// <summary>
            /// The handler is added on attach and removed on detach, so a reattached holder fires
            /// the callback only once per tap.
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
                // A holder not yet bound, or bound to a null string, ignores taps and never calls
                // the callback with null.
                if (_item == null) return;
                _itemClicked?.Invoke(_item);
            }
        }
    }
}
