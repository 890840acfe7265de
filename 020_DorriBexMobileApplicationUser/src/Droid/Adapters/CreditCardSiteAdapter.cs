/*
 * Lists the sites attached to a credit card and lets the owner react when a site's delete button
 * is pressed. OnCreateViewHolder builds one CreditCardSiteCellViewHolder per row view with a
 * position-based delete callback and the localisation repository. OnBindViewHolder fills each
 * holder from _items while holding a lock on that list. Pressing a row's delete button reports the
 * holder's last bound position, which the adapter resolves through Item_Get before raising the
 * constructor's handler.
 */
using System;
using System.Text.RegularExpressions;
using Android.Graphics;
using Android.Text;
using Android.Util;
using Android.Views;
using Android.Widget;
using AndroidX.RecyclerView.Widget;
using DorriBex.Mobile.Application.User.Common;
using DorriBex.Mobile.Application.User.Common.Enumerations;
using DorriBex.Mobile.Application.User.Common.Models.Payment;
using DorriBex.Mobile.CommonLib.Droid.Adapters.Base;
using DorriBex.Mobile.CommonLib.Droid.Extensions;
using CreditCardTypeEnum = DorriBex.Mobile.Application.User.Common.Enumerations.CreditCardTypeEnum;

namespace DorriBex.Mobile.Application.User.Droid.Adapters
{
    using CommonLib = DorriBex.Mobile.CommonLib;
    public class CreditCardSiteAdapter : AdapterBase<SiteBasicModel>
    {
        private readonly ILocalisationRepository _localisationRepository;
        /// <summary>
        /// Raised with the site whose delete button was pressed. It is invoked without a null
        /// check, so the constructor needs a non-null handler.
        /// </summary>
        private event EventHandler<SiteBasicModel> _onItemDeleteClicked;

        public CreditCardSiteAdapter(EventHandler<SiteBasicModel> onItemDeleteClicked, ILocalisationRepository localisationRepository)
        {
            _localisationRepository = localisationRepository;
            _onItemDeleteClicked = onItemDeleteClicked;
        }

        public override void OnBindViewHolder(RecyclerView.ViewHolder holder, int position)
        {
            // Holds the lock on _items during the lookup and bind, so this read does not
            // interleave with other code that locks the same list.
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
            // The delete callback and localisation repository are given to every holder, and
            // viewType is not used.
            var viewHolder = new CreditCardSiteCellViewHolder(parent, OnItemDeleteClicked, _localisationRepository);
            return viewHolder;
        }

        private void OnItemDeleteClicked(object sender, int pos)
        {
            // Maps the pressed row's position to its site through Item_Get.
            _onItemDeleteClicked.Invoke(sender, Item_Get(pos));
        }

        private class CreditCardSiteCellViewHolder : ViewHolderBase<SiteBasicModel>
        {


            private ImageView _icon;
            private TextView _name;
            private TextView _address;
            private TextView _deleteButton;

            public static int LayoutResource = Resource.Layout.viewholder_creditcardsite;

            private int _position;

            private void LoadViews()
            {
                _icon = ItemView.FindViewById<ImageView>(Resource.Id.icon);
                _name = ItemView.FindViewById<TextView>(Resource.Id.name_label);
                _address = ItemView.FindViewById<TextView>(Resource.Id.address);
                _deleteButton = ItemView.FindViewById<TextView>(Resource.Id.delete_button);
            }

            private event EventHandler<int> _onItemDeleteClicked;

            public CreditCardSiteCellViewHolder(ViewGroup parent, EventHandler<int> onItemDeleteClicked, ILocalisationRepository localisationRepository) : base(LayoutInflater.From(parent.Context)?.Inflate(LayoutResource, parent, false))
            {
                _onItemDeleteClicked = onItemDeleteClicked;

                // Bind views
                LoadViews();
                // The button label does not depend on the item, so it is set once here instead of
                // on every bind.
                _deleteButton.Text = localisationRepository.CreditCard_Site_Delete_Button;
            }

            public override void BindView(SiteBasicModel item, int position)
            {
               
                _position = position;

                _icon.SetImageResource(Resource.Drawable.img_placeholder);
                // A duplicate site gets a suffix. For example, "North Site" becomes "North Site
                // (Duplicate)".
                if (item.IsDuplicate)
                {
                    _name.Text = item.DisplayName + " (Duplicate)";
                }
                else
                {
                    _name.Text = item.DisplayName;
                }
                // Tab, newline and carriage-return characters are removed without a replacement,
                // so "1 Main St\r\nTown" becomes "1 Main StTown". Address must not be null,
                // because Regex.Replace throws ArgumentNullException on null input.
                _address.Text = Regex.Replace(item.Address, @"\t|\n|\r", "");
            }

            private void _delete_Click(object sender, EventArgs e)
            {
                _onItemDeleteClicked?.Invoke(this, _position);
            }

            public override void OnViewAttachedToWindow()
            {
                base.OnViewAttachedToWindow();

                // Only the delete button is listened to, so tapping elsewhere in the row does
                // nothing. The subscription is removed on detach to avoid duplicate handlers after
                // recycling.
                _deleteButton.Click += _delete_Click;

            }

            public override void OnViewDetachedFromWindow()
            {
                base.OnViewDetachedFromWindow();

                _deleteButton.Click -= _delete_Click;
            }
        }
    }
}
