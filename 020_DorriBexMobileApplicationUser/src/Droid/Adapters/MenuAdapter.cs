/*
 * Drives a side menu list built from MenuItem models supplied once in the constructor. Every row
 * uses the same holder, which inflates the menu row layout and caches an icon TextView and a label
 * TextView. On each bind the holder shows a one-character string chosen by the item's Type in the
 * icon view and the item's Text in the label. When the row is tapped, it calls the adapter's
 * OnItemClick callback with the bound MenuItem.
 */
using System;
using System.Collections.Generic;

using Android.OS;
using Android.Views;
using Android.Widget;

using AndroidX.RecyclerView.Widget;

using DorriBex.Mobile.Application.User.Common.Enumerations;
using DorriBex.Mobile.Application.User.Common.Models;
using DorriBex.Mobile.CommonLib.Droid.Adapters.Base;


namespace DorriBex.Mobile.Application.User.Droid.Adapters
{
    public class MenuAdapter : AdapterBase<MenuItem>
    {
        // ==============================================================================
        // PRIVATE PROPERTIES
        // ==============================================================================

        private readonly OnItemClick _onItemClicked;

        // ==============================================================================
        // CONSTRUCTOR
        // ==============================================================================

        public MenuAdapter(List<MenuItem> items, OnItemClick onItemClick)
            : base()
        {
            // The initial items go to the base class through Items_Set; this adapter has no
            // separate add method.
            Items_Set(items);

            _onItemClicked = onItemClick;
        }

        // ==============================================================================
        // LIFECYCLE METHODS
        // ==============================================================================

        public override void OnBindViewHolder(RecyclerView.ViewHolder holder, int position)
        {
            (holder as ViewHolderBase<MenuItem>)?.BindView(_items[position], position);
        }

        /// <summary>
        /// viewType is ignored because every row is the same kind of holder, and each holder
        /// receives the shared click callback.
        /// </summary>
        public override RecyclerView.ViewHolder OnCreateViewHolder(ViewGroup parent, int viewType)
        {
            return new SliderMenuItemViewHolder(parent, _onItemClicked);
        }

        // ==============================================================================
        // VIEW HOLDER CLASS
        // ==============================================================================

        private class SliderMenuItemViewHolder : ViewHolderBase<MenuItem>
        {
            // ==============================================================================
            // PRIVATE PROPERTIES
            // ==============================================================================

            private TextView _icon;
            private TextView _text;
            private readonly OnItemClick _itemClicked;
            /// <summary>
            /// The MenuItem from the last bind, read by View_Click; it is null until the first
            /// BindView.
            /// </summary>
            private MenuItem _item;

            // ==============================================================================
            // PRIVATE METHODS
            // ==============================================================================

            private void LoadViews()
            {
                _icon = ItemView.FindViewById<TextView>(Resource.Id.item_sliderMenu_textView_icon);
                _text = ItemView.FindViewById<TextView>(Resource.Id.item_sliderMenu_textView_text);
            }

            // ==============================================================================
            // CONSTRUCTOR
            // ==============================================================================

            public SliderMenuItemViewHolder(ViewGroup parent, OnItemClick itemClicked) : base(LayoutInflater.From(parent.Context).Inflate(LayoutResource, parent, false))
            {
                LoadViews();

                _itemClicked = itemClicked;
            }

            // ==============================================================================
            // PUBLIC METHODS
            // ==============================================================================

            public override void BindView(MenuItem item, int position)
            {
                // Recorded first, so the click handler reports this item even when the icon block
                // below is skipped.
                _item = item;

                // The icon view is optional. When the layout has no view with that id, the Type
                // switch is skipped and only the label is set. The label, by contrast, is written
                // without a check.
                if (_icon != null)
                {
                    // Each listed Type gets its own one-character string. An unlisted value takes
                    // the default, which is the same string as Setting.
                    switch (item.Type)
                    {
                        case MenuItemEnum.Setting:
                            _icon.Text = "\\";
                            break;

                        case MenuItemEnum.History:
                            _icon.Text = "Q";
                            break;

                        case MenuItemEnum.FAQ:
                            _icon.Text = "L";
                            break;

                        case MenuItemEnum.Support:
                            _icon.Text = "]";
                            break;

                        case MenuItemEnum.Terms:
                            _icon.Text = "a";
                            break;

                        case MenuItemEnum.Privacy:
                            _icon.Text = "Z";
                            break;

                        case MenuItemEnum.Violations:
                            _icon.Text = "w";
                            break;

                        case MenuItemEnum.AppInfo:
                            _icon.Text = "B";
                            break;

                        case MenuItemEnum.LogOut:
                            _icon.Text = "S";
                            break;

                        case MenuItemEnum.Vehicle:
                            _icon.Text = "E";
                            break;

                        case MenuItemEnum.Payment:
                            _icon.Text = "W";
                            break;

                        default:
                            _icon.Text = "\\";
                            break;
                    }
                }

                // No null check here, so the row layout must contain the label view id.
                _text.Text = item.Text;
            }

            /// <summary>
            /// Must stay paired with the unsubscribe in OnViewDetachedFromWindow. Otherwise
            /// repeated attachments would stack handlers, and one tap would call the callback
            /// several times.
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
                // Ignores taps that come before the holder has been bound.
                if (_item == null)
                    return;

                _itemClicked(_item);
            }

            // ==============================================================================
            // PUBLIC PROPERTIES
            // ==============================================================================

            public new static int LayoutResource = Resource.Layout.item_sidemenu_menu;
        }

        // ==============================================================================
        // DELEGATES
        // ==============================================================================

        public delegate void OnItemClick(MenuItem menuItem);
    }
}
