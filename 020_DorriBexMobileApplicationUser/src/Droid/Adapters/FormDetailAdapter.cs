/*
 * Shows the fields of one form as a RecyclerView list, with one cell layout per field model type.
 * GetItemViewType maps each model subtype to a number from 1 to 5. OnCreateViewHolder turns that
 * number into the matching nested holder, and OnBindViewHolder then fills that holder from the
 * item at the same position. The form identity, form type and image provider given to the
 * constructor are passed only to image cells, which use them to load bitmaps. The click callback
 * goes only to button and image cells. Items are added one at a time with AddItem and removed all
 * at once with Clear.
 */
using Android.Views;
using Android.Widget;
using AndroidX.RecyclerView.Widget;
using System;
using DorriBex.Common.Mobile.Application.UserLib.Enumerations;
using DorriBex.Common.Mobile.Application.UserLib.Guids;
using DorriBex.Mobile.Application.User.Common.Interfaces;
using DorriBex.Mobile.Application.User.Common.Models.FormDetailFields;
using DorriBex.Mobile.CommonLib.Droid.Adapters.Base;

namespace DorriBex.Mobile.Application.User.Droid.Adapters
{
    /// <summary>
    /// Holds field models in the base class's _items list, and every position used here for view
    /// type, binding and GetItem indexes into that list.
    /// </summary>
    public class FormDetailAdapter : AdapterBase<FieldDetailModelBase>
    {
        /// <summary>
        /// Callback raised by button and image cells with the tapped field model and the adapter
        /// position recorded when that cell was last bound.
        /// </summary>
        public delegate void OnItemClick(FieldDetailModelBase item, int position);

        private readonly FormTypeEnum _formType;
        private readonly IFormImageProvider _imageProvider;
        private readonly FormGuid _formGuid;
        private readonly OnItemClick _onItemClicked;

        /// <summary>
        /// The four values are only stored here and are handed to each holder created later; none
        /// of them is checked for null.
        /// </summary>
        public FormDetailAdapter(FormGuid formGuid, FormTypeEnum formType, IFormImageProvider imageProvider, OnItemClick onItemClicked)
        {
            _formGuid = formGuid;
            _onItemClicked = onItemClicked;
            _formType = formType;
            _imageProvider = imageProvider;
        }

        /// <summary>
        /// A holder that is not a ViewHolderBase&lt;FieldDetailModelBase&gt; is skipped by the
        /// null-conditional call and receives no data.
        /// </summary>
        public override void OnBindViewHolder(RecyclerView.ViewHolder holder, int position)
        {
            (holder as ViewHolderBase<FieldDetailModelBase>)?.BindView(this._items[position], position);
        }

        public override RecyclerView.ViewHolder OnCreateViewHolder(ViewGroup parent, int viewType)
        {
            // These numbers must match the ones returned by GetItemViewType; changing one side
            // without the other pairs a model with a holder built for another model type.
            switch(viewType)
            {
                case 1:
                    return new FormDetailCheckBoxCellViewHolder(parent);

                case 2:
                    return new FormDetailLabelCellViewHolder(parent);

                case 3:
                    return new FormDetailTextCellViewHolder(parent);

                case 4:
                    return new FormDetailButtonCellViewHolder(parent, _onItemClicked);

                case 5:
                    return new FormDetailImageCellViewHolder(parent, _formGuid, _formType, _imageProvider, _onItemClicked);
            }

            // Reached for any other view type, including 0, which GetItemViewType returns for a
            // model outside the five listed types.
            return null;
        }

        /// <summary>
        /// Appends only; this method raises no change notification of its own.
        /// </summary>
        public void AddItem(FieldDetailModelBase item)
        {
            _items.Add(item);
        }

        public override int ItemCount
        {
            get
            {
                return _items.Count;
            }
        }

        /// <summary>
        /// Matches on the runtime type of the model; for example, an ImageFieldDetailModel at
        /// position 3 yields 5, so OnCreateViewHolder builds an image cell for that row.
        /// </summary>
        public override int GetItemViewType(int position)
        {
            var item = this._items[position];

            return item switch
            {
                CheckBoxFieldDetailModel _ => 1,
                LabelFieldDetailModel _ => 2,
                TextFieldDetailModel _ => 3,
                ButtonFieldDetailModel _ => 4,
                ImageFieldDetailModel _ => 5,
                _ => 0,
            };
        }

        /// <summary>
        /// Returns the same model that OnBindViewHolder passes to the holder at this position.
        /// </summary>
        public FieldDetailModelBase GetItem(int position)
        {
            return this._items[position];
        }

        public void Clear()
        {
            _items.Clear();
        }

