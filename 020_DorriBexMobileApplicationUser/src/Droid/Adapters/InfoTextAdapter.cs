/*
 * Renders a mixed list of info-text models, choosing one of five row layouts per item.
 * GetItemViewType turns each model's runtime type into a small integer, and OnCreateViewHolder
 * turns that integer back into the matching holder, so the two methods must keep the same mapping.
 * Each holder caches its TextViews when it is constructed and fills them in BindView. The H3,
 * paragraph and row holders also remember the bound model and pass it to the OnItemClick callback
 * given to the adapter when their row is tapped; the H1 and H2 rows take no callback.
 */
using System;

using Android.OS;
using Android.Views;
using Android.Widget;

using AndroidX.RecyclerView.Widget;

using DorriBex.Mobile.Application.User.Common.Models;
using DorriBex.Mobile.CommonLib.Droid.Adapters.Base;
using DorriBex.Mobile.CommonLib.Droid.Extensions;

namespace DorriBex.Mobile.Application.User.Droid.Adapters
{
    public class InfoTextAdapter : AdapterBase<InfoTextModelBase>
    {
        // ==============================================================================
        // PRIVATE PROPERTIES
        // ==============================================================================

        private readonly OnItemClick _onItemClicked;

        // ==============================================================================
        // CONSTRUCTOR
        // ==============================================================================

        public InfoTextAdapter(OnItemClick onItemClicked)
            : base()
        {
            // The same callback is shared by every clickable holder that OnCreateViewHolder
            // creates for this adapter.
            _onItemClicked = onItemClicked;
        }

        // ==============================================================================
        // LIFECYCLE METHODS
        // ==============================================================================

        public override void OnBindViewHolder(RecyclerView.ViewHolder holder, int position)
        {
            (holder as ViewHolderBase<InfoTextModelBase>)?.BindView(_items[position], position);
        }

        /// <summary>
        /// viewType comes from GetItemViewType: 1 is H2, 2 is H3, 3 is paragraph and 4 is row.
        /// Anything else, including 0, falls through to the H1 holder. Only the tappable kinds
        /// receive the click callback.
        /// </summary>
        public override RecyclerView.ViewHolder OnCreateViewHolder(ViewGroup parent, int viewType)
        {
            if (viewType == 1)
                return new InfoTextH2CellViewHolder(parent);

            if (viewType == 2)
                return new InfoTextH3CellViewHolder(parent, _onItemClicked);

            if (viewType == 3)
                return new InfoTextPCellViewHolder(parent, _onItemClicked);

            if (viewType == 4)
                return new InfoTextRowCellViewHolder(parent, _onItemClicked);

            // Default branch: view type 0 lands here, both for H1 models and for any model type
            // that GetItemViewType does not recognise.
            return new InfoTextH1CellViewHolder(parent);
        }

        // ==============================================================================
        // POST, PUT, DELETE METHODS
        // ==============================================================================

        public void AddItem(InfoTextModelBase item)
        {
            // Appends the model without checking its type, so an unrecognised subclass still
            // displays through the H1 holder. No Notify call is made here.
            _items.Add(item);
        }

        /// <summary>
        /// The type tests run in order and the first match wins. Example: an InfoTextPModel at
        /// position 5 fails the H2 and H3 tests, matches the third test and returns 3.
        /// OnCreateViewHolder then builds an InfoTextPCellViewHolder for it.
        /// </summary>
        public override int GetItemViewType(int position)
        {
            if (_items[position] is InfoTextH2Model)
                return 1;

            if (_items[position] is InfoTextH3Model)
                return 2;

            if (_items[position] is InfoTextPModel)
                return 3;

            if (_items[position] is InfoTextRowModel)
                return 4;

            // Zero covers InfoTextH1Model and every other type. A new model class therefore needs
            // a branch here and a matching number in OnCreateViewHolder; without both it renders
            // with the H1 layout.
            return 0;
        }

