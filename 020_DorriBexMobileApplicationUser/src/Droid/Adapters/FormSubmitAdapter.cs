/*
 * Drives a RecyclerView that shows a form's fields as cells, one per field model, with a private
 * holder class for each kind of field. Fields go into the full list through AddItem. Filter copies
 * them into a filtered list, dropping add-on fields whose tariff does not match TariffGuid. Every
 * position, count and view type the RecyclerView sees refers to that filtered list.
 * GetItemViewType turns each model type into a number, and OnCreateViewHolder turns that number
 * back into a holder, so the two tables must stay in step. Holders hook their handlers on attach,
 * unhook them on detach, and report user actions with the bound position through the callbacks
 * given to the adapter.
 */
using Android.Views;
using AndroidX.CardView.Widget;
using AndroidX.RecyclerView.Widget;
using NodaTime;
using DorriBex.Common.Mobile.Application.UserLib.Enumerations;
using DorriBex.Common.Mobile.Application.UserLib.Guids;
using DorriBex.Mobile.Application.User.Common;
using DorriBex.Mobile.Application.User.Common.Interfaces;
using DorriBex.Mobile.Application.User.Common.Models.FormSubmitFields;
using DorriBex.Mobile.Application.User.Droid.Adapters.Views;
using DorriBex.Mobile.CommonLib.Droid.Adapters.Base;
using DorriBex.Mobile.CommonLib.Droid.Extensions;
using DorriBex.Mobile.CommonLib.Extensions;
using DorriBex.Mobile.CommonLib.Interfaces;

namespace DorriBex.Mobile.Application.User.Droid.Adapters;

/// <summary>
/// Inherits the full _items list from AdapterBase and keeps a second, filtered list beside it.
/// ItemCount, binding, view types and GetItem all read only the filtered list.
/// </summary>
public class FormSubmitAdapter : AdapterBase<FieldSubmitModelBase>
{
    /// <summary>
    /// Only stores its arguments; OnCreateViewHolder later hands the callbacks and image settings
    /// to each holder it builds, so all holders of one adapter share the same delegates. No items
    /// exist yet: call AddItem for each field, then Filter, before anything appears.
    /// </summary>
    public FormSubmitAdapter(FormDefinitionGuid formGuid,
        FormTypeEnum formType,
        IFormImageProvider imageProvider,
        OnItemClick onItemClicked, 
        OnItemChanged onItemChanged,
        OnItemClick onDateClicked,
        OnItemClick onTimeClicked,
        OnItemClick onImageCaptureClicked,
        OnItemClick onImageSelectClicked,
        OnItemClick onImageRemoveClicked,
        LocalDate referenceDate,
        ILocalisationRepository localisationRepository)
    {
        _formGuid = formGuid;
        _formType = formType;
        _imageProvider = imageProvider;
        _onItemClicked = onItemClicked;
        _onItemChanged = onItemChanged;
        _onDateClicked = onDateClicked;
        _onTimeClicked = onTimeClicked;
        _onImageCaptureClicked = onImageCaptureClicked;
        _onImageSelectClicked = onImageSelectClicked;
        _onImageRemoveClicked = onImageRemoveClicked;
        _referenceDate = referenceDate;
        _localisationRepository = localisationRepository;
    }
    
    /// <summary>
    /// Subset of _items that the RecyclerView actually sees. Only Filter changes it, and it
    /// rebuilds it in full each time. Filter also uses it as its lock object.
    /// </summary>
    private readonly List<FieldSubmitModelBase> _filteredItems = [];

    /// <summary>
    /// The form identity and type are passed, with an image id, to the image provider when an image
    /// cell loads its bitmap.
    /// </summary>
    private readonly FormDefinitionGuid _formGuid;

    private readonly FormTypeEnum _formType;
    
    private readonly IFormImageProvider _imageProvider;
    
    /// <summary>
    /// Click callback shared by the checkbox, label, radio-button, select-list, tariff-category,
    /// text and button cells.
    /// </summary>
    private readonly OnItemClick _onItemClicked;
    
    /// <summary>
    /// Change callback used by the checkbox, text and add-on cells, each after it has written the
    /// user's input into the model.
    /// </summary>
    private readonly OnItemChanged _onItemChanged;
    
    /// <summary>
    /// Used by the date cell and by the date part of the date-time cell; _onTimeClicked serves only
    /// the time part.
    /// </summary>
    private readonly OnItemClick _onDateClicked;
    
    private readonly OnItemClick _onTimeClicked;
    
    /// <summary>
    /// Only image cells receive these three image callbacks.
    /// </summary>
    private readonly OnItemClick _onImageCaptureClicked;
    
    private readonly OnItemClick _onImageSelectClicked;
    
    private readonly OnItemClick _onImageRemoveClicked;
    
    /// <summary>
    /// One reference day handed to every date and date-time cell, so all dates in the list are
    /// formatted against the same day.
    /// </summary>
    private readonly LocalDate _referenceDate;
    
    private readonly ILocalisationRepository _localisationRepository;
    
    /// <summary>
    /// Current tariff filter. Null is a real value here: it keeps only add-on fields whose own
    /// TariffGuid is null.
    /// </summary>
    private TariffGuid? _tariffGuid;
    
    public TariffGuid? TariffGuid
    {
        get => _tariffGuid;
        set
        {
            // An unchanged value returns early, which skips the rebuild and the full redraw. On a
            // fresh adapter, setting null therefore does nothing, so Filter must be called
            // directly.
            if (_tariffGuid == value) return;

            _tariffGuid = value;
            Filter();
        }
    }
    
