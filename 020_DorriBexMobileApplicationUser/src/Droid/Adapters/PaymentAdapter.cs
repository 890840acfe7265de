/*
 * Lists saved credit cards, each with a card-type image, name, number, expiry and a localised pay
 * button. A tap on the pay button travels in two steps. First, the holder raises an
 * EventHandler<int> with the position it was last bound to. Then the adapter's private
 * OnItemClicked turns that position back into a CreditCardModel through Item_Get and passes it to
 * the OnItemClickDelegate given to the constructor. Only the button is wired; taps elsewhere on
 * the row are not handled here.
 */
using System;

using Android.Net;
using Android.OS;
using Android.Views;
using Android.Widget;

using AndroidX.ConstraintLayout.Widget;
using AndroidX.RecyclerView.Widget;

using DorriBex.Mobile.Application.User.Common;
using DorriBex.Mobile.Application.User.Common.Enumerations;
using DorriBex.Mobile.Application.User.Common.Models.Payment;
using DorriBex.Mobile.CommonLib.Droid.Adapters.Base;

namespace DorriBex.Mobile.Application.User.Droid.Adapters
{
    public class PaymentAdapter : AdapterBase<CreditCardModel>
    {
        // ==============================================================================
        // PRIVATE PROPERTIES
        // ==============================================================================

        private readonly ILocalisationRepository _localisationRepository;
        private readonly OnItemClickDelegate _onItemClicked;

        // ==============================================================================
        // CONSTRUCTOR
        // ==============================================================================

        public PaymentAdapter(OnItemClickDelegate onItemClicked, ILocalisationRepository localisationRepository)
            : base()
        {
            _localisationRepository = localisationRepository;
            _onItemClicked = onItemClicked;
        }

        // ==============================================================================
        // LIFECYCLE METHODS
        // ==============================================================================

        public override void OnBindViewHolder(RecyclerView.ViewHolder holder, int position)
        {
            (holder as ViewHolderBase<CreditCardModel>)?.BindView(_items[position], position);
        }

        public override RecyclerView.ViewHolder OnCreateViewHolder(ViewGroup parent, int viewType)
        {
            // Passes the adapter's own OnItemClicked method rather than the public delegate.
            // Holders therefore deal only in positions, and the adapter keeps the position-to-card
            // lookup.
            return new PaymentCreditCardCellViewHolder(parent, OnItemClicked, _localisationRepository);
        }

        // ==============================================================================
        // PRIVATE METHODS
        // ==============================================================================

        private void OnItemClicked(object sender, int pos)
        {
            // pos is the position from the holder's last bind, and Item_Get maps it back to the
            // model. For example, a tap on the third card's button reports 2 and delivers the card
            // at index 2.
            _onItemClicked(Item_Get(pos));
        }

        #region View Holder Class

        private class PaymentCreditCardCellViewHolder : ViewHolderBase<CreditCardModel>
        {
            // ==============================================================================
            // PRIVATE PROPERTIES
            // ==============================================================================

            private ConstraintLayout _itemconstraint;
            private ImageView _typeImage;
            private TextView _nameLabel;
            private TextView _numberLabel;
            private TextView _expiryLabel;
            private Button _payButton;

            /// <summary>
            /// Points at the adapter's OnItemClicked, which is called with _position.
            /// </summary>
            private readonly EventHandler<int> _onItemClicked;
            /// <summary>
            /// Updated on every BindView, so after recycling it refers to the row the holder
            /// currently shows.
            /// </summary>
            private int _position;

            private readonly ILocalisationRepository _localisationRepository;

            // ==============================================================================
            // PRIVATE METHODS
            // ==============================================================================

            private void LoadViews()
            {
                // Views are found by fixed numeric ids rather than Resource.Id names. The layout
                // must hold views of these types at these ids, or the labels, image and button
                // that BindView writes to are null.
                _itemconstraint = ItemView.FindViewById<ConstraintLayout>(2131296838);
                _typeImage = ItemView.FindViewById<ImageView>(2131296506);
                _nameLabel = ItemView.FindViewById<TextView>(2131296420);
                _numberLabel = ItemView.FindViewById<TextView>(2131296424);
                _expiryLabel = ItemView.FindViewById<TextView>(2131296378);
                _payButton = ItemView.FindViewById<Button>(2131296439);
            }

            // ==============================================================================
            // CONSTRUCTOR
            // ==============================================================================

            public PaymentCreditCardCellViewHolder(ViewGroup parent, EventHandler<int> onItemClicked, ILocalisationRepository localisationRepository)
                : base(LayoutInflater.From(parent.Context).Inflate(LayoutResource, parent, false))
            {
                _onItemClicked = onItemClicked;
                _localisationRepository = localisationRepository;

                // Runs after the injected values are stored. The order does not matter, since
                // LoadViews touches only view fields, but it must finish before any BindView.
                LoadViews();
            }

            // ==============================================================================
            // PUBLIC METHODS
            // ==============================================================================

            public override void BindView(CreditCardModel item, int position)
            {
                _position = position;

                _nameLabel.Text = item.Name;
                _numberLabel.Text = item.Number;
                _expiryLabel.Text = item.Expiry;

                // The button caption comes from the localisation repository on every bind, not
                // from the card model.
                _payButton.Text = _localisationRepository.Payment_PaymentCard_Button;

                // The image is set on every bind, so a recycled holder does not keep the previous
                // card's logo. Any type other than Visa, MasterCard or Amex passes a null Uri
                // instead of a drawable resource.
                if (item.Type == CreditCardTypeEnum.Visa)
                {
                    _typeImage.SetImageResource(Resource.Drawable.visa);
                }
                else if (item.Type == CreditCardTypeEnum.MasterCard)
                {
                    _typeImage.SetImageResource(Resource.Drawable.master);
                }
                else if (item.Type == CreditCardTypeEnum.Amex)
                {
                    _typeImage.SetImageResource(Resource.Drawable.amex);
                }
                else
                {
                    _typeImage.SetImageURI(default(Android.Net.Uri));
                }
            }

            /// <summary>
            /// Subscribing here and unsubscribing in OnViewDetachedFromWindow must stay paired, or
            /// a single tap would report the card more than once.
            /// </summary>
            public override void OnViewAttachedToWindow()
            {
                _payButton.Click += _itemClick;
            }

            public override void OnViewDetachedFromWindow()
            {
                _payButton.Click -= _itemClick;
            }

            private void _itemClick(object sender, EventArgs e)
            {
                // Sends this holder as sender together with the stored position; the adapter's
                // handler uses only the position.
                _onItemClicked(this, _position);
            }

            // ==============================================================================
            // PUBLIC PROPERTIES
            // ==============================================================================

            public new static int LayoutResource = Resource.Layout.item_payment_credit_card;
        }

        #endregion

        // ==============================================================================
        // DELEGATES
        // ==============================================================================

        public delegate void OnItemClickDelegate(CreditCardModel item);
    }
}
