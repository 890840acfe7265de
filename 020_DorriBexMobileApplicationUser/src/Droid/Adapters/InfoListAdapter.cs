/*
 * Shows a RecyclerView list of two-column rows, each built from a key/value pair of strings.
 * Callers append pairs through AddItem. RecyclerView then asks OnCreateViewHolder for holders,
 * each of which inflates the row layout and caches its two TextViews once. OnBindViewHolder hands
 * the pair at the requested position to a holder, which puts the key in the left text and the
 * value in the right. Rows have no click handling.
 */
using System.Collections.Generic;

using Android.OS;
using Android.Views;
using Android.Widget;

using AndroidX.RecyclerView.Widget;

using DorriBex.Mobile.CommonLib.Droid.Adapters.Base;

namespace DorriBex.Mobile.Application.User.Droid.Adapters
{
    public class InfoListAdapter : AdapterBase<KeyValuePair<string, string>>
    {
        // ==============================================================================
        // CONSTRUCTOR
        // ==============================================================================

        public InfoListAdapter()
            : base()
        {

        }

        // ==============================================================================
        // LIFECYCLE METHODS
        // ==============================================================================

        public override void OnBindViewHolder(RecyclerView.ViewHolder holder, int position)
        {
            (holder as ViewHolderBase<KeyValuePair<string, string>>)?.BindView(_items[position], position);
        }

        /// <summary>
        /// Only one row layout exists, so viewType is ignored and every holder is the same kind.
        /// That is what lets OnBindViewHolder's cast to ViewHolderBase&lt;KeyValuePair&lt;string,
        /// string&gt;&gt; succeed for every row.
        /// </summary>
        public override RecyclerView.ViewHolder OnCreateViewHolder(ViewGroup parent, int viewType)
        {
            return new InfoListCellViewHolder(parent);
        }

        // ==============================================================================
        // POST, PUT, DELETE METHODS
        // ==============================================================================

        public void AddItem(string guid, string text)
        {
            // The first argument becomes the key, which BindView displays as the left text; it is
            // not used for any lookup. Nothing here checks whether a pair with the same key is
            // already present, and AddItem itself calls no RecyclerView Notify method.
            _items.Add(new KeyValuePair<string, string>(guid, text));
        }

        // ==============================================================================
        // VIEW HOLDER CLASS
        // ==============================================================================

        private class InfoListCellViewHolder : ViewHolderBase<KeyValuePair<string, string>>
        {
            // ==============================================================================
            // PRIVATE PROPERTIES
            // ==============================================================================

            private TextView _infoLeftText;
            private TextView _infoRightText;

            // ==============================================================================
            // PRIVATE METHODS
            // ==============================================================================

            private void LoadViews()
            {
                // Both views are looked up once per holder rather than on every bind. The row
                // layout must contain both ids, otherwise the field stays null and BindView's
                // assignment throws.
                _infoLeftText = ItemView.FindViewById<TextView>(Resource.Id.item_infoList_textView_infoLeft);
                _infoRightText = ItemView.FindViewById<TextView>(Resource.Id.item_infoList_textView_infoRight);
            }

            // ==============================================================================
            // CONSTRUCTOR
            // ==============================================================================

            public InfoListCellViewHolder(ViewGroup parent) : base(LayoutInflater.From(parent.Context).Inflate(LayoutResource, parent, false))
            {
                // LoadViews has to run here, before any BindView, because BindView writes straight
                // to the cached fields.
                LoadViews();
            }

            // ==============================================================================
            // PUBLIC METHODS
            // ==============================================================================

            public override void BindView(KeyValuePair<string, string> item, int position)
            {
                // Both texts are overwritten on every bind, so a recycled holder shows nothing
                // from the row it displayed before.
                _infoLeftText.Text = item.Key;
                _infoRightText.Text = item.Value;
            }

            // ==============================================================================
            // PUBLIC PROPERTIES
            // ==============================================================================

            public new static int LayoutResource = Resource.Layout.item_info_list;
        }
    }
}
