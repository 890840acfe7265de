/*
 * Shows an editable form as a RecyclerView list, building one row per field of the form service
 * chosen by the form type argument, then adding a save button as the last row. The adapter reports
 * clicks and changes through callbacks. Date and time rows open platform picker dialogs, and
 * choice rows open popup lists. The button hands the form to the service for submission, then
 * scrolls to the first row with an error. Static fields record which model and row an open dialog
 * or image request targets, so the later picker or image callback knows what to update. Images are
 * compressed to JPEG and uploaded on a background thread, and a topic subscription refreshes the
 * list on image updates.
 */
using AndroidX.RecyclerView.Widget;
using DorriBex.Mobile.Application.User.Droid.Activities.Base;
using DorriBex.Mobile.Application.User.Common.Models.FormSubmitFields;
using DorriBex.Mobile.CommonLib.Attributes;
using DorriBex.Mobile.CommonLib.Droid.Attributes;
using Android.OS;
using Android.Views;
using DorriBex.Mobile.Application.User.Common.Extensions;
using DorriBex.Mobile.Application.User.Common.Enumerations;
using System;
using Microsoft.Extensions.DependencyInjection;
using Android.App;
using Android.Content;
using Android.Widget;
using Android.Text;
using Android.Webkit;
using DorriBex.Mobile.CommonLib.Droid.Extensions;
using DorriBex.Mobile.CommonLib.Extensions;
using DatePicker = Android.Widget.DatePicker;
using TimePicker = Android.Widget.TimePicker;
using Fragment = AndroidX.Fragment.App.Fragment;
using DorriBex.Mobile.Application.User.Common.Interfaces;
using Android.Net;
using System.IO;
using Android.Graphics;
using DorriBex.Common.Mobile.Application.UserLib.Guids;
using DorriBex.Mobile.CommonLib.Abstractions.Interfaces;
using DorriBex.Mobile.CommonLib.Interfaces;
using DorriBex.Mobile.Application.User.Droid.Topics;
using DorriBex.Mobile.Application.User.Droid.Interfaces;
using DorriBex.Mobile.Application.User.Droid.Adapters;
using DorriBex.Common.Mobile.Application.UserLib.Enumerations;

