/*
 * Shows a list of Guid keys with display texts and reports the tapped pair. AddItem wraps each key
 * and text into a pair in the base adapter's _items list. OnCreateViewHolder gives each cell the
 * constructor's callback, and OnBindViewHolder passes the cell the pair at a position; the cell
 * shows the text and keeps the pair for its click handler.
 */
using Android.Views;
using Android.Widget;
using AndroidX.RecyclerView.Widget;
using System;
using System.Collections.Generic;
using DorriBex.Mobile.CommonLib.Droid.Adapters.Base;
using DorriBex.Mobile.Application.User.Droid.Adapters;

namespace DorriBex.Mobile.Application.User.Droid.Adapters
{
    public class SelectDictionaryAdapter : AdapterBase<KeyValuePair<Guid, string>>
    {
        public delegate void OnItemClick(Guid key, string text);

        private readonly OnItemClick _onItemClicked;

        public SelectDictionaryAdapter(OnItemClick onItemClick)
        {
            _onItemClicked = onItemClick;
        }

        public override void OnBindViewHolder(RecyclerView.ViewHolder holder, int position)
        {
            // Holders of any other type are skipped, and the position must lie within _items.
            if (holder is ViewHolderBase<KeyValuePair<Guid, string>> exHolder)
                exHolder?.BindView(_items[position], position);
        }

        public override RecyclerView.ViewHolder OnCreateViewHolder(ViewGroup parent, int viewType)
        {
            return new SelectCellViewHolder(parent, _onItemClicked);
        }

        /// <summary>
        /// Duplicate keys are kept as separate rows, since the items form a list rather than a
        /// dictionary.
        /// </summary>
        public void AddItem(Guid guid, string text)
        {
            _items.Add(new KeyValuePair<Guid, string>(guid, text));
        }

        private class SelectCellViewHolder : ViewHolderBase<KeyValuePair<Guid, string>>
        {
            public static int LayoutResource = Resource.Layout.SelectCell;

            private TextView _pickListValue;
            private TextView _separator;

            private readonly OnItemClick _itemClicked;

            private KeyValuePair<Guid, string> _item;

            private void LoadViews()
            {
                _pickListValue = ItemView.FindViewById<TextView>(Resource.Id.txtPickListValue);
                _separator = ItemView.FindViewById<TextView>(Resource.Id.txtSeparator);
            }

            /// <summary>
            /// The layout is inflated with attachToRoot false because RecyclerView adds the item
            /// view to its parent itself, and the parent only supplies layout parameters. LoadViews
            /// then finds the text views inside that inflated view.
            /// </summary>
            public SelectCellViewHolder(ViewGroup parent, OnItemClick itemClicked) : base(LayoutInflater.From(parent.Context)?.Inflate(LayoutResource, parent, false))
            {
                LoadViews();
                _itemClicked = itemClicked;
            }

            public override void BindView(KeyValuePair<Guid, string> item, int position)
            {
                _pickListValue.Text = item.Value;
                // Kept so a tap reports the pair currently shown. Before any bind it holds the
                // default pair.
                _item = item;
            }

            /// <summary>
            /// Subscribing on attach and unsubscribing on detach keeps one handler per attached
            /// holder, so a tap is never reported twice.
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
                _itemClicked?.Invoke(_item.Key, _item.Value);
            }
        }
    }
}