    /// <summary>
    /// Rebuilds _filteredItems from _items, keeping their original order. Non-add-on fields always
    /// pass; an add-on passes only when its TariffGuid equals the current one. Example: items Text,
    /// AddOn(A), AddOn(B), Label with TariffGuid A give Text, AddOn(A), Label, and ItemCount
    /// becomes 3. An empty _items gives an empty list and a count of 0.
    /// </summary>
    public void Filter()
    {
        lock (_filteredItems)
        {
            // Clearing first makes sure add-ons matched under an earlier tariff do not linger.
            _filteredItems.Clear();
            foreach (var item in _items)
            {
                if (item is AddOnFieldSubmitModel addOnField)
                {
                    // Equality also covers null: a null tariff matches only add-ons with a null
                    // TariffGuid.
                    if (addOnField.TariffGuid != _tariffGuid) continue;
                }

                _filteredItems.Add(item);
            }

            // Notifying the whole set covers every position shift caused by hiding or restoring
            // add-ons. Visible holders are rebound, so each holder's stored _position matches the
            // new list again.
            NotifyDataSetChanged();
        }
    }
    
    /// <summary>
    /// position indexes the filtered list, matching ItemCount. If a holder is not a ViewHolderBase
    /// of field models, the null-conditional call skips it instead of throwing.
    /// </summary>
    public override void OnBindViewHolder(RecyclerView.ViewHolder holder, int position)
    {
        (holder as ViewHolderBase<FieldSubmitModelBase>)?.BindView(_filteredItems[position], position);
    }

    /// <summary>
    /// viewType comes from GetItemViewType, so each number here must build the holder for the model
    /// type that returns it. A holder built for the wrong model would get null from its as-cast and
    /// leave its views unfilled.
    /// </summary>
    public override RecyclerView.ViewHolder? OnCreateViewHolder(ViewGroup parent, int viewType)
    {
        if (viewType == 1)
        {
            return new FormSubmitCheckBoxCellViewHolder(parent, _onItemClicked, _onItemChanged);
        }
        if (viewType == 2)
        {
            return new FormSubmitLabelCellViewHolder(parent, _onItemClicked);
        }
        if (viewType == 3)
        {
            return new FormSubmitRadioButtonCellViewHolder(parent, _onItemClicked);
        }
        if (viewType == 4)
        {
            return new FormSubmitSelectListCellViewHolder(parent, _onItemClicked);
        }
        if (viewType == 5)
        {
            // Date-based cells get the shared reference date and the localisation repository for
            // formatting.
            return new FormSubmitDateCellViewHolder(parent, _onDateClicked, _referenceDate, _localisationRepository);
        }
        if (viewType == 6)
        {
            return new FormSubmitDateTimeCellViewHolder(parent, _onDateClicked, _onTimeClicked, _referenceDate, _localisationRepository);
        }
        if (viewType == 7)
        {
            return new FormSubmitTariffCategoryCellViewHolder(parent, _onItemClicked);
        }
        if (viewType == 8)
        {
            return new FormSubmitTextCellViewHolder(parent, _onItemClicked, _onItemChanged);
        }
        if (viewType == 9)
        {
            return new FormSubmitButtonCellViewHolder(parent, _onItemClicked);
        }
        if (viewType == 10)
        {
            return new FormSubmitAddOnCellViewHolder(parent, _onItemChanged, _localisationRepository);
        }
        if (viewType == 11)
        {
            // Only the image cell needs the form identity and the image provider, to look up
            // bitmaps by id.
            return new FormSubmitImageCellViewHolder(parent, _formGuid, _formType, _imageProvider, _onImageCaptureClicked, _onImageSelectClicked, _onImageRemoveClicked);
        }
        // Reached for 0, which GetItemViewType returns for any model type it does not list, and
        // for any other unknown number.
        return null;
    }

    /// <summary>
    /// Adds to the full list only. The new field does not reach _filteredItems, ItemCount or the
    /// screen until Filter runs again.
    /// </summary>
    public void AddItem(FieldSubmitModelBase item)
    {
        _items.Add(item);
    }

    /// <summary>
    /// Counts the filtered list, so hidden add-ons never get a position.
    /// </summary>
    public override int ItemCount => _filteredItems.Count;
    
    /// <summary>
    /// The checks run in order and the first match wins, so if one listed model class derived from
    /// another, the derived check would have to come first. Example: a TextFieldSubmitModel at
    /// filtered position 4 returns 8, and OnCreateViewHolder builds a text cell for it.
    /// </summary>
    public override int GetItemViewType(int position)
    {
        var item = _filteredItems[position];
        if (item is CheckBoxFieldSubmitModel)
        {
            return 1;
        }
        if (item is LabelFieldSubmitModel)
        {
            return 2;
        }
        if (item is RadioButtonFieldSubmitModel)
        {
            return 3;
        }
        if (item is SelectListFieldSubmitModel)
        {
            return 4;
        }
        if (item is DateFieldSubmitModel)
        {
            return 5;
        }
        if (item is DateTimeFieldSubmitModel)
        {
            return 6;
        }
        if (item is TariffCategoryFieldSubmitModel)
        {
            return 7;
        }
        if (item is TextFieldSubmitModel)
        {
            return 8;
        }
        if (item is ButtonFieldSubmitModel)
        {
            return 9;
        }
        if (item is AddOnFieldSubmitModel)
        {
            return 10;
        }
        if (item is ImageFieldSubmitModel)
        {
            return 11;
        }
        return 0;
    }
    
    /// <summary>
    /// Reads the filtered list, so a position given to a click or change callback leads back to the
    /// same field here. An index outside the filtered list throws from the list indexer.
    /// </summary>
    public FieldSubmitModelBase? GetItem(int position)
    {
        return _filteredItems[position];
    }

    /// <summary>
    /// Shows an add-on field as a card with one child row per add-on choice. The rows are rebuilt
    /// on every bind, and all of them report through one handler that updates the model's Values
    /// collection.
    /// </summary>
    private class FormSubmitAddOnCellViewHolder : ViewHolderBase<FieldSubmitModelBase>
    {
        #region controls definitions

        private TextView _headingLabel;
        private CardView _card;
        private TextView _icon;
        private TextView _line;
        private LinearLayout _itemGroup;
        private TextView _errorLabel;