namespace DorriBex.Mobile.Application.User.Droid.Activities.Form
{
    public class FormSubmitFragment :
        FragmentBase,
        DatePickerDialog.IOnDateSetListener,
        TimePickerDialog.IOnTimeSetListener,
        IOnImageSelected
    {
        /// <summary>
        /// Layout inflated by LoadViews; as a non-readonly static, assigning it changes the layout
        /// used by every instance.
        /// </summary>
        public static int LayoutResource = Resource.Layout.Form_Submit;

        /// <summary>
        /// Marked as an int argument: Initialise sets it and calls ArgumentsBundle, and
        /// OnCreateView calls ArgumentsLoad before View_Initialise uses it to pick the form
        /// service.
        /// </summary>
        [Argument(typeof(int))]
        private FormTypeEnum _type = 0;

        /// <summary>
        /// Fixed identifier given to the save-button row that Adapter_Load appends after the form's
        /// own fields.
        /// </summary>
        private readonly FormFieldGuid _submitButtonGuid = new FormFieldGuid("847841B0-E477-4770-A78B-675B97ECBF5A");

        #region Injected
        [Inject]
        protected readonly IServiceScopeFactory _factory;
        [Inject]
        protected readonly IContextualServiceProvider _contextualServiceProvider;
#pragma warning disable IDE1006 // Naming Styles
        [Inject]
        protected readonly IFormImageProvider _formImageProvider;
#pragma warning restore IDE1006 // Naming Styles
        [Inject]
        protected readonly IProgressViewFactory _progressViewFactory;
        /// <summary>
        /// Supplies today's local date, which the adapter receives when it is built.
        /// </summary>
        [Inject]
        protected readonly NodaTime.IClock _clock;
        #endregion

        /// <summary>
        /// These edit targets are static, so every instance of this fragment shares them; they hold
        /// the model a picker dialog or image request is for until its callback arrives.
        /// </summary>
        private static DateFieldSubmitModel? _editDateItem;
        private static DateTimeFieldSubmitModel? _editDateTimeItem;
        private static ImageFieldSubmitModel? _editImageItem;
        /// <summary>
        /// Row to refresh when a picker callback arrives; the date and time setters put it back to
        /// 0 afterwards.
        /// </summary>
        private static int _editPosition = 0;

        private LinearLayoutManager? _layoutManager;
        private RecyclerView? _mainTable;

        private IFormSubmitService? _formService;
        private FormSubmitAdapter? _adapter;

        /// <summary>
        /// Reads the form service, so it throws NullReferenceException if asked before OnCreateView
        /// has run View_Initialise.
        /// </summary>
        public override PageEnum TabSelected
        {
            get
            {
                return _formService!.Page;
            }
        }

        /// <summary>
        /// Runs on every resume, so the toolbar heading, subheading and back button are set again
        /// after returning from another view.
        /// </summary>
        public override void OnResume()
        {
            base.OnResume();
            View_InitialiseForDisplay();
        }

        public override View? OnCreateView(LayoutInflater inflater,
                                           ViewGroup container,
                                           Bundle savedInstanceState)
        {
            // Must come first: it restores _type, which View_Initialise needs to pick the form
            // service that the adapter constructor reads below.
            this.ArgumentsLoad();

            this.View_Initialise();

            var view = LoadViews(inflater,
                                 container);

            // The adapter reports every row interaction through these callbacks, which are handled
            // further down.
            _adapter = new FormSubmitAdapter(formGuid: _formService!.FormDefinitionGuid,
                                             _type,
                                             _formImageProvider,
                                             OnItemClicked,
                                             OnItemChanged,
                                             OnDateClicked,
                                             OnTimeClicked,
                                             OnImageCaptureClicked,
                                             OnImageSelectClicked,
                                             OnImageRemoveClicked,
                                             _clock.LocalDateTime().Date,
                                             _localisationRepository);
            // Kept in a field so Reload_WithErrors can scroll to a row with an error.
            _layoutManager = new LinearLayoutManager(Context);
            _mainTable!.SetLayoutManager(_layoutManager);
            _mainTable.SetItemAnimator(new DefaultItemAnimator());
            _mainTable.SetAdapter(_adapter);

            // Rows are added only after the adapter is attached to the list.
            this.Adapter_Load();

            return view;
        }

        /// <summary>
        /// Clears both date targets before choosing one, so a stale target from an earlier dialog
        /// cannot receive this date. The date-time type is tested first, so an item that matches
        /// both types is treated as a date-time. Months are passed minus one because the picker
        /// counts from 0 while the model counts from 1; March (3) opens the dialog at 2.
        /// </summary>
        private void OnDateClicked(FieldSubmitModelBase item,
                                   int pos)
        {
            _editDateTimeItem = null;
            _editDateItem = null;

            if (item is DateTimeFieldSubmitModel dateTime)
            {
                _editDateTimeItem = dateTime;
                _editPosition = pos;

                var dialog = new DatePickerDialog(Context,
                                                  this,
                                                  dateTime.Value.Year,
                                                  dateTime.Value.Month - 1,
                                                  dateTime.Value.Day);

                dialog.Show();

                return;
            }

            if (item is DateFieldSubmitModel date)
            {
                _editDateItem = date;
                _editPosition = pos;

                var dialog = new DatePickerDialog(Context,
                                                  this,
                                                  date.Value.Year,
                                                  date.Value.Month - 1,
                                                  date.Value.Day);

                dialog.Show();

                return;
            }
        }

        /// <summary>
        /// Only date-time items have a time part. The dialog opens at the item's current hour and
        /// minute, and false asks for a 12-hour display rather than a 24-hour one.
        /// </summary>
        private void OnTimeClicked(FieldSubmitModelBase item,
                                  int pos)
        {
            if (item is DateTimeFieldSubmitModel dateTime)
            {
                _editDateTimeItem = dateTime;
                _editPosition = pos;

                var dialog = new TimePickerDialog(Context,
                                                  this,
                                                  dateTime.Value.Hour,
                                                  dateTime.Value.Minute,
                                                  false);

                dialog.Show();

                return;
            }
        }

        /// <summary>
        /// Any edit clears the row's error message. For a tariff category row, the chosen value
        /// goes through NullIfEmpty to the adapter's TariffGuid.
        /// </summary>
        private void OnItemChanged(FieldSubmitModelBase item,
                                   int pos)
        {
            if (!string.IsNullOrEmpty(item.Error))
            {
                item.Error = "";
            }

            if (item is TariffCategoryFieldSubmitModel category)
            {
                _adapter!.TariffGuid = category.Value.NullIfEmpty();
            }
        }

        /// <summary>
        /// Date-time targets keep their hour and minute and take only the new date. The picker's
        /// month is converted back with month + 1, so 0 becomes January (1).
        /// </summary>
        public void OnDateSet(DatePicker? view,
                              int year,
                              int month,
                              int dayOfMonth)
        {
            if (_editDateTimeItem != null)
            {
                _editDateTimeItem.Value = new NodaTime.LocalDateTime(year: year,
                                                                     month: month + 1,
                                                                     day: dayOfMonth,
                                                                     hour: _editDateTimeItem.Value.Hour,
                                                                     minute: _editDateTimeItem.Value.Minute);
                _editDateTimeItem.Error = "";
            }

            else if (_editDateItem != null)
            {
                _editDateItem.Value = new NodaTime.LocalDate(year,
                                                             month + 1,
                                                             dayOfMonth);

                _editDateItem.Error = "";
            }

            // Only the row that opened the dialog is redrawn; the targets are then reset so a
            // later dialog starts clean.
            _adapter!.NotifyItemChanged(_editPosition);

            _editDateItem = null;
            _editDateTimeItem = null;
            _editPosition = 0;
        }

        /// <summary>
        /// Keeps the target's year, month and day and replaces only the hour and minute.
        /// </summary>
        public void OnTimeSet(TimePicker? view,
                              int hourOfDay,
                              int minute)
        {
            if (_editDateTimeItem != null)
            {
                _editDateTimeItem.Value = new NodaTime.LocalDateTime(year: _editDateTimeItem.Value.Year,
                                                                     month: _editDateTimeItem.Value.Month,
                                                                     day: _editDateTimeItem.Value.Day,
                                                                     hour: hourOfDay,
                                                                     minute: minute);
                _editDateTimeItem.Error = "";
            }

            _adapter!.NotifyItemChanged(_editPosition);

            _editDateItem = null;
            _editPosition = 0;
        }

        #region Fragment
        /// <summary>
        /// Inflates without attaching, as a fragment's view must be returned unattached for the
        /// fragment manager to add it.
        /// </summary>
        private View? LoadViews(LayoutInflater inflater,
                        ViewGroup? container)
        {
            var rootView = inflater.Inflate(LayoutResource, container, false)!;
            LoadViews(rootView);
            return rootView;
        }

        private void LoadViews(View rootView)
        {
            _mainTable = rootView.FindViewById<RecyclerView>(Resource.Id.Main_Table);
        }
        #endregion

        #region View
        private void View_Initialise()
        {
            // The form type decides which submit service, and so which fields, texts and page,
            // this fragment uses.
            _formService = _serviceProvider.GetFormSubmit(_type);
        }

        /// <summary>
        /// Called from the instructions fragment's push callback before this fragment's view
        /// exists.
        /// </summary>
        public void Initialise(FormTypeEnum type)
        {
            _type = type;
            this.ArgumentsBundle();
        }

        private void View_InitialiseForDisplay()
        {
            _toolBarProvider?.Heading_Set(_formService!.Text_Form_Heading);
            // The subheading is the localised format string filled with the user's formatted id.
            _toolBarProvider?.HeadingSub_Set(string.Format(_localisationRepository.Main_SubHeading, _settingsRepository.User_DorriBexId_Formatted));
            _toolBarProvider?.ToolBar_LeftButton(ButtonTypeEnum.Back);
        }

        /// <summary>
        /// Adds the service's fields in their order, then the save button, so the button is always
        /// the last row. Filter runs once all rows are in.
        /// </summary>
        private void Adapter_Load()
        {
            foreach (var item in _formService!.Model!.Fields!)
            {
                _adapter!.AddItem(item);
            }

            var button = new ButtonFieldSubmitModel()
            {
                Guid = _submitButtonGuid,
                Title = "Save"
            };
            _adapter!.AddItem(button);

            _adapter.Filter();
        }

        /// <summary>
        /// Chooses the action by the row's model type. A checkbox click flips its value without
        /// redrawing the row here.
        /// </summary>
        private void OnItemClicked(FieldSubmitModelBase item, int pos)
        {
            if (item is CheckBoxFieldSubmitModel checkBox)
            {
                checkBox.Value = !checkBox.Value;
            }

            else if (item is LabelFieldSubmitModel label)
            {
                // A label with no URL ignores the click; one with a URL is opened by whatever app
                // handles a view intent for it.
                if (string.IsNullOrEmpty(label.Url))
                {
                    return;
                }

                var intent = new Intent(Intent.ActionView, Android.Net.Uri.Parse(label.Url));
                Activity!.StartActivity(intent);
            }

            else if (item is RadioButtonFieldSubmitModel radioButton)
            {
                // Opens a popup list filled with the radio button's items. Picking one stores the
                // value, clears the error and reloads the whole list.
                _navigationProvider?.PopupView<SelectListDialogFragment>(isBalloon: true,
                                                                         view =>
                {
                    foreach (var item in radioButton.Items!)
                    {
                        view.AddItem(item);
                    }

                    view.Initialise(radioButton.Title!,
                                    _formService!.Text_Form_Popup_Cancel,
                                    (string value) =>
                                    {
                                        radioButton.Value = value;
                                        radioButton.Error = "";

                                        _mainTable!.ReloadData();
                                    });
                });
            }

            else if (item is SelectListFieldSubmitModel selectList)
            {
                // Same flow as the radio button, for a select list field.
                _navigationProvider?.PopupView<SelectListDialogFragment>(isBalloon: true,
                                                                         view =>
                {
                    foreach (var item in selectList.Items!)
                    {
                        view.AddItem(item);
                    }

                    view.Initialise(selectList.Title!,
                                    _formService!.Text_Form_Popup_Cancel,
                                    (string value) =>
                    {
                        selectList.Value = value;
                        selectList.Error = "";

                        _mainTable!.ReloadData();
                    });
                });
            }

            else if (item is TariffCategoryFieldSubmitModel tariff)
            {
                // Tariff keys are turned into Guids for the popup, and the callback ignores the
                // label it receives. After storing the choice, OnItemChanged runs so the adapter's
                // TariffGuid follows the newly chosen category.
                _navigationProvider?.PopupView<SelectDictionaryDialogFragment>(isBalloon: true,
                                                                               view =>
                {
                    foreach (var item in tariff.Items!)
                    {
                        view.AddItem(item.Key.ToGuid(),
                                     item.Value!);
                    }

                    view.Initialise(tariff.Title!,
                                    _formService!.Text_Form_Popup_Cancel,
                                    (Guid g, string _) =>
                                    {
                                        tariff.Value = new TariffGuid(g);

                                        _mainTable!.ReloadData();
                                        this.OnItemChanged(item, pos);
                                    });
                });
            }

            else if (item is ButtonFieldSubmitModel)
            {
                // Hides the keyboard before submitting; the service calls Reload_WithErrors back
                // when it is done.
                this.HideKeyboard();
                _formService!.Submit(this.Reload_WithErrors);
            }
        }

        /// <summary>
        /// Redraws every row, then scrolls to the first row with a non-empty Error. With errors on
        /// rows 3 and 5 it scrolls to 3; with none it does not scroll.
        /// </summary>
        private void Reload_WithErrors()
        {
            _adapter!.NotifyDataSetChanged();

            for (var j = 0; j < _adapter!.ItemCount; j++)
            {
                if (!string.IsNullOrEmpty(_adapter!.GetItem(j).Error))
                {
                    _layoutManager!.ScrollToPosition(j);

                    return;
                }
            }
        }

        #endregion

        #region Image
        // Capture
        private void OnImageCaptureClicked(FieldSubmitModelBase item,
                                           int pos)
        {
            // Remembers the row and model for OnImageCaptured, then starts a capture only if the
            // field has no image yet.
            if (item is ImageFieldSubmitModel image)
            {
                _editPosition = pos;
                _editImageItem = image;

                if (!image.Image.HasValue)
                {
                    var imageProvider = _contextualServiceProvider.GetRequiredService<IImageSelectProvider>();
                    imageProvider.CaptureImage();
                }
            }
        }

        // Select
        private void OnImageSelectClicked(FieldSubmitModelBase item,
                                          int pos)
        {
            // Same as capture, but asks the image provider to pick an existing image, whose result
            // arrives in OnImageSelected.
            if (item is ImageFieldSubmitModel image)
            {
                _editPosition = pos;
                _editImageItem = image;

                if (!image.Image.HasValue)
                {
                    var imageProvider = _contextualServiceProvider.GetRequiredService<IImageSelectProvider>();
                    imageProvider.SelectImage();
                }
            }
        }

        // Remove
        private void OnImageRemoveClicked(FieldSubmitModelBase item,
                                          int pos)
        {
            if (item is ImageFieldSubmitModel image)
            {
                _editPosition = pos;
                _editImageItem = image;

                // Does nothing when the field has no image. Otherwise it clears the image and its
                // preview together and redraws only that row.
                if (image.Image is not null)
                {
                    image.Image = null;
                    image.PreviewImage = null;
                    _adapter!.NotifyItemChanged(_editPosition);
                }
            }
        }

        /// <summary>
        /// Shows a progress view on the calling thread, then decodes the image from the content
        /// resolver on a background thread. The image is compressed to JPEG at quality 100 and
        /// uploaded for the remembered image field, passing the progress view along.
        /// </summary>
        public void OnImageSelected(Android.Net.Uri? imageUri)
        {
            if (_editImageItem is not null)
            {
                IProgressView? progress = _progressViewFactory.Create(_localisationRepository.Booking_Form_Load_PleaseWait);
                progress.Show();

                _threadManager.RunOnBackgroundThreadAsync(async () =>
                {
                    Bitmap? bitmap = Android.Graphics.ImageDecoder.DecodeBitmap(Android.Graphics.ImageDecoder.CreateSource(Activity!.ContentResolver!, imageUri!));

                    MemoryStream stream = new();
                    await bitmap.CompressAsync(Bitmap.CompressFormat.Jpeg, 100, stream);
                    // Rewinds the stream after compression so the upload reads from the first byte
                    // rather than the end.
                    stream.Position = 0;

                    await _formService!.Image_Upload(_editImageItem.Guid, stream, progress);

                    return true;
                });
            }

        }

        /// <summary>
        /// Same upload path as OnImageSelected, but starting from a bitmap that has already been
        /// captured, so no decoding is needed.
        /// </summary>
        public void OnImageCaptured(Bitmap? image)
        {
            if (_editImageItem != null)
            {
                IProgressView? progress = _progressViewFactory.Create(_localisationRepository.Booking_Form_Load_PleaseWait);
                progress.Show();

                _threadManager.RunOnBackgroundThreadAsync(async () =>
                {
                    MemoryStream stream = new();
                    await image!.CompressAsync(Bitmap.CompressFormat.Jpeg, 100, stream);
                    stream.Position = 0;

                    await _formService!.Image_Upload(_editImageItem.Guid, stream, progress);

                    return true;
                });
            }
        }

        /// <summary>
        /// Topics may arrive off the UI thread, and adapter notifications must run on it, so the
        /// full redraw is posted to the UI thread.
        /// </summary>
        [TopicSubscription]
        private void OnFormImageUpdateTopic(FormImageUpdateTopic topic)
        {
            _threadManager.RunOnUiThread(() =>
            {
                _adapter!.NotifyDataSetChanged();
            });
        }
        #endregion
    }
}