        // ==============================================================================
        // VIEW HOLDER CLASS
        // ==============================================================================

        private class InfoTextH1CellViewHolder : ViewHolderBase<InfoTextModelBase>
        {
            // ==============================================================================
            // PRIVATE PROPERTIES
            // ==============================================================================

            private TextView _infoText;

            // ==============================================================================
            // PRIVATE METHODS
            // ==============================================================================

            private void LoadViews()
            {
                // The H1, H3 and paragraph holders all look up this one text view id, so each of
                // their layouts must contain it.
                _infoText = ItemView.FindViewById<TextView>(Resource.Id.item_infoText_textView_info);
            }

            // ==============================================================================
            // CONSTRUCTOR
            // ==============================================================================

            public InfoTextH1CellViewHolder(ViewGroup parent) : base(LayoutInflater.From(parent.Context).Inflate(LayoutResource, parent, false))
            {
                LoadViews();
            }

            // ==============================================================================
            // PUBLIC METHODS
            // ==============================================================================

            public override void BindView(InfoTextModelBase item, int position)
            {
                // Because the cast uses `as`, a model that is not an InfoTextH1Model yields null
                // here. This happens for any unrecognised type routed in by view type 0. The text
                // is then set to null instead of the code throwing.
                var castItem = item as InfoTextH1Model;
                _infoText.Text = castItem?.Text;
            }

            // ==============================================================================
            // PUBLIC PROPERTIES
            // ==============================================================================

            public new static int LayoutResource = Resource.Layout.item_info_text_h1;
        }

        /// <summary>
        /// Two-column heading row with a left marker and a right text; it takes no click callback.
        /// </summary>
        private class InfoTextH2CellViewHolder : ViewHolderBase<InfoTextModelBase>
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
                // Reuses the left and right ids from the info list row, so item_info_text_h2 must
                // define views with those same ids.
                _infoLeftText = ItemView.FindViewById<TextView>(Resource.Id.item_infoList_textView_infoLeft);
                _infoRightText = ItemView.FindViewById<TextView>(Resource.Id.item_infoList_textView_infoRight);
            }

            // ==============================================================================
            // CONSTRUCTOR
            // ==============================================================================

            public InfoTextH2CellViewHolder(ViewGroup parent) : base(LayoutInflater.From(parent.Context).Inflate(LayoutResource, parent, false))
            {
                LoadViews();
            }

            // ==============================================================================
            // PUBLIC METHODS
            // ==============================================================================

            public override void BindView(InfoTextModelBase item, int position)
            {
                var castItem = item as InfoTextH2Model;

                // The marker is matched case-insensitively by upper-casing first, so "bullet",
                // "Bullet" and "BULLET" all show "." on the left. A null model or null LeftText
                // short-circuits to null, fails the comparison and takes the else branch.
                if (castItem?.LeftText?.ToUpper() == "BULLET")
                {
                    _infoLeftText.Text = ".";
                }
                else
                {
                    _infoLeftText.Text = castItem?.LeftText;
                }

                // Set outside the if, so the right text is refreshed on every bind whichever
                // branch ran.
                _infoRightText.Text = castItem?.Text;
            }

            // ==============================================================================
            // PUBLIC PROPERTIES
            // ==============================================================================