        /// <summary>
        /// Each id must exist in the inflated layout. The null-forgiving operator only silences the
        /// compiler, so a missing id fails later, when the field is first used.
        /// </summary>
        private void LoadViews()
        {
            _headingLabel = ItemView.FindViewById<TextView>(Resource.Id.headingLabel)!;
            _card = ItemView.FindViewById<CardView>(Resource.Id.Card)!;
            _icon = ItemView.FindViewById<TextView>(Resource.Id.headingIcon)!;
            _line = ItemView.FindViewById<TextView>(Resource.Id.headingLineTop)!;
            _itemGroup = ItemView.FindViewById<LinearLayout>(Resource.Id.itemGroup)!;
            _errorLabel = ItemView.FindViewById<TextView>(Resource.Id.errorMessageText)!;
        }

        #endregion
        
        public static int LayoutResource = Resource.Layout.FormSubmit_AddOnField;

        /// <summary>
        /// parent must not be null because its context is used to inflate the layout. Passing false
        /// for attachToRoot leaves adding the view to the RecyclerView.
        /// </summary>
        public FormSubmitAddOnCellViewHolder(ViewGroup? parent, OnItemChanged onItemChanged, ILocalisationRepository localisationRepository) :
            base(LayoutInflater.From(parent!.Context)?.Inflate(LayoutResource, parent, false))
        {
            LoadViews();

            // The inflater is kept because every BindView inflates a fresh set of child rows.
            _inflater = LayoutInflater.From(parent.Context)!;
            _onItemChanged = onItemChanged;
            _localisationRepository = localisationRepository;
        }

        /// <summary>
        /// Null until bound, or when the bound field is another type; the change handler checks it
        /// before use.
        /// </summary>
        private AddOnFieldSubmitModel? _item;
        private readonly OnItemChanged _onItemChanged;
        private readonly ILocalisationRepository _localisationRepository;
        /// <summary>
        /// Position stored at bind time and reported with every change.
        /// </summary>
        private int _position;

        /// <summary>
        /// The child rows currently inside _itemGroup, kept so that lifecycle calls can be
        /// forwarded to each one.
        /// </summary>
        private readonly List<FormSubmitAddOnItemView> _itemViews = [];
        private readonly LayoutInflater _inflater;

        public override void BindView(FieldSubmitModelBase item, int position)
        {
            _item = item as AddOnFieldSubmitModel;

            // Clearing happens before the null check, so a holder rebound to a field of another
            // type ends up with no rows rather than the previous field's rows.
            ViewsClear();
            
            if (_item != null)
            {
                _headingLabel.Text = _item.Title;
                _errorLabel.Text = _item.Error;

                // isFirst is true only for the first row: a model with three items passes true,
                // false, false to Initialise.
                var isFirst = true;
                foreach (var itemModel in _item.Items)
                {
                    // Every row is built with this holder's OnAddOnChanged, so a toggle in any row
                    // goes through one place that updates Values and reports the whole field.
                    var itemView = new FormSubmitAddOnItemView(_inflater,
                        OnAddOnChanged,
                        _localisationRepository);
                    itemView.Initialise(itemModel, _item.Values, isFirst);
                    _itemViews.Add(itemView);

                    _itemGroup.AddView(itemView.View);

                    isFirst = false;
                }
            }
            
            // OnAddOnChanged reads _position when it runs, not when a row is built, so setting it
            // after the loop still reaches every report.
            _position = position;
        }

        /// <summary>
        /// Keeps Values in step with the rows: checking adds the row's Guid, unchecking removes it,
        /// then the whole field is reported. Example: Values {A} with row B checked becomes {A, B};
        /// unchecking A afterwards leaves {B}.
        /// </summary>
        private void OnAddOnChanged(Guid itemGuid, bool isChecked)
        {
            // _item is null when the last bind was not an add-on field; the toggle is then ignored
            // and nothing is reported.
            if (_item == null) return;
            
            if (isChecked)
            {
                _item.Values.Add(itemGuid);
            }
            else
            {
                _item.Values.Remove(itemGuid);
            }
            // The field is reported after Values is updated, so the callback sees the new
            // selection.
            _onItemChanged.Invoke(_item, _position);
        }
        
        /// <summary>
        /// Forwards the attach to every current row, mirroring the detach below; BindView itself
        /// only builds and adds the rows.
        /// </summary>
        public override void OnViewAttachedToWindow()
        {
            foreach (var itemView in _itemViews)
            {
                itemView.OnViewAttachedToWindow();
            }
        }

        /// <summary>
        /// Children are only told of the detach so they can unhook their handlers; they stay in
        /// place for a holder that reattaches without a fresh BindView.
        /// </summary>
        public override void OnViewDetachedFromWindow()
        {
            foreach (var itemView in _itemViews)
            {
                itemView.OnViewDetachedFromWindow();
            }
        }

        /// <summary>
        /// Each row is detached before removal so its handlers are unhooked. The view group and the
        /// list are then both emptied, so they stay matched.
        /// </summary>
        private void ViewsClear()
        {
            foreach (var itemView in _itemViews)
            {
                itemView.OnViewDetachedFromWindow();
            }
            _itemGroup.RemoveAllViews();
            _itemViews.Clear();
        }
    }
    
    
    
    /// <summary>
    /// A single button whose text is the field title; a tap is reported through the shared click
    /// callback.
    /// </summary>
    private class FormSubmitButtonCellViewHolder : ViewHolderBase<FieldSubmitModelBase>
    {
        #region controls definitions

        private Button _button;

        private void LoadViews()
        {
            _button = ItemView.FindViewById<Button>(Resource.Id.actionButton)!;
        }

        #endregion
        
        public static int LayoutResource = Resource.Layout.FormSubmit_ButtonField;
        
        public FormSubmitButtonCellViewHolder(ViewGroup? parent, OnItemClick onItemClicked) :
            base(LayoutInflater.From(parent!.Context)?.Inflate(LayoutResource, parent, false))
        {
            LoadViews();

            _onItemClicked = onItemClicked;
        }

