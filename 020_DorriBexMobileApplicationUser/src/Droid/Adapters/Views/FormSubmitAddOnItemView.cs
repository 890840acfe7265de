using System;
using System.Collections.Generic;
using Android.Views;
using Android.Widget;
using DorriBex.Mobile.Application.User.Common;
using DorriBex.Mobile.Application.User.Common.Models.FormSubmitFields;

namespace DorriBex.Mobile.Application.User.Droid.Adapters.Views
{
    /// <summary>
    /// One add-on of a form's add-on field: a separator (hidden on the first row), a check box with the
    /// add-on's text, and its gross amount. Ticking or unticking reports the add-on's guid and state
    /// while the row is attached.
    /// </summary>
    public class FormSubmitAddOnItemView
    {
        private readonly Action<Guid, bool> _onChanged;
        private readonly ILocalisationRepository _localisationRepository;

        public readonly View View;

        private readonly View _separator;
        private readonly CheckBox _checkBox;
        private readonly TextView _amountLabel;

        private AddOnFieldSubmitModel.AddOnItemFieldSubmitModel? _item;

        public FormSubmitAddOnItemView(LayoutInflater inflater, Action<Guid, bool> onChanged, ILocalisationRepository localisationRepository)
        {
            _onChanged = onChanged;
            _localisationRepository = localisationRepository;

            var layout = new LinearLayout(inflater.Context);
            _separator = new View(inflater.Context);
            _checkBox = new CheckBox(inflater.Context);
            _amountLabel = new TextView(inflater.Context);
            layout.AddView(_separator);
            layout.AddView(_checkBox);
            layout.AddView(_amountLabel);
            View = layout;
        }

        public void Initialise(AddOnFieldSubmitModel.AddOnItemFieldSubmitModel item, HashSet<Guid> values, bool isFirst)
        {
            _item = item;
            _separator.Visibility = isFirst ? ViewStates.Gone : ViewStates.Visible;
            _checkBox.Text = item.Text;
            _checkBox.Checked = values.Contains(item.Guid);
            // As on the session detail's add-on rows, a zero amount shows no price.
            _amountLabel.Text = item.AmountGross == 0 ? "" : string.Format(_localisationRepository.Currency_Format, item.AmountGross);
        }

        public void OnViewAttachedToWindow()
        {
            _checkBox.CheckedChange -= CheckBox_CheckedChange;
            _checkBox.CheckedChange += CheckBox_CheckedChange;
        }

        public void OnViewDetachedFromWindow()
        {
            _checkBox.CheckedChange -= CheckBox_CheckedChange;
        }

        private void CheckBox_CheckedChange(object sender, CompoundButton.CheckedChangeEventArgs e)
        {
            if (_item != null)
                _onChanged(_item.Guid, e.IsChecked);
        }
    }
}
