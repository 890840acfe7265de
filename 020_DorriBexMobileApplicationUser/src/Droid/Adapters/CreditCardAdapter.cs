/*
 * Shows CreditCardModel items as RecyclerView rows and passes the tapped card to the handler given
 * at construction. OnCreateViewHolder builds one CreditCardCellViewHolder per row view.
 * OnBindViewHolder fills it from _items with the name, number and expiry, a logo chosen by card
 * type, and either the card's site names or a coloured state label. A tap sends the holder's last
 * bound position to OnItemClicked, which maps it to a model through Item_Get.
 */
using System;
using Android.Graphics;
using Android.Text;
using Android.Util;
using Android.Views;
using Android.Widget;
using AndroidX.ConstraintLayout.Widget;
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
    public class CreditCardAdapter : AdapterBase<CreditCardModel>
    {
        /// <summary>
        /// The only consumer of row taps. It is invoked directly, so it must not be null.
        /// </summary>
        private event EventHandler<CreditCardModel> _onItemClicked;

        public CreditCardAdapter(EventHandler<CreditCardModel> onItemClicked)
        {
            _onItemClicked = onItemClicked;

        }

        public override void OnBindViewHolder(RecyclerView.ViewHolder holder, int position)
        {
            // Binds only holders of type ViewHolderBase<CreditCardModel>, which is the only type
            // this adapter creates.
            if (holder is CommonLib.Droid.Adapters.Base.AdapterBase<CreditCardModel>.ViewHolderBase<CreditCardModel> h)
            {
                h.BindView(_items[position], position);
            }
        }

        public override RecyclerView.ViewHolder OnCreateViewHolder(ViewGroup parent, int viewType)
        {
            // One holder type for every row, whatever the viewType.
            var viewHolder = new CreditCardCellViewHolder(parent, OnItemClicked);
            return viewHolder;
        }

        private void OnItemClicked(object sender, int pos)
        {
            // Looks up the model at the tapped position when the tap happens, not when the row was
            // bound.
            _onItemClicked.Invoke(sender, Item_Get(pos));
        }

        private class CreditCardCellViewHolder : ViewHolderBase<CreditCardModel>
        {
            private ConstraintLayout _itemconstraint;

            private ImageView _typeImage;
            private TextView _accelerator;

            private TextView _nameLabel;
            private TextView _numberLabel;
            private TextView _expiryLabel;
            private TextView _statusLabel;
            private TextView _siteNamesLabel;
            public static int LayoutResource = Resource.Layout.viewholder_creditcard;
            private readonly EventHandler<int> _onItemClicked;
            private int _position;

            private void LoadViews()
            {
                _itemconstraint = ItemView.FindViewById<ConstraintLayout>(Resource.Id.itemconstraint);
                _typeImage = ItemView.FindViewById<ImageView>(Resource.Id.type_image);
                _accelerator = ItemView.FindViewById<TextView>(Resource.Id.accelerator);
                _nameLabel = ItemView.FindViewById<TextView>(Resource.Id.name_label);
                _numberLabel = ItemView.FindViewById<TextView>(Resource.Id.number_label);
                _expiryLabel = ItemView.FindViewById<TextView>(Resource.Id.expiry_label);
                _statusLabel = ItemView.FindViewById<TextView>(Resource.Id.status_label);
                _siteNamesLabel = ItemView.FindViewById<TextView>(Resource.Id.sitenames_label);
            }

            /// <summary>
            /// Inflates the card row without attaching it, because RecyclerView adds it to the
            /// parent. The views are then looked up once for reuse on every bind.
            /// </summary>
            public CreditCardCellViewHolder(ViewGroup parent, EventHandler<int> onItemClicked) : base(LayoutInflater.From(parent.Context)?.Inflate(LayoutResource, parent, false))
            {
                _onItemClicked = onItemClicked;

                LoadViews();
            }


            public override void BindView(CreditCardModel item, int position)
            {
                // The stored position is what a later tap reports.
                _position = position;
                _nameLabel.Text = item.Name;
                _numberLabel.Text = item.Number;
                _expiryLabel.Text = item.Expiry;

                // Visa, MasterCard and Amex each get a bundled drawable. Any other type clears the
                // image through a null URI, so a recycled row does not keep the previous card's
                // logo.
                if (item.Type == CreditCardTypeEnum.Visa)
                {
                    _typeImage.SetImageResource(Resource.Drawable.img_visa);
                }
                else if (item.Type == CreditCardTypeEnum.MasterCard)
                {
                    _typeImage.SetImageResource(Resource.Drawable.img_mastercard);
                }
                else if (item.Type == CreditCardTypeEnum.Amex)
                {
                    _typeImage.SetImageResource(Resource.Drawable.img_amex);
                }
                else
                {
                    _typeImage.SetImageURI(null);
                }

                // A site card shows its site names and sets the status label to Gone, so the label
                // takes no space. A non-site card hides the site names and shows its state
                // instead.
                if (item.IsSite)
                {
                    _siteNamesLabel.Visibility = ViewStates.Visible;
                    _siteNamesLabel.Text = item.SitesNames;
                    _statusLabel.Visibility = ViewStates.Gone;
                }
                else
                {
                    _siteNamesLabel.Visibility = ViewStates.Gone;

                    // The text is the string form of State, with " (Default)" appended when the
                    // Default flag is set.
                    if (item.State.HasFlag(CreditCardStateEnum.Default))
                    {
                        _statusLabel.Text = $"{item.State} (Default)";
                    }
                    else
                    {
                        _statusLabel.Text = $"{item.State}";
                    }

                    // The colour checks are separate ifs, so when several flags are set the last
                    // match wins. The order of precedence is Expired, then Active, then
                    // EXPIRED_ADVISORY, then Invalid, then Default. For example, a State with
                    // Default and Active set ends up with the valid-not-default colours.
                    if (item.State.HasFlag(CreditCardStateEnum.Default))
                    {
                        _statusLabel.SetBackgroundColor_FromResource(Resource.Color.creditcard_status_valid_default_bg);
                        _statusLabel.SetTextColor_FromResource(Resource.Color.creditcard_status_valid_default_txt);
                    }

                    // Invalid, EXPIRED_ADVISORY and Expired all use the same expired colour pair.
                    if (item.State.HasFlag(CreditCardStateEnum.Invalid))
                    {
                        _statusLabel.SetBackgroundColor_FromResource(Resource.Color.creditcard_status_expired_bg);
                        _statusLabel.SetTextColor_FromResource(Resource.Color.creditcard_status_expired_txt);
                    }

                    if (item.State.HasFlag(CreditCardStateEnum.EXPIRED_ADVISORY))
                    {
                        _statusLabel.SetBackgroundColor_FromResource(Resource.Color.creditcard_status_expired_bg);
                        _statusLabel.SetTextColor_FromResource(Resource.Color.creditcard_status_expired_txt);
                    }

                    if (item.State.HasFlag(CreditCardStateEnum.Active))
                    {
                        _statusLabel.SetBackgroundColor_FromResource(Resource.Color.creditcard_status_valid_not_default_bg);
                        _statusLabel.SetTextColor_FromResource(Resource.Color.creditcard_status_valid_not_default_txt);
                    }

                    if (item.State.HasFlag(CreditCardStateEnum.Expired))
                    {
                        _statusLabel.SetBackgroundColor_FromResource(Resource.Color.creditcard_status_expired_bg);
                        _statusLabel.SetTextColor_FromResource(Resource.Color.creditcard_status_expired_txt);
                    }
                }
            }

            public override void OnViewAttachedToWindow()
            {
                // The Click subscription is tied to the attached period, so reattaching a recycled
                // holder does not add a second handler.
                ItemView.Click += _itemClick;
            }

            public override void OnViewDetachedFromWindow()
            {
                ItemView.Click -= _itemClick;
            }

            private void _itemClick(object sender, EventArgs e)
            {
                // Sends this holder and its last bound position to the adapter, or does nothing if
                // no callback was given.
                _onItemClicked?.Invoke(this, _position);
            }

        }
    }
}