        private ButtonFieldSubmitModel? _item;
        private readonly OnItemClick _onItemClicked;
        private int _position;

        public override void BindView(FieldSubmitModelBase item, int position)
        {
            _item = item as ButtonFieldSubmitModel;
            // _position is stored even when the cast fails; the click handler's null check on
            // _item is what stops a report.
            _position = position;

            // A null title, or a field of another type, clears the button text.
            _button.Text = _item?.Title;
        }
        
        /// <summary>
        /// Hooking on attach and unhooking on detach keeps at most one handler on the button while
        /// holders are recycled.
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
            if (_item == null)return;

            _onItemClicked.Invoke(_item, _position);
        }
    }
    
    /// <summary>
    /// Shows a true/false field as a switch. Switch changes update the model, and a row tap goes to
    /// the click callback, after which the cell re-reads the model.
    /// </summary>
    private class FormSubmitCheckBoxCellViewHolder : ViewHolderBase<FieldSubmitModelBase>
    {
        #region controls definitions

        private TextView _headingLabel;
        private CardView _card;
        private TextView _icon;
        private TextView _line;
        private TextView _textLabel;
        private Switch _switch;
        private TextView _errorLabel;

        private void LoadViews()
        {
                        
            _headingLabel = ItemView.FindViewById<TextView>(Resource.Id.headingLabel)!;
            _card = ItemView.FindViewById<CardView>(Resource.Id.Card)!;
            _icon = ItemView.FindViewById<TextView>(Resource.Id.headingIcon)!;
            _line = ItemView.FindViewById<TextView>(Resource.Id.headingLineTop)!;
            _textLabel = ItemView.FindViewById<TextView>(Resource.Id.label)!;
            _switch = ItemView.FindViewById<Switch>(Resource.Id.valuesSwitch)!;
            _errorLabel = ItemView.FindViewById<TextView>(Resource.Id.errorMessageText)!;
        }

        #endregion
        
        public static int LayoutResource = Resource.Layout.FormSubmit_CheckBox_Cell;

        public FormSubmitCheckBoxCellViewHolder(ViewGroup? parent, OnItemClick onItemClicked, OnItemChanged onItemChanged) :
            base(LayoutInflater.From(parent!.Context)?.Inflate(LayoutResource, parent, false))
        {
            LoadViews();

            _onItemClicked = onItemClicked;
            _onItemChanged = onItemChanged;
        }

        private CheckBoxFieldSubmitModel? _item;
        private readonly OnItemClick _onItemClicked;
        private readonly OnItemChanged _onItemChanged;
        private int _position;
        /// <summary>
        /// True only while BindView runs, so the switch changes BindView makes itself are not taken
        /// as user input.
        /// </summary>
        private bool _isBinding;

        public override void BindView(FieldSubmitModelBase item, int position)
        {
            // Setting Checked raises CheckedChange when the state differs and a handler is
            // attached. Without the flag, each rebind would write the value back and call
            // _onItemChanged for a change no user made. The finally block clears the flag even if
            // binding throws.
            try
            {
                _isBinding = true;

                _item = item as CheckBoxFieldSubmitModel;

                if (_item != null)
                {
                    _textLabel.Text = _item.Title;
                    _switch.Checked = _item.Value;
                    _errorLabel.Text = _item.Error;
                }

                _position = position;
            }
            finally
            {
                _isBinding = false;
            }
        }
        
        public override void OnViewAttachedToWindow()
        {
            ItemView.Click += View_Click;
            _switch.CheckedChange += _switch_CheckedChange;
        }

        /// <summary>
        /// Copies the switch state into the model, reports the change, then refreshes the error
        /// text so any change the callback made to Error shows at once.
        /// </summary>
        private void _switch_CheckedChange(object? sender, CompoundButton.CheckedChangeEventArgs e)
        {
            if (_item == null) return;

            if (!_isBinding)
            {
                _item.Value = _switch.Checked;
                _onItemChanged.Invoke(_item, _position);
                _errorLabel.Text = _item.Error;
            }
        }

        public override void OnViewDetachedFromWindow()
        {
            ItemView.Click -= View_Click;
            _switch.CheckedChange -= _switch_CheckedChange;
        }
        
        /// <summary>
        /// The click callback may change the model's Value, and writing it back to the switch shows
        /// the result. If it did change, setting Checked raises CheckedChange outside binding,
        /// which stores the same value and also calls _onItemChanged. Example: the callback flips
        /// Value from false to true, the switch turns on, and the change handler reports the field.
        /// </summary>
        private void View_Click(object sender, EventArgs e)
        {
            if (_item == null)return;

            _onItemClicked.Invoke(_item, _position);

            _switch.Checked = _item.Value;
            _errorLabel.Text = _item.Error;
        }
    }
    
    /// <summary>
    /// Shows a date field as text. The cell never changes the date itself; a tap on the date text
    /// hands the field and position to the date callback.
    /// </summary>
    private class FormSubmitDateCellViewHolder : ViewHolderBase<FieldSubmitModelBase>
    {
        #region controls definitions

        private TextView _headingLabel;
        private CardView _card;
        private TextView _icon;
        private TextView _line;
        private TextView _dateText;
        private TextView _errorLabel;

        private void LoadViews()
        {                     
            _headingLabel = ItemView.FindViewById<TextView>(Resource.Id.headingLabel)!;
            _card = ItemView.FindViewById<CardView>(Resource.Id.Card)!;
            _icon = ItemView.FindViewById<TextView>(Resource.Id.headingIcon)!;
            _line = ItemView.FindViewById<TextView>(Resource.Id.headingLineTop)!;
            _dateText = ItemView.FindViewById<TextView>(Resource.Id.dateText)!;
            _errorLabel = ItemView.FindViewById<TextView>(Resource.Id.errorMessageText)!;
        }

        #endregion
        
        public static int LayoutResource = Resource.Layout.FormSubmit_Date_Cell;

        public FormSubmitDateCellViewHolder(ViewGroup? parent, OnItemClick onDateClicked, LocalDate referenceDate, ILocalisationRepository localisationRepository) :
            base(LayoutInflater.From(parent!.Context)?.Inflate(LayoutResource, parent, false))
        {
            LoadViews();

            _onDateClicked = onDateClicked;
            _referenceDate = referenceDate;
            _localisationRepository = localisationRepository;
        }

        private DateFieldSubmitModel? _item;
        private readonly OnItemClick _onDateClicked;
        private readonly LocalDate _referenceDate;
        private readonly ILocalisationRepository _localisationRepository;
        private int _position;

        public override void BindView(FieldSubmitModelBase item, int position)
        {
            _item = item as DateFieldSubmitModel;
            _position = position;
            
            if (_item != null)
            {
                _headingLabel.Text = _item.Title;
                // NiceDate formats Value using the adapter's reference date and the session date
                // format from the localisation repository.
                _dateText.Text = _item.Value.NiceDate(_referenceDate, _localisationRepository.Session_Date_Format, _localisationRepository);
                _errorLabel.Text = _item.Error;
            }
        }
        
        public override void OnViewAttachedToWindow()
        {
            // Only the date text is clickable here, not ItemView.
            _dateText.Click += _dateText_Click;
        }

        private void _dateText_Click(object? sender, EventArgs e)
        {
            if(_item == null)return;

            _onDateClicked.Invoke(_item, _position);
        }

        public override void OnViewDetachedFromWindow()
        {
            _dateText.Click -= _dateText_Click;
        }
    }
    
    /// <summary>
    /// Shows one value as separate date and time texts, each with its own tap callback; the cell
    /// never edits the value itself.
    /// </summary>
    private class FormSubmitDateTimeCellViewHolder : ViewHolderBase<FieldSubmitModelBase>
    {
        #region controls definitions

        private TextView _headingLabel;
        private CardView _card;
        private TextView _icon;
        private TextView _line;
        private TextView _timeText, _dateText;
        private TextView _errorLabel;

        private void LoadViews()
        {
            _headingLabel = ItemView.FindViewById<TextView>(Resource.Id.headingLabel)!;
            _card = ItemView.FindViewById<CardView>(Resource.Id.Card)!;
            _icon = ItemView.FindViewById<TextView>(Resource.Id.headingIcon)!;
            _line = ItemView.FindViewById<TextView>(Resource.Id.headingLineTop)!;
            _timeText = ItemView.FindViewById<TextView>(Resource.Id.timeText)!;
            _dateText = ItemView.FindViewById<TextView>(Resource.Id.dateText)!;
            _errorLabel = ItemView.FindViewById<TextView>(Resource.Id.errorMessageText)!;
        }

        #endregion
        
        public static int LayoutResource = Resource.Layout.FormSubmit_DateTime_Cell;

        public FormSubmitDateTimeCellViewHolder(ViewGroup? parent, OnItemClick onDateClicked, OnItemClick onTimeClicked, LocalDate referenceDate, ILocalisationRepository localisationRepository) :
            base(LayoutInflater.From(parent!.Context)?.Inflate(LayoutResource, parent, false))
        {
            LoadViews();

            _onDateClicked = onDateClicked;
            _onTimeClicked = onTimeClicked;
            _referenceDate = referenceDate;
            _localisationRepository = localisationRepository;
        }

        private DateTimeFieldSubmitModel? _item;
        private readonly OnItemClick _onTimeClicked;
        private readonly OnItemClick _onDateClicked;
        private readonly LocalDate _referenceDate;
        private readonly ILocalisationRepository _localisationRepository;
        private int _position;

        public override void BindView(FieldSubmitModelBase item, int position)
        {
            _item = item as DateTimeFieldSubmitModel;
            _position = position;
            
            if (_item != null)
            {
                _headingLabel.Text = _item.Title;
                // The date part is formatted the same way as in the date cell, while the time part
                // uses the repository's time format.
                _dateText.Text =_item.Value.Date
                    .NiceDate(_referenceDate, _localisationRepository.Session_Date_Format, _localisationRepository);
                _timeText.Text = _item.Value.TimeOfDay.ToString(_localisationRepository.Time_Format, null);
                _errorLabel.Text = _item.Error;
            }
        }
        
        public override void OnViewAttachedToWindow()
        {
            _dateText.Click += _dateText_Click;
            _timeText.Click += _timeText_Click;
        }

        /// <summary>
        /// Both taps pass the same field and position; only the callback differs.
        /// </summary>
        private void _timeText_Click(object? sender, EventArgs e)
        {
            if (_item == null) return;
            
            _onTimeClicked.Invoke(_item, _position);
        }

        private void _dateText_Click(object? sender, EventArgs e)
        {
            if(_item == null)return;

            _onDateClicked.Invoke(_item, _position);
        }

        public override void OnViewDetachedFromWindow()
        {
            _dateText.Click -= _dateText_Click;
            _timeText.Click -= _timeText_Click;
        }
    }
    
    /// <summary>
    /// Shows an image field with capture, select and remove buttons. The bitmap comes from the
    /// image provider through a callback that may run later.
    /// </summary>
    private class FormSubmitImageCellViewHolder : ViewHolderBase<FieldSubmitModelBase>
    {
        #region controls definitions

        private TextView _headingLabel;
        private CardView _card;
        private TextView _icon;
        private TextView _line;
        private ImageView _imageField;
        private Button _captureButton;
        private Button _selectButton;
        private Button _removeButton;
        private TextView _errorLabel;

        private void LoadViews()
        {
            _headingLabel = ItemView.FindViewById<TextView>(Resource.Id.headingLabel)!;
            _card = ItemView.FindViewById<CardView>(Resource.Id.Card)!;
            _icon = ItemView.FindViewById<TextView>(Resource.Id.headingIcon)!;
            _line = ItemView.FindViewById<TextView>(Resource.Id.headingLineTop)!;
            _imageField = ItemView.FindViewById<ImageView>(Resource.Id.imageField)!;
            _captureButton = ItemView.FindViewById<Button>(Resource.Id.captureButton)!;
            _selectButton = ItemView.FindViewById<Button>(Resource.Id.selectButton)!;
            _removeButton = ItemView.FindViewById<Button>(Resource.Id.removeButton)!;
            _errorLabel = ItemView.FindViewById<TextView>(Resource.Id.errorMessageText)!;
        }

        #endregion
        
        public static int LayoutResource = Resource.Layout.FormSubmit_Image_Cell;

        public FormSubmitImageCellViewHolder(ViewGroup? parent, 
            FormDefinitionGuid formGuid, 
            FormTypeEnum formType,
            IFormImageProvider imageProvider,
            OnItemClick onImageCaptureClicked,
            OnItemClick onImageSelectClicked,
            OnItemClick onImageRemoveClicked) :
            base(LayoutInflater.From(parent!.Context)?.Inflate(LayoutResource, parent, false))
        {
            LoadViews();

            _formGuid = formGuid;
            _formType = formType;
            _imageProvider = imageProvider;
            _onImageCaptureClicked = onImageCaptureClicked;
            _onImageSelectClicked = onImageSelectClicked;
            _onImageRemoveClicked = onImageRemoveClicked;
            // The button captions are fixed strings that do not depend on the bound field, so they
            // are set once here.
            _removeButton.Text = "v";
            _selectButton.Text = "u";
            _captureButton.Text = "t";
        }

        private ImageFieldSubmitModel? _item;
        private readonly FormDefinitionGuid _formGuid;
        private readonly FormTypeEnum _formType;
        private readonly IFormImageProvider _imageProvider;
        private readonly OnItemClick _onImageCaptureClicked;
        private readonly OnItemClick _onImageSelectClicked;
        private readonly OnItemClick _onImageRemoveClicked;
        private int _position;

        public override void BindView(FieldSubmitModelBase item, int position)
        {
            _item = item as ImageFieldSubmitModel;
            _position = position;
            
            if (_item != null)
            {
                _headingLabel.Text = _item.Title;
                // Starting from the empty state means a recycled holder never shows the previous
                // field's bitmap or buttons, whether a load is still pending or this field has no
                // image.
                _imageField.SetImageBitmap(null);
                _removeButton.Visibility = ViewStates.Gone;
                _selectButton.Visibility = ViewStates.Visible;
                _captureButton.Visibility = ViewStates.Visible;
                // Local copy of the bound field, compared by reference in both load callbacks.
                var boundItem = _item;
                // Images are looked up only when Image has a value; a preview alone, without
                // Image, leaves the empty state in place.
                if (_item.Image.HasValue)
                {
                    if (_item.PreviewImage.HasValue)
                    {
                        // The preview image takes precedence over the full image when both are
                        // present. The callback may arrive after this holder has been rebound to
                        // another item, so it returns early unless the holder still shows the same
                        // item.
                        _imageProvider.LoadImage(_formGuid, _formType, _item.PreviewImage.Value, img =>
                        {
                            if (!ReferenceEquals(_item, boundItem)) return;
                            // When a bitmap arrives, the cell switches to the filled state: remove
                            // is shown, select and capture are hidden.
                            _imageField.SetImageBitmap(img);
                            _removeButton.Visibility = ViewStates.Visible;
                            _selectButton.Visibility = ViewStates.Gone;
                            _captureButton.Visibility = ViewStates.Gone;
                        });
                    }
                    else
                    {
                        // With no preview, the full image is loaded, using the same guard and the
                        // same switch to the filled state.
                        _imageProvider.LoadImage(_formGuid, _formType, _item.Image.Value, img =>
                        {
                            if (!ReferenceEquals(_item, boundItem)) return;
                            _imageField.SetImageBitmap(img);
                            _removeButton.Visibility = ViewStates.Visible;
                            _selectButton.Visibility = ViewStates.Gone;
                            _captureButton.Visibility = ViewStates.Gone;
                        });
                    }
                }
                // Set straight away rather than in the callbacks, so an error shows even while the
                // image is loading.
                _errorLabel.Text = _item.Error;
            }
        }
        
        public override void OnViewAttachedToWindow()
        {
            // All three buttons are hooked while the view is attached. Gone views cannot be
            // tapped, so only the actions visible in the current state reach their callbacks.
            _captureButton.Click += _captureButton_Click;
            _selectButton.Click += _selectButton_Click;
            _removeButton.Click += _removeButton_Click;
        }

        public override void OnViewDetachedFromWindow()
        {
            _captureButton.Click -= _captureButton_Click;
            _selectButton.Click -= _selectButton_Click;
            _removeButton.Click -= _removeButton_Click;
        }

        /// <summary>
        /// The cell only reports the field; its image and buttons change only on the next BindView.
        /// </summary>
        private void _removeButton_Click(object? sender, EventArgs e)
        {
            if (_item == null) return;

            _onImageRemoveClicked.Invoke(_item, _position);
        }

        private void _selectButton_Click(object? sender, EventArgs e)
        {
            if (_item == null) return;

            _onImageSelectClicked.Invoke(_item, _position);
        }

        private void _captureButton_Click(object? sender, EventArgs e)
        {
            if(_item == null)return;

            _onImageCaptureClicked.Invoke(_item, _position);
        }
    }

    /// <summary>
    /// Shows a field made of a heading only. The text colour shows whether the field has a URL, and
    /// taps on the heading go to the click callback either way.
    /// </summary>
    private class FormSubmitLabelCellViewHolder : ViewHolderBase<FieldSubmitModelBase>
    {
        #region controls definitions

        private TextView _headingLabel;

        private void LoadViews()
        {
            _headingLabel = ItemView.FindViewById<TextView>(Resource.Id.headingLabel)!;
        }

        #endregion
        
        public static int LayoutResource = Resource.Layout.FormSubmit_Label_Cell;
        
        public FormSubmitLabelCellViewHolder(ViewGroup? parent, OnItemClick onItemClicked) :
            base(LayoutInflater.From(parent!.Context)?.Inflate(LayoutResource, parent, false))
        {
            LoadViews();

            _onItemClicked = onItemClicked;
        }

        private LabelFieldSubmitModel? _item;
        private readonly OnItemClick _onItemClicked;
        private int _position;

        public override void BindView(FieldSubmitModelBase item, int position)
        {
            _item = item as LabelFieldSubmitModel;
            
            if (_item != null)
            {
                _headingLabel.Text = _item.Title;
                // Null and empty both count as no URL: an empty Url gives black text, and any
                // non-empty Url gives the hyperlink colour.
                if (string.IsNullOrEmpty(_item.Url))
                {
                    _headingLabel.SetTextColor_FromResource(Resource.Color.application_text_black);
                }
                else
                {
                    _headingLabel.SetTextColor_FromResource(Resource.Color.application_hyperlink_blue);
                }
            }

            _position = position;
        }
        
        public override void OnViewAttachedToWindow()
        {
            // Only the heading is clickable here, not ItemView.
            _headingLabel.Click += View_Click;
        }

        public override void OnViewDetachedFromWindow()
        {
            _headingLabel.Click -= View_Click;
        }
        
        private void View_Click(object sender, EventArgs e)
        {
            if (_item == null) return;

            _onItemClicked.Invoke(_item, _position);
        }
    }
    
    /// <summary>
    /// Shows the chosen value of a single-choice field as text. A tap anywhere on the row goes to
    /// the click callback, and the shown value changes only when the row is rebound.
    /// </summary>
    private class FormSubmitRadioButtonCellViewHolder : ViewHolderBase<FieldSubmitModelBase>
    {
        #region controls definitions

        private TextView _headingLabel;
        private CardView _card;
        private TextView _icon;
        private TextView _line;
        private TextView _textField;
        private TextView _errorLabel;

        private void LoadViews()
        {
            _headingLabel = ItemView.FindViewById<TextView>(Resource.Id.headingLabel)!;
            _card = ItemView.FindViewById<CardView>(Resource.Id.Card)!;
            _icon = ItemView.FindViewById<TextView>(Resource.Id.headingIcon)!;
            _line = ItemView.FindViewById<TextView>(Resource.Id.headingLineTop)!;
            _textField = ItemView.FindViewById<TextView>(Resource.Id.detailsText)!;
            _errorLabel = ItemView.FindViewById<TextView>(Resource.Id.errorMessageText)!;
        }

        #endregion
        
        public static int LayoutResource = Resource.Layout.FormSubmit_RadioButton;

        public FormSubmitRadioButtonCellViewHolder(ViewGroup? parent, OnItemClick onItemClicked) :
            base(LayoutInflater.From(parent!.Context)?.Inflate(LayoutResource, parent, false))
        {
            LoadViews();

            _onItemClicked = onItemClicked;
        }

        private RadioButtonFieldSubmitModel? _item;
        private readonly OnItemClick _onItemClicked;
        private int _position;

        public override void BindView(FieldSubmitModelBase item, int position)
        {
            _item = item as RadioButtonFieldSubmitModel;
            _position = position;
            
            if (_item != null)
            {
                _headingLabel.Text = _item.Title;
                _textField.Text = _item.Value;
                _errorLabel.Text = _item.Error;
            }
        }
        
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
            if (_item == null) return;

            _onItemClicked.Invoke(_item, _position);
        }
    }
    
    /// <summary>
    /// Same display and tap handling as the radio-button cell, for a select-list field: Value shown
    /// as text, a whole-row tap goes to the click callback, and there is no editing in the cell.
    /// </summary>
    private class FormSubmitSelectListCellViewHolder : ViewHolderBase<FieldSubmitModelBase>
    {
        #region controls definitions

        private TextView _headingLabel;
        private CardView _card;
        private TextView _icon;
        private TextView _line;
        private TextView _textField;
        private TextView _errorLabel;

        private void LoadViews()
        {
            _headingLabel = ItemView.FindViewById<TextView>(Resource.Id.headingLabel)!;
            _card = ItemView.FindViewById<CardView>(Resource.Id.Card)!;
            _icon = ItemView.FindViewById<TextView>(Resource.Id.headingIcon)!;
            _line = ItemView.FindViewById<TextView>(Resource.Id.headingLineTop)!;
            _textField = ItemView.FindViewById<TextView>(Resource.Id.detailsText)!;
            _errorLabel = ItemView.FindViewById<TextView>(Resource.Id.errorMessageText)!;
        }

        #endregion
        
        public static int LayoutResource = Resource.Layout.FormSubmit_SelectList_Cell;

        public FormSubmitSelectListCellViewHolder(ViewGroup? parent, OnItemClick onItemClicked) :
            base(LayoutInflater.From(parent!.Context)?.Inflate(LayoutResource, parent, false))
        {
            LoadViews();

            _onItemClicked = onItemClicked;
        }

        private SelectListFieldSubmitModel? _item;
        private readonly OnItemClick _onItemClicked;
        private int _position;

        public override void BindView(FieldSubmitModelBase item, int position)
        {
            _item = item as SelectListFieldSubmitModel;
            _position = position;
            
            if (_item != null)
            {
                _headingLabel.Text = _item.Title;
                _textField.Text = _item.Value;
                _errorLabel.Text = _item.Error;
            }
        }
        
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
            if (_item == null) return;

            _onItemClicked.Invoke(_item, _position);
        }
    }
    
    /// <summary>
    /// Shows a tariff category field by looking up the display name of its selected category.
    /// </summary>
    private class FormSubmitTariffCategoryCellViewHolder : ViewHolderBase<FieldSubmitModelBase>
    {
        #region controls definitions

        private TextView _headingLabel;
        private CardView _card;
        private TextView _icon;
        private TextView _line;
        private TextView _textField;
        private TextView _errorLabel;

        private void LoadViews()
        {
            _headingLabel = ItemView.FindViewById<TextView>(Resource.Id.headingLabel)!;
            _card = ItemView.FindViewById<CardView>(Resource.Id.Card)!;
            _icon = ItemView.FindViewById<TextView>(Resource.Id.headingIcon)!;
            _line = ItemView.FindViewById<TextView>(Resource.Id.headingLineTop)!;
            _textField = ItemView.FindViewById<TextView>(Resource.Id.detailsText)!;
            _errorLabel = ItemView.FindViewById<TextView>(Resource.Id.errorMessageText)!;
        }

        #endregion
        
        public static int LayoutResource = Resource.Layout.FormSubmit_TariffCategory_Cell;

        public FormSubmitTariffCategoryCellViewHolder(ViewGroup? parent, OnItemClick onItemClicked) :
            base(LayoutInflater.From(parent!.Context)?.Inflate(LayoutResource, parent, false))
        {
            LoadViews();

            _onItemClicked = onItemClicked;
        }

        private TariffCategoryFieldSubmitModel? _item;
        private readonly OnItemClick _onItemClicked;
        private int _position;

        public override void BindView(FieldSubmitModelBase item, int position)
        {
            _item = item as TariffCategoryFieldSubmitModel;
            _position = position;
            
            if (_item != null)
            {
                _headingLabel.Text = _item.Title;
                // Cleared first so a recycled holder does not keep an old name when the lookup
                // misses.
                _textField.Text = "";

                // Items maps category keys to display names, and Value is the selected key.
                // Example: Items {K1: "Standard"} with Value K1 shows "Standard"; a Value that is
                // not among the keys leaves the text empty.
                if (_item.Items.TryGetValue(_item.Value, out var categoryName))
                {
                    _textField.Text = categoryName;
                }
                _errorLabel.Text = _item.Error;
            }
        }
        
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
            if (_item == null) return;

            _onItemClicked.Invoke(_item, _position);
        }
    }
    
    /// <summary>
    /// Shows an editable text field and writes each edit straight into the model.
    /// </summary>
    private class FormSubmitTextCellViewHolder : ViewHolderBase<FieldSubmitModelBase>
    {
        #region controls definitions

        private TextView _headingLabel;
        private CardView _card;
        private TextView _icon;
        private TextView _line;
        private EditText _textField;
        private TextView _errorLabel;

        private void LoadViews()
        {
            _headingLabel = ItemView.FindViewById<TextView>(Resource.Id.headingLabel)!;
            _card = ItemView.FindViewById<CardView>(Resource.Id.Card)!;
            _icon = ItemView.FindViewById<TextView>(Resource.Id.headingIcon)!;
            _line = ItemView.FindViewById<TextView>(Resource.Id.headingLineTop)!;
            _textField = ItemView.FindViewById<EditText>(Resource.Id.detailsText)!;
            _errorLabel = ItemView.FindViewById<TextView>(Resource.Id.errorMessageText)!;
        }

        #endregion
        
        public static int LayoutResource = Resource.Layout.FormSubmit_Text_Cell;

        public FormSubmitTextCellViewHolder(ViewGroup? parent, OnItemClick onItemClicked, OnItemChanged onItemChanged) :
            base(LayoutInflater.From(parent!.Context)?.Inflate(LayoutResource, parent, false))
        {
            LoadViews();

            _onItemClicked = onItemClicked;
            _onItemChanged = onItemChanged;
        }

        private TextFieldSubmitModel? _item;
        private readonly OnItemClick _onItemClicked;
        private readonly OnItemChanged _onItemChanged;
        private bool _isBinding;
        private int _position;

        public override void BindView(FieldSubmitModelBase item, int position)
        {
            // The flag suppresses the TextChanged raised by setting Text below, so rebinding a
            // recycled holder does not overwrite the model or call _onItemChanged. The finally
            // block clears it even if binding throws.
            try
            {
                _isBinding = true;
                _item = item as TextFieldSubmitModel;
                _position = position;
                
                if (_item != null)
                {
                    _headingLabel.Text = _item.Title;
                    _textField.Text = _item.Value;
                    _errorLabel.Text = _item.Error;
                }
            }
            finally
            {
                _isBinding = false;
            }
        }
        
        public override void OnViewAttachedToWindow()
        {
            // Each handler is paired with a removal on detach, so a recycled holder carries at
            // most one of each.
            ItemView.Click += View_Click;
            _textField.TextChanged += _textField_TextChanged;
        }

        private void _textField_TextChanged(object? sender, Android.Text.TextChangedEventArgs e)
        {
            if (_item == null) return;

            if (!_isBinding)
            {
                // A null Text is stored as an empty string, so the model never gets null from
                // here; every edit reports the field.
                _item.Value = _textField.Text ?? "";
                _onItemChanged.Invoke(_item, _position);
                // Re-read after the callback so any Error it set shows while the user types.
                _errorLabel.Text = _item.Error;
            }
        }

        public override void OnViewDetachedFromWindow()
        {
            ItemView.Click -= View_Click;
            _textField.TextChanged -= _textField_TextChanged;
        }
        
        private void View_Click(object sender, EventArgs e)
        {
            if (_item == null) return;

            _onItemClicked.Invoke(_item, _position);
        }
    }
    
    /// <summary>
    /// Invoked when an item needs attention, but may have no effect on bindings. Allows the adapter to update the UI.
    /// </summary>
    public delegate void OnItemChanged(FieldSubmitModelBase item, int position);
    
    /// <summary>
    /// Invoked when an item has been clicked
    /// </summary>
    public delegate void OnItemClick(FieldSubmitModelBase item, int position);
}