            public new static int LayoutResource = Resource.Layout.item_info_text_h2;
        }

        /// <summary>
        /// Single-text heading row that is tappable. It keeps the last bound model so that the
        /// click handler knows what to report.
        /// </summary>
        private class InfoTextH3CellViewHolder : ViewHolderBase<InfoTextModelBase>
        {
            // ==============================================================================
            // PRIVATE PROPERTIES
            // ==============================================================================

            private TextView _infoText;
            /// <summary>
            /// Holds the model from the most recent BindView, so a reused holder reports whichever
            /// row it currently shows. It is null until the first bind and whenever the cast fails.
            /// </summary>
            private InfoTextH3Model _item;

            private readonly OnItemClick _onItemClicked;

            // ==============================================================================
            // PRIVATE METHODS
            // ==============================================================================

            private void LoadViews()
            {
                _infoText = ItemView.FindViewById<TextView>(Resource.Id.item_infoText_textView_info);
            }

            // ==============================================================================
            // CONSTRUCTOR
            // ==============================================================================

            public InfoTextH3CellViewHolder(ViewGroup parent, OnItemClick onItemClicked) : base(LayoutInflater.From(parent.Context).Inflate(LayoutResource, parent, false))
            {
                LoadViews();

                _onItemClicked = onItemClicked;
            }

            // ==============================================================================
            // PUBLIC METHODS
            // ==============================================================================

            public override void BindView(InfoTextModelBase item, int position)
            {
                var castItem = item as InfoTextH3Model;
                _infoText.Text = castItem?.Text;

                // Stored even when the cast gave null, which makes View_Click ignore taps on such
                // a row.
                _item = castItem;
            }

            /// <summary>
            /// Subscribing here and unsubscribing in OnViewDetachedFromWindow must stay paired. Two
            /// subscriptions without a removal in between would make a single tap invoke the
            /// callback twice.
            /// </summary>
            public override void OnViewAttachedToWindow()
            {
                ItemView.Click += View_Click;
            }

            public override void OnViewDetachedFromWindow()
            {
                ItemView.Click -= View_Click;
            }

            private void View_Click(object sender, EventArgs e)
            {
                // Ignores taps that arrive before any bind, or on a row whose model was not an
                // InfoTextH3Model.
                if (_item == null)
                {
                    return;
                }

                // The callback receives the model object itself rather than a position, so it
                // needs no lookup into the adapter's items.
                _onItemClicked(_item);
            }

            // ==============================================================================
            // PUBLIC PROPERTIES
            // ==============================================================================

            public new static int LayoutResource = Resource.Layout.item_info_text_h3;
        }

        /// <summary>
        /// Tappable paragraph row whose text colour shows whether the model carries a link.
        /// </summary>
        private class InfoTextPCellViewHolder : ViewHolderBase<InfoTextModelBase>
        {
            // ==============================================================================
            // PRIVATE PROPERTIES
            // ==============================================================================

            private TextView _infoText;
            private InfoTextPModel _item;

            private readonly OnItemClick _onItemClicked;

            // ==============================================================================
            // PRIVATE METHODS
            // ==============================================================================

            private void LoadViews()
            {
                _infoText = ItemView.FindViewById<TextView>(Resource.Id.item_infoText_textView_info);
            }

            // ==============================================================================
            // CONSTRUCTOR
            // ==============================================================================

            public InfoTextPCellViewHolder(ViewGroup parent, OnItemClick onItemClicked) : base(LayoutInflater.From(parent.Context).Inflate(LayoutResource, parent, false))
            {
                LoadViews();

                _onItemClicked = onItemClicked;
            }

            // ==============================================================================
            // PUBLIC METHODS
            // ==============================================================================

            public override void BindView(InfoTextModelBase item, int position)
            {
                var castItem = item as InfoTextPModel;

                // When the cast fails, nothing on the view changes here; _item is still
                // overwritten with null below.
                if (castItem != null)
                {
                    _infoText.Text = castItem.Text;

                    // A colour is set on both branches, so a recycled holder never keeps the
                    // colour of its previous paragraph. A null or empty Link gives primaryText;
                    // any other value gives primaryLight.
                    if (string.IsNullOrEmpty(castItem.Link))
                    {
                        _infoText.SetTextColor_FromResource(Resource.Color.primaryText);
                    }
                    else
                    {
                        _infoText.SetTextColor_FromResource(Resource.Color.primaryLight);
                    }
                }

                // A paragraph without a link is still stored and still reported on tap; only a
                // failed cast disables clicking.
                _item = castItem;
            }

            /// <summary>
            /// Same paired subscribe and unsubscribe as in the H3 holder; removing the detach side
            /// would stack handlers.
            /// </summary>
            public override void OnViewAttachedToWindow()
            {
                ItemView.Click += View_Click;
            }

            public override void OnViewDetachedFromWindow()
            {
                ItemView.Click -= View_Click;
            }

            private void View_Click(object sender, EventArgs e)
            {
                if (_item == null)
                {
                    return;
                }

                _onItemClicked(_item);
            }

            // ==============================================================================
            // PUBLIC PROPERTIES
            // ==============================================================================

            public new static int LayoutResource = Resource.Layout.item_info_text_p;
        }

        /// <summary>
        /// Tappable two-column row whose right text colour depends on whether the model has any
        /// contact detail.
        /// </summary>
        private class InfoTextRowCellViewHolder : ViewHolderBase<InfoTextModelBase>
        {
            // ==============================================================================
            // PRIVATE PROPERTIES
            // ==============================================================================

            private TextView _infoLeftText;
            private TextView _infoRightText;
            private InfoTextRowModel _item;

            private readonly OnItemClick _onItemClicked;

            // ==============================================================================
            // PRIVATE METHODS
            // ==============================================================================

            private void LoadViews()
            {
                // Same left and right ids as the H2 holder, here looked up in the row layout.
                _infoLeftText = ItemView.FindViewById<TextView>(Resource.Id.item_infoList_textView_infoLeft);
                _infoRightText = ItemView.FindViewById<TextView>(Resource.Id.item_infoList_textView_infoRight);
            }

            // ==============================================================================
            // CONSTRUCTOR
            // ==============================================================================

            public InfoTextRowCellViewHolder(ViewGroup parent, OnItemClick onItemClicked) : base(LayoutInflater.From(parent.Context).Inflate(LayoutResource, parent, false))
            {
                LoadViews();

                _onItemClicked = onItemClicked;
            }

            // ==============================================================================
            // PUBLIC METHODS
            // ==============================================================================

            public override void BindView(InfoTextModelBase item, int position)
            {
                var castItem = item as InfoTextRowModel;

                if (castItem != null)
                {
                    _infoLeftText.Text = castItem.LeftText;
                    _infoRightText.Text = castItem.RightText;

                    // The first colour resource applies only when both Phone and Email are null or
                    // empty. A model with either one set, for example Email only, gets the second.
                    // Both branches set a colour, so recycled rows do not keep an old one.
                    if (string.IsNullOrEmpty(castItem.Phone) && string.IsNullOrEmpty(castItem.Email))
                    {
                        _infoRightText.SetTextColor_FromResource(2131034255);
                    }
                    else
                    {
                        _infoRightText.SetTextColor_FromResource(2131034254);
                    }
                }

                // Stored regardless of Phone or Email, so rows without contact details still
                // invoke the callback when tapped.
                _item = castItem;
            }

            /// <summary>
            /// Paired with the removal in OnViewDetachedFromWindow, so each attachment adds exactly
            /// one subscription.
            /// </summary>
            public override void OnViewAttachedToWindow()
            {
                ItemView.Click += View_Click;
            }

            public override void OnViewDetachedFromWindow()
            {
                ItemView.Click -= View_Click;
            }

            private void View_Click(object sender, EventArgs e)
            {
                // Skips taps before the first bind, or on a row whose model was not an
                // InfoTextRowModel.
                if (_item == null)
                {
                    return;
                }

                _onItemClicked(_item);
            }

            // ==============================================================================
            // PUBLIC PROPERTIES
            // ==============================================================================

            public new static int LayoutResource = Resource.Layout.item_info_text_row;
        }

        // ==============================================================================
        // DELEGATES
        // ==============================================================================

        public delegate void OnItemClick(InfoTextModelBase item);
    }
}
