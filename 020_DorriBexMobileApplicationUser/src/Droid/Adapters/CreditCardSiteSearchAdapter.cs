/*
 * Shows search results of type SiteBasicModel as RecyclerView rows and passes a tapped site to the
 * handler given at construction. OnCreateViewHolder builds one CreditCardSiteSearchCellViewHolder
 * per row view with a position-based click callback. OnBindViewHolder binds it from _items under a
 * lock on that list. A tap anywhere on the row reports the holder's last bound position, which
 * OnItemClicked resolves through Item_Get.
 */
using System;
using System.Text.RegularExpressions;
using Android.Graphics;
using Android.Text;
using Android.Util;
using Android.Views;
using Android.Widget;
using AndroidX.RecyclerView.Widget;
using DorriBex.Common.Mobile.Application.UserLib.Enumerations;
using DorriBex.Mobile.Application.User.Common.Enumerations;
using DorriBex.Mobile.Application.User.Common.Models.Payment;
using DorriBex.Mobile.CommonLib.Droid.Adapters.Base;
using DorriBex.Mobile.CommonLib.Droid.Extensions;
using CreditCardTypeEnum = DorriBex.Mobile.Application.User.Common.Enumerations.CreditCardTypeEnum;

namespace DorriBex.Mobile.Application.User.Droid.Adapters
{
    using CommonLib = DorriBex.Mobile.CommonLib;
    public class CreditCardSiteSearchAdapter : AdapterBase<SiteBasicModel>
    {
        private event EventHandler<SiteBasicModel> _onItemClicked;

        public CreditCardSiteSearchAdapter(EventHandler<SiteBasicModel> onItemClicked)
        {
            _onItemClicked = onItemClicked;

        }

        public override void OnBindViewHolder(RecyclerView.ViewHolder holder, int position)
        {
            // Locks _items while reading and binding, which serialises this bind with any other
            // code that takes the same lock.
            lock (_items)
            {
                if (holder is CommonLib.Droid.Adapters.Base.AdapterBase<SiteBasicModel>.ViewHolderBase<SiteBasicModel> h)
                {
                    h.BindView(_items[position], position);
                }
            }
        }

        public override RecyclerView.ViewHolder OnCreateViewHolder(ViewGroup parent, int viewType)
        {
            // All rows use this one holder, so viewType is not consulted.
            var viewHolder = new CreditCardSiteSearchCellViewHolder(parent, OnItemClicked);
            return viewHolder;
        }

        private void OnItemClicked(object sender, int pos)
        {
            // The handler is invoked directly, so the handler passed to the constructor must be
            // non-null.
            _onItemClicked.Invoke(sender, Item_Get(pos));
        }

        private class CreditCardSiteSearchCellViewHolder : ViewHolderBase<SiteBasicModel>
        {


            private ImageView _icon;
            private TextView _name;
            private TextView _address;
         
            public static int LayoutResource = Resource.Layout.viewholder_creditcardsitesearch;

            private int _position;

            private void LoadViews()
            {
                _icon = ItemView.FindViewById<ImageView>(Resource.Id.icon);
                _name = ItemView.FindViewById<TextView>(Resource.Id.name_label);
                _address = ItemView.FindViewById<TextView>(Resource.Id.address);
                
            }

            private event EventHandler<int> _onItemClicked;

            public CreditCardSiteSearchCellViewHolder(ViewGroup parent, EventHandler<int> onItemClicked) : base(LayoutInflater.From(parent.Context)?.Inflate(LayoutResource, parent, false))
            {
                _onItemClicked = onItemClicked;

                // Bind views
                LoadViews();
            }

            public override void BindView(SiteBasicModel item, int position)
            {
               
                _position = position;

                _icon.SetImageResource(Resource.Drawable.img_placeholder);
                // A duplicate is labelled by appending " (Duplicate)" to DisplayName. Other sites
                // show the name unchanged.
                if (item.IsDuplicate)
                {
                    _name.Text = item.DisplayName + " (Duplicate)";
                }
                else
                {
                    _name.Text = item.DisplayName;
                }
                // Tab, newline and carriage-return characters are deleted, not replaced with
                // spaces. Address must be non-null, because Regex.Replace throws on null input.
                _address.Text = Regex.Replace(item.Address, @"\t|\n|\r", "");
            }

            public override void OnViewAttachedToWindow()
            {
                // The whole row is tappable here. The handler is added on attach and removed on
                // detach, so a recycled holder has only one subscription.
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