        /// <summary>
        /// Shows a button titled from the model and reports taps through the adapter's callback.
        /// </summary>
        private class FormDetailButtonCellViewHolder : ViewHolderBase<FieldDetailModelBase>
        {
            public static int LayoutResource = Resource.Layout.viewh_form_detail_button;
            private Button _button;
            private ButtonFieldDetailModel _item;
            private readonly OnItemClick _onItemClicked;
            /// <summary>
            /// Position recorded at bind time and passed back on click.
            /// </summary>
            private int _position;

            private void LoadViews()
            {
                _button = ItemView.FindViewById<Button>(Resource.Id.form_button);
            }

            public FormDetailButtonCellViewHolder(ViewGroup parent, OnItemClick onItemClicked) : base(LayoutInflater.From(parent.Context)?.Inflate(LayoutResource, parent, false))
            {
                LoadViews();
                this._onItemClicked = onItemClicked;
            }

            /// <summary>
            /// Item and position are stored because View_Click reports them later, after binding
            /// has returned.
            /// </summary>
            public override void BindView(FieldDetailModelBase item, int position)
            {
                _item = item as ButtonFieldDetailModel;
                _position = position;
                _button.Text = _item.Title;
            }

            /// <summary>
            /// Subscribing on attach and removing on detach keeps exactly one handler on the button
            /// while it is on screen, so a holder that is recycled and attached again does not fire
            /// the callback twice per tap.
            /// </summary>
            public override void OnViewAttachedToWindow()
            {
                _button.Click += View_Click;
            }

            public override void OnViewDetachedFromWindow()
            {
                _button.Click -= View_Click;
            }

            private void View_Click(object sender, EventArgs e)
            {
                this._onItemClicked.Invoke(_item, _position);
            }
        }

        /// <summary>
        /// Shows a boolean field as a switch next to the field's title.
        /// </summary>
        private class FormDetailCheckBoxCellViewHolder : ViewHolderBase<FieldDetailModelBase>
        {
            public static int LayoutResource = Resource.Layout.viewh_form_detail_checkbox;
            private TextView _headingLabel, _textLabel, _errorLabel;
            private Switch _switch;
            private AndroidX.CardView.Widget.CardView _card;
            private CheckBoxFieldDetailModel _item;

            private void LoadViews()
            {
                _headingLabel = ItemView.FindViewById<TextView>(Resource.Id.heading);
                _card = ItemView.FindViewById<AndroidX.CardView.Widget.CardView>(Resource.Id.card);
                _textLabel = ItemView.FindViewById<TextView>(Resource.Id.text);
                _switch = ItemView.FindViewById<Switch>(Resource.Id.switchCheck);
                _errorLabel = ItemView.FindViewById<TextView>(Resource.Id.label);
            }

            public FormDetailCheckBoxCellViewHolder(ViewGroup parent) : base(LayoutInflater.From(parent.Context)?.Inflate(LayoutResource, parent, false))
            {
                LoadViews();
            }

            public override void BindView(FieldDetailModelBase item, int position)
            {
                // Uses a type check followed by a null check, so a model of another type leaves
                // the views showing whatever they last held.
                _item = item as CheckBoxFieldDetailModel;
                if (_item != null)
                {
                    _textLabel.Text = _item.Title;
                    _switch.Checked = _item.Value;
                    // Disabled so the switch only displays the stored value and taps cannot change
                    // it.
                    _switch.Enabled = false;
                }
            }
        }

        /// <summary>
        /// Shows an image field, loading its bitmap through the image provider with the form
        /// identity and form type given by the adapter.
        /// </summary>
        private class FormDetailImageCellViewHolder : ViewHolderBase<FieldDetailModelBase>
        {
            public static int LayoutResource = Resource.Layout.viewh_form_detail_image;
            private TextView _headingLabel, _errorLabel;
            private ImageView _imageField;
            private AndroidX.CardView.Widget.CardView _card;
            private ImageFieldDetailModel _item;
            private readonly OnItemClick _onItemClicked;
            private readonly FormGuid _formGuid;
            private readonly FormTypeEnum _formType;
            private readonly IFormImageProvider _imageProvider;
            private int _position;

            private void LoadViews()
            {
                _headingLabel = ItemView.FindViewById<TextView>(Resource.Id.heading);
                _card = ItemView.FindViewById<AndroidX.CardView.Widget.CardView>(Resource.Id.card);
                _imageField = ItemView.FindViewById<ImageView>(Resource.Id.imageField);
                _errorLabel = ItemView.FindViewById<TextView>(Resource.Id.label);
            }

            public FormDetailImageCellViewHolder(ViewGroup parent, FormGuid formGuid, FormTypeEnum formType, IFormImageProvider imageProvider, OnItemClick onItemClicked) : base(LayoutInflater.From(parent.Context)?.Inflate(LayoutResource, parent, false))
            {
                LoadViews();
                _formGuid = formGuid;
                _formType = formType;
                _imageProvider = imageProvider;
                this._onItemClicked = onItemClicked;
            }

