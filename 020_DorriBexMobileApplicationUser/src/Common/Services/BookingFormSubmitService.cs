/*
 * Loads a site's booking form from the API, turns each field message into an editable submit model
 * held in Model, and later turns those models back into value messages for submission. Start
 * clears any held form, loads it again behind a progress view on a background thread, then opens
 * either an instructions page or the form page on the UI thread. Submit builds the request from
 * Model on the calling thread, sends it in the background, and then either writes per-field errors
 * into Model and calls the reload callback, or stores the completion message and opens the
 * completed page. Model is the state shared between these calls and the pages, and Submit does
 * nothing until a load has set it.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Threading.Tasks;
using DorriBex.CommonLib.DependencyInjection;
using DorriBex.Common.Mobile.Application.UserLib;
using DorriBex.Common.Mobile.Application.UserLib.Enumerations;
using DorriBex.Common.Mobile.Application.UserLib.Guids;
using DorriBex.Common.Mobile.Application.UserLib.Messages.Booking;
using DorriBex.Common.Mobile.Application.UserLib.Messages.Booking.UserBookingFormFields;
using DorriBex.Common.Mobile.Application.UserLib.Messages.Booking.UserBookingFormValues;
using DorriBex.Common.Mobile.TransportLib.Enumerations;
using DorriBex.Mobile.Application.User.Common.Enumerations;
using DorriBex.Mobile.Application.User.Common.Interfaces;
using DorriBex.Mobile.Application.User.Common.Models;
using DorriBex.Mobile.Application.User.Common.Models.FormSubmitFields;
using DorriBex.Mobile.Application.User.Common.Utilities;
using DorriBex.Mobile.Application.User.Droid.Activities.Form;
using DorriBex.Mobile.Application.User.Droid.Interfaces;
using DorriBex.Mobile.CommonLib.Abstractions.Interfaces;
using DorriBex.Mobile.CommonLib.Abstractions.Results;
using DorriBex.Mobile.CommonLib.Interfaces;

namespace DorriBex.Mobile.Application.User.Common.Services
{
    /// <summary>
    /// Model lives on this instance, so every caller that resolves this service reads and edits the
    /// same loaded form.
    /// </summary>
    [RegisterSingleton]
    public class BookingFormSubmitService : IBookingFormSubmitService
    {
        private readonly ILocalisationRepository _localisationRepository;
        private readonly IAlertViewFactory _alertViewFactory;
        private readonly IThreadManager _threadManager;
        private readonly IResultProcessorProvider _resultProcessorProvider;
        private readonly IContextualServiceProvider _contextualServiceProvider;
        private readonly IProgressViewFactory _progressViewFactory;
        private readonly IApiService _apiService;
        private readonly IBookingSyncService _bookingSyncService;

        /// <summary>
        /// Declared non-nullable but set to null until a load succeeds and again by Reset; Start
        /// and Submit both check for null before using it.
        /// </summary>
        public FormSubmitModel Model { get; private set; } = null!;
        public PageEnum Page => PageEnum.Booking;
        /// <summary>
        /// These text properties read the localisation repository on every access rather than
        /// caching a value.
        /// </summary>
        public string Text_Form_Instruction_Button => _localisationRepository.Booking_Form_Instruction_Button;
        public string Text_Form_Heading => _localisationRepository.Booking_Form_Heading;
        public string Text_Form_Popup_Cancel => _localisationRepository.Booking_Form_Popup_Cancel;
        public string Text_Form_Success_Button => _localisationRepository.Booking_Form_Success_Button;

        public FormDefinitionGuid FormDefinitionGuid { get; set; }

        public BookingFormSubmitService(ILocalisationRepository localisationRepository,
            IAlertViewFactory alertViewFactory,
            IThreadManager threadManager,
            IResultProcessorProvider resultProcessorProvider,
            IContextualServiceProvider contextualServiceProvider,
            IProgressViewFactory progressViewFactory,
            IBookingSyncService bookingSyncService,
            IApiService apiService)
        {
            _localisationRepository = localisationRepository;
            _alertViewFactory = alertViewFactory;
            _threadManager = threadManager;
            _resultProcessorProvider = resultProcessorProvider;
            _contextualServiceProvider = contextualServiceProvider;
            _progressViewFactory = progressViewFactory;
            _bookingSyncService = bookingSyncService;
            _apiService = apiService;
        }

        /// <summary>
        /// Returns false when the load fails, and true once navigation has been queued. The page is
        /// pushed later on the UI thread, so a true result does not mean it is already showing.
        /// </summary>
        public async Task<bool> Start(SiteGuid siteGuid)
        {
            // Because Reset runs first, the cached-model shortcut in EnsureFormLoaded never
            // applies on this path, so every Start fetches the form from the API again.
            Reset();

            var loadFormResult = await EnsureFormLoaded(siteGuid);

            if (!loadFormResult)
                return false;

            if (Model == null)
                return false;

            // Navigation is posted to the UI thread because the awaited load may resume on a
            // background thread.
            _threadManager.RunOnUiThread(() =>
            {
                var navigationProvider = _contextualServiceProvider.GetRequiredService<INavigationProvider>();

                // A null or empty Instructions string skips the instructions page. Both pages are
                // initialised with the booking form type.
                if (string.IsNullOrEmpty(Model.Instructions))
                {
                    navigationProvider.PushView<FormSubmitFragment>(true, a => { a.Initialise(FormTypeEnum.Booking); });
                }
                else
                {
                    navigationProvider.PushView<FormSubmitInstructionsFragment>(true, a => { a.Initialise(FormTypeEnum.Booking); });
                }
            });

            return true;
        }

        /// <summary>
        /// Clears the held form, so the next load fetches again and Submit returns at once. It
        /// always returns true.
        /// </summary>
        public bool Reset()
        {
            Model = null!;
            return true;
        }

        /// <summary>
        /// Returns a completed true task when a form for the same site is already held. Otherwise
        /// it shows a progress view and returns the task of the background fetch, which yields
        /// false on any API or response failure.
        /// </summary>
        private Task<bool> EnsureFormLoaded(SiteGuid siteGuid)
        {
            if (Model != null && Model.SiteGuid == siteGuid)
                return Task.FromResult(true);

            // The progress view is created and shown on the calling thread before the work moves
            // to the background. The finally block dismisses it on every exit, including the early
            // false returns and exceptions.
            var progress = _progressViewFactory.Create(_localisationRepository.Booking_Form_Load_PleaseWait);
            progress.Show();

            return _threadManager.RunOnBackgroundThreadAsync(async () =>
            {
                try
                {
                    HttpCallMobileResult<UserBookingFormResponse> result;

                    // Only the API call and its result check run inside the AppMinExecTime scope.
                    // The scope ends at the close of the using block, before the Failure check and
                    // model building.
                    using (new AppMinExecTime(RelativeTimesMs._1Second))
                    {
                        result = await _apiService.UserBookingForm_Get(siteGuid);

                        // When the result processor rejects the call, the load fails here. Any
                        // message to the user is left to that processor.
                        if (!_resultProcessorProvider.ProcessApiServiceResponseResult(result))
                            return false;
                    }

                    // A response marked Failure shows a generic error alert, raised from the
                    // background thread, and fails the load without setting Model.
                    if (result.Response.Result == MobileResponseResultEnum.Failure)
                    {
                        _alertViewFactory.CreateOk(_localisationRepository.Error_Title, _localisationRepository.Error_Response_Null).Show();
                        return false;
                    }

                    // Model is replaced only after a successful response. After a failed load it
                    // stays null, because Start has already reset it.
                    Model = new FormSubmitModel();
                    Model.Guid = result.Response.BookingForm.Guid.ToGuid();
                    Model.SiteGuid = result.Response.BookingForm.SiteGuid;
                    Model.FormGuid = result.Response.BookingForm.BookingFormGuid.ToGuid();
                    // The null-forgiving operator does not stop a null value at runtime. Start
                    // copes with that through its IsNullOrEmpty check.
                    Model.Instructions = result.Response.BookingForm.Instructions!;

                    // A null field list leaves the model with whatever Fields the new
                    // FormSubmitModel starts with. Any message type not matched below is dropped
                    // silently.
                    if (result.Response.BookingForm.Fields != null)
                    {
                        foreach (var item in result.Response.BookingForm.Fields)
                        {
                            if (item is CheckBoxFieldMessage checkBoxField)
                            {
                                var fieldSubmitModel = new CheckBoxFieldSubmitModel();
                                fieldSubmitModel.Guid = item.Guid;
                                fieldSubmitModel.Title = item.Title;
                                fieldSubmitModel.Value = checkBoxField.Value;
                                Model.Fields.Add(fieldSubmitModel);
                            }
                            else if (item is EndDateFieldMessage endDateField)
                            {
                                // End dates and start dates both become DateTimeFieldSubmitModel,
                                // so after this point the model type no longer tells them apart.
                                // Submit sends both as DateTime values.
                                var fieldSubmitModel = new DateTimeFieldSubmitModel();
                                fieldSubmitModel.Guid = item.Guid;
                                fieldSubmitModel.Title = item.Title;
                                fieldSubmitModel.Value = endDateField.Value;
                                Model.Fields.Add(fieldSubmitModel);
                            }
                            else if (item is LabelFieldMessage labelField)
                            {
                                // Label fields keep only a Guid and a Title, and Submit sends no
                                // value for them.
                                var fieldSubmitModel = new LabelFieldSubmitModel();
                                fieldSubmitModel.Guid = item.Guid;
                                fieldSubmitModel.Title = item.Title;
                                Model.Fields.Add(fieldSubmitModel);
                            }
                            else if (item is RadioButtonFieldMessage radioButtonField)
                            {
                                var fieldSubmitModel = new RadioButtonFieldSubmitModel();
                                fieldSubmitModel.Guid = item.Guid;
                                fieldSubmitModel.Title = item.Title;
                                fieldSubmitModel.Value = radioButtonField.Value;
                                fieldSubmitModel.Items = radioButtonField.Items;
                                Model.Fields.Add(fieldSubmitModel);
                            }
                            else if (item is SelectListFieldMessage selectListField)
                            {
                                var fieldSubmitModel = new SelectListFieldSubmitModel();
                                fieldSubmitModel.Guid = item.Guid;
                                fieldSubmitModel.Title = item.Title;
                                fieldSubmitModel.Value = selectListField.Value;
                                fieldSubmitModel.Items = selectListField.Items;
                                Model.Fields.Add(fieldSubmitModel);
                            }
                            else if (item is StartDateFieldMessage startDateField)
                            {
                                var fieldSubmitModel = new DateTimeFieldSubmitModel();
                                fieldSubmitModel.Guid = item.Guid;
                                fieldSubmitModel.Title = item.Title;
                                fieldSubmitModel.Value = startDateField.Value;
                                Model.Fields.Add(fieldSubmitModel);
                            }
                            else if (item is TariffCategoryFieldMessage tariffCategoryField)
                            {
                                var fieldSubmitModel = new TariffCategoryFieldSubmitModel();
                                fieldSubmitModel.Guid = item.Guid;
                                fieldSubmitModel.Title = item.Title;
                                fieldSubmitModel.Value = tariffCategoryField.Value;
                                fieldSubmitModel.Items = tariffCategoryField.Items;
                                Model.Fields.Add(fieldSubmitModel);
                            }
                            else if (item is TextFieldMessage textField)
                            {
                                var fieldSubmitModel = new TextFieldSubmitModel();
                                fieldSubmitModel.Guid = item.Guid;
                                fieldSubmitModel.Title = item.Title;
                                fieldSubmitModel.Value = textField.Value;
                                Model.Fields.Add(fieldSubmitModel);
                            }
                            else if (item is AddOnFieldMessage addOnField)
                            {
                                // One add-on field is split into one submit model per distinct
                                // tariff. Every copy keeps the field's Guid and Title. For
                                // example, items with tariffs A, A and B give two models, A
                                // holding two items and B holding one. Distinct keeps the order in
                                // which tariffs first appear.
                                var tariffGuids = addOnField.Items.Select(x => x.TariffGuid).Distinct();

                                foreach (var tariffGuid in tariffGuids)
                                {
                                    // Where is lazy, but it is consumed in the same iteration, so
                                    // it always filters on the current tariffGuid.
                                    var items = addOnField.Items.Where(x => x.TariffGuid == tariffGuid);

                                    var fieldSubmitModel = new AddOnFieldSubmitModel();
                                    fieldSubmitModel.Guid = item.Guid;
                                    fieldSubmitModel.Title = item.Title;
                                    fieldSubmitModel.TariffGuid = tariffGuid;
                                    // Each per-tariff model gets its own set, so changing the
                                    // selection under one tariff does not change the others.
                                    // Duplicate Guids in Values collapse into one.
                                    fieldSubmitModel.Values = new HashSet<Guid>(addOnField.Values);
                                    foreach (var i in items)
                                    {
                                        var addOnModel = new AddOnFieldSubmitModel.AddOnItemFieldSubmitModel();
                                        addOnModel.AmountGross = i.AmountGross;
                                        addOnModel.Guid = i.Guid;
                                        addOnModel.Text = i.Text;
                                        fieldSubmitModel.Items.Add(addOnModel);
                                    }
                                    Model.Fields.Add(fieldSubmitModel);
                                }
                            }
                        }
                    }
                }
                finally
                {
                    progress.Dismiss();
                }

                // Reached only when the try block completes. The early false returns inside it
                // still run the finally block first.
                return true;
            });
        }

        /// <summary>
        /// Does nothing when no form is loaded. It returns before the request finishes, and the
        /// outcome is reported only through alerts, the reloadData callback on the UI thread, or
        /// navigation to the completed page.
        /// </summary>
        public void Submit(ReloadData reloadData)
        {
            if (Model == null)
                return;

            var request = new UserBookingFormSubmitRequest();
            request.BookingFormGuid = new BookingFormGuid(Model.FormGuid);
            request.SiteGuid = Model.SiteGuid;
            request.Values = new List<ValueMessageBase>();

            // Holds the selected tariff category. If several tariff category fields exist, the
            // last one in field order wins, and it stays null when there are none.
            TariffGuid? tariffGuid = null;
            foreach (var item in Model.Fields)
            {
                // Label and add-on models fall through this chain and add nothing here. Add-on
                // values are handled by the second loop.
                if (item is CheckBoxFieldSubmitModel checkBoxField)
                {
                    request.Values.Add(new BooleanValueMessage
                    {
                        FieldGuid = item.Guid,
                        Value = checkBoxField.Value
                    });
                }
                else if (item is DateTimeFieldSubmitModel dateTimeField)
                {
                    request.Values.Add(new DateTimeValueMessage
                    {
                        FieldGuid = item.Guid,
                        Value = dateTimeField.Value
                    });
                }
                else if (item is RadioButtonFieldSubmitModel radioButtonField)
                {
                    request.Values.Add(new TextValueMessage
                    {
                        FieldGuid = item.Guid,
                        Value = radioButtonField.Value
                    });
                }
                else if (item is SelectListFieldSubmitModel selectListField)
                {
                    request.Values.Add(new TextValueMessage
                    {
                        FieldGuid = item.Guid,
                        Value = selectListField.Value
                    });
                }
                else if (item is TariffCategoryFieldSubmitModel tariffCategoryField)
                {
                    request.Values.Add(new GuidValueMessage()
                    {
                        FieldGuid = item.Guid,
                        Value = tariffCategoryField.Value.ToGuid()
                    });
                    // The tariff is sent as a plain Guid and also kept in tariffGuid, which
                    // filters the add-ons below.
                    tariffGuid = tariffCategoryField.Value;
                }
                else if (item is TextFieldSubmitModel textField)
                {
                    request.Values.Add(new TextValueMessage
                    {
                        FieldGuid = item.Guid,
                        Value = textField.Value
                    });
                }
            }

            // A separate pass, so tariffGuid is final whatever order the fields come in. Only the
            // add-on model for the chosen tariff is sent. For example, with models for tariffs A
            // and B and B selected, only B's Values list goes out, under the shared field Guid.
            foreach (var item in Model.Fields)
            {
                if (item is AddOnFieldSubmitModel addOnField)
                {
                    if (addOnField.TariffGuid == tariffGuid)
                    {
                        request.Values.Add(new GuidsValueMessage()
                        {
                            FieldGuid = item.Guid,
                            Value = addOnField.Values.ToList(),
                        });
                    }
                }
            }

            // Submission shows the same please-wait text used for loading.
            var progress = _progressViewFactory.Create(_localisationRepository.Booking_Form_Load_PleaseWait);
            progress.Show();

            // The task is discarded, so Submit never waits for it. Its true or false result is not
            // read anywhere.
            _ = _threadManager.RunOnBackgroundThreadAsync(async () =>
            {
                try
                {
                    HttpCallMobileResult<UserBookingFormSubmitResponse> result;

                    using (new AppMinExecTime(RelativeTimesMs._1Second))
                    {
                        result = await _apiService.UserBookingForm_Submit(request);

                        // As in loading, a rejected call ends the submission here. The finally
                        // block still dismisses the progress view.
                        if (!_resultProcessorProvider.ProcessApiServiceResponseResult(result))
                            return false;
                    }

                    if (result.Response.Result == MobileResponseResultEnum.Failure)
                    {
                        _alertViewFactory.CreateOk(_localisationRepository.Error_Title, _localisationRepository.Error_Response_Null).Show();
                        return false;
                    }

                    // An empty booking Guid means no booking was created, so per-field errors from
                    // the response are copied onto the model.
                    if (result.Response.UserBookingGuid == BookingGuid.Empty)
                    {
                        foreach (var item in Model.Fields)
                        {
                            // Errors are matched by field Guid, and fields with no entry keep
                            // their previous Error. The per-tariff add-on models share one Guid,
                            // so they all receive the same error. A null error becomes an empty
                            // string and clears the old one.
                            var value = result.Response.Values.FirstOrDefault(x => x.FieldGuid == item.Guid);

                            if (value != null)
                            {
                                item.Error = value.Error ?? "";
                            }
                        }
                        
                        // The reload runs before the alert so the form redraws with the new field
                        // errors. The server's message is shown when present, otherwise the
                        // default booking error text.
                        _threadManager.RunOnUiThread(() =>
                        {
                            reloadData();

                            if (string.IsNullOrEmpty(result.Response.Message))
                            {
                                _alertViewFactory.CreateOk(_localisationRepository.Booking_Form_Error_Title, _localisationRepository.Booking_Form_Error_Message).Show();
                            }
                            else
                            {
                                _alertViewFactory.CreateOk(_localisationRepository.Booking_Form_Error_Title, result.Response.Message).Show();
                            }
                        });
                    }
                    else
                    {
                        // The message is stored on Model before navigation, so the completed page
                        // can read it. A null message is stored as an empty string.
                        Model.CompleteMessage = result.Response.Message ?? "";

                        _threadManager.RunOnUiThread(() =>
                        {
                            // The completed page is pushed as the root view and initialised with
                            // the booking form type.
                            _contextualServiceProvider.GetRequiredService<INavigationProvider>().PushRootView<FormSubmitCompletedFragment>(true, a => { a.Initialise(FormTypeEnum.Booking); });
                        });
                    }
                }
                finally
                {
                    progress.Dismiss();
                }

                return true;
            });
        }

        /// <summary>
        /// Hands off to the booking sync service and holds no state of its own.
        /// </summary>
        public void Sync()
        {
            _bookingSyncService.Sync();
        }

        /// <summary>
        /// Always returns a completed false task, without reading the stream or using the field
        /// Guid or the progress view.
        /// </summary>
        public Task<bool> Image_Upload(FormFieldGuid formFieldGuid, Stream stream, IProgressView progressView)
        {
            return Task.FromResult(false);
        }
    }
}