            public override void BindView(FieldDetailModelBase item, int position)
            {
                _item = item as ImageFieldDetailModel;
                _position = position;
                if (_item != null)
                {
                    _headingLabel.Text = _item.Title;
                    // Cleared first so a recycled holder never shows the previous field's bitmap
                    // while the new one loads, or when the new field has no image.
                    _imageField.SetImageBitmap(null);

                    // When Image is null nothing is loaded and the view stays empty, even if
                    // PreviewImage has a value.
                    if (_item.Image is not null)
                    {
                        // Captures the model this bind is for, so the callbacks can compare it
                        // with _item, which a later BindView may have replaced. For example, the
                        // holder binds field A and starts a load, then is scrolled off and rebound
                        // to field B; when A's bitmap arrives, _item is B, the check fails and the
                        // bitmap is dropped.
                        var boundItem = _item;
                        // When a preview id is present, it is loaded instead of the full image id.
                        if(_item.PreviewImage.HasValue == true)
                        {
                            // The callback writes to this holder's ImageView only if the holder
                            // still shows the same field by the time it runs.
                            _imageProvider.LoadImage(_formGuid, _formType, _item.PreviewImage.Value,
                                img => 
                                {
                                    if (ReferenceEquals(_item, boundItem))
                                        _imageField.SetImageBitmap(img);
                                });
                        }
                        else
                        {
                            _imageProvider.LoadImage(_formGuid, _formType,  _item.Image.Value,
                                img =>
                                {
                                    if (ReferenceEquals(_item, boundItem))
                                        _imageField.SetImageBitmap(img);
                                });
                        }
                    }
                }
            }

            /// <summary>
            /// Uses the same attach and detach pairing as the button cell, applied to the image
            /// view.
            /// </summary>
            public override void OnViewAttachedToWindow()
            {
                _imageField.Click += View_Click;
            }

            public override void OnViewDetachedFromWindow()
            {
                _imageField.Click -= View_Click;
            }

            /// <summary>
            /// The null check covers a holder last bound to a model that was not an
            /// ImageFieldDetailModel, in which case the tap is ignored.
            /// </summary>
            private void View_Click(object sender, EventArgs e)
            {
                if (_item != null)
                {
                    _onItemClicked.Invoke(_item, _position);
                }
            }
        }

        /// <summary>
        /// Shows only a label field's title.
        /// </summary>
        private class FormDetailLabelCellViewHolder : ViewHolderBase<FieldDetailModelBase>
        {
            public static int LayoutResource = Resource.Layout.viewh_form_detail_label;
            private TextView _headingLabel;
            private LabelFieldDetailModel _item;

            private void LoadViews()
            {
                _headingLabel = ItemView.FindViewById<TextView>(Resource.Id.heading);
            }

            public FormDetailLabelCellViewHolder(ViewGroup parent) : base(LayoutInflater.From(parent.Context)?.Inflate(LayoutResource, parent, false))
            {
                LoadViews();
            }

            public override void BindView(FieldDetailModelBase item, int position)
            {
                _item = item as LabelFieldDetailModel;
                if (_item != null)
                {
                    _headingLabel.Text= _item.Title;
                }
            }
        }

        /// <summary>
        /// Shows a text field's title and its stored value.
        /// </summary>
        private class FormDetailTextCellViewHolder : ViewHolderBase<FieldDetailModelBase>
        {
            public static int LayoutResource = Resource.Layout.viewh_form_detail_text;
            private TextView _headingLabel, _textField, _errorLabel;
            private TextFieldDetailModel _item;
            private AndroidX.CardView.Widget.CardView _card;

            private void LoadViews()
            {
                _headingLabel = ItemView.FindViewById<TextView>(Resource.Id.heading);
                _card = ItemView.FindViewById<AndroidX.CardView.Widget.CardView>(Resource.Id.card);
                _textField = ItemView.FindViewById<TextView>(Resource.Id.textField);
                _errorLabel = ItemView.FindViewById<TextView>(Resource.Id.label);
            }

            public FormDetailTextCellViewHolder(ViewGroup parent) : base(LayoutInflater.From(parent.Context)?.Inflate(LayoutResource, parent, false))
            {
                LoadViews();
            }

            public override void BindView(FieldDetailModelBase item, int position)
            {
                // As in the checkbox cell, a model of another type leaves the previous texts in
                // place.
                _item = item as TextFieldDetailModel;
                if (_item != null)
                {
                    _headingLabel.Text = _item.Title;
                    _textField.Text = _item.Value;
                }
            }
        }
    }
}
