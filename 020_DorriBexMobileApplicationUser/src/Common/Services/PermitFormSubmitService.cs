/*
 * Loads a permit form definition for a site from the API, turns its field messages into editable
 * submit models held in Model, and opens either the instructions view or the form view. Start
 * clears the previous Model, loads the form in the background behind a progress view, then
 * navigates on the UI thread. Submit converts the edited models back into typed value messages and
 * posts them in the background. A rejected submission copies per-field errors onto the models and
 * calls the caller's reload callback; an accepted one stores the completion message and opens the
 * completed view. Image_Upload posts a picture for one image field and stores the returned image
 * ids on that field.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Threading.Tasks;
using DorriBex.CommonLib.DependencyInjection;
using DorriBex.Common.Mobile.Application.UserLib.Guids;
using DorriBex.Common.Mobile.Application.UserLib.Messages.Form;
using DorriBex.Common.Mobile.Application.UserLib.Messages.Permit.Form;
using DorriBex.Common.Mobile.Application.UserLib.Messages.Permit.UserPermitFormFields;
using DorriBex.Common.Mobile.Application.UserLib.Messages.Permit.UserPermitFormValues;
using DorriBex.Common.Mobile.TransportLib.Enumerations;
using DorriBex.Common.TopicLib.Interfaces;
using DorriBex.Mobile.Application.User.Common.Enumerations;
using DorriBex.Mobile.Application.User.Common.Interfaces;
using DorriBex.Mobile.Application.User.Common.Models;
using DorriBex.Mobile.Application.User.Common.Models.FormSubmitFields;
using DorriBex.Mobile.Application.User.Common.Utilities;
using DorriBex.Mobile.Application.User.Droid.Activities.Form;
using DorriBex.Mobile.Application.User.Droid.Interfaces;
using DorriBex.Mobile.Application.User.Droid.Topics;
using DorriBex.Mobile.CommonLib.Abstractions.Interfaces;
using DorriBex.Mobile.CommonLib.Abstractions.Results;
using DorriBex.Mobile.CommonLib.Interfaces;
using DorriBex.Common.Mobile.Application.UserLib.Enumerations;

namespace DorriBex.Mobile.Application.User.Common.Services;

[RegisterSingleton]
public class PermitFormSubmitService : IPermitFormSubmitService
{
    /// <summary>
    /// Injected collaborators set once in the constructor; the loading, submitting and uploading
    /// paths all share the same API, result-processor and alert services.
    /// </summary>
    private readonly ILocalisationRepository _localisationRepository;
    private readonly IAlertViewFactory _alertViewFactory;
    private readonly IThreadManager _threadManager;
    private readonly IResultProcessorProvider _resultProcessorProvider;
    private readonly IContextualServiceProvider _contextualServiceProvider;
    private readonly IProgressViewFactory _progressViewFactory;
    private readonly ITopicPublisher _topicPublisher;
    private readonly IApiService _apiService;
    private readonly IPermitSyncService _permitSyncService;

    /// <summary>
    /// Null until a load succeeds and after Reset. EnsureFormLoaded assigns it from a background
    /// thread. Submit and Image_Upload do nothing useful while it is null, so Start must have
    /// finished loading first.
    /// </summary>
    public FormSubmitModel? Model { get; private set; }

    public PageEnum Page => PageEnum.Permit;

    /// <summary>
    /// Set by Start before loading, so it keeps the requested form id even when the load fails.
    /// Image_Upload passes it to the upload endpoint.
    /// </summary>
    public FormDefinitionGuid FormDefinitionGuid { get; private set; }
    
    /// <summary>
    /// These texts come from the permit entries of the localisation repository, so the shared form
    /// views show permit wording through this service.
    /// </summary>
    public string Text_Form_Instruction_Button => _localisationRepository.Permit_Form_Instruction_Button;

    public string Text_Form_Heading => _localisationRepository.Permit_Form_Heading;
    
    public string Text_Form_Popup_Cancel => _localisationRepository.Permit_Form_Popup_Cancel;
    
    public string Text_Form_Success_Button => _localisationRepository.Permit_Form_Success_Button;

    public PermitFormSubmitService(ILocalisationRepository localisationRepository, IAlertViewFactory alertViewFactory, IThreadManager threadManager, IResultProcessorProvider resultProcessorProvider, IContextualServiceProvider contextualServiceProvider, IProgressViewFactory progressViewFactory, ITopicPublisher topicPublisher, IPermitSyncService permitSyncService, IApiService apiService)
    {
        _localisationRepository = localisationRepository;
        _alertViewFactory = alertViewFactory;
        _threadManager = threadManager;
        _resultProcessorProvider = resultProcessorProvider;
        _contextualServiceProvider = contextualServiceProvider;
        _progressViewFactory = progressViewFactory;
        _topicPublisher = topicPublisher;
        _permitSyncService = permitSyncService;
        _apiService = apiService;
    }

    public async Task<bool> Start(SiteGuid siteGuid, PermitFormGuid permitFormGuid)
    {
        // Clearing Model first means the cache check in EnsureFormLoaded cannot succeed from here,
        // so each Start fetches the form again.
        Reset();

        FormDefinitionGuid = permitFormGuid;

        if (!await EnsureFormLoaded(siteGuid, permitFormGuid))
        {
            return false;
        }
        
        // Extra guard so the instructions check inside the UI callback does not run against a null
        // Model.
        if (Model is null)
        {
            return false;
        }

        // Navigation is queued on the UI thread, and Start returns true without waiting for the
        // view to be pushed.
        _threadManager.RunOnUiThread(() =>
        {
            INavigationProvider navigationProvider = _contextualServiceProvider.GetRequiredService<INavigationProvider>();

            // Null or empty instructions skip the instructions screen and open the form directly;
            // any text at all shows the instructions view first.
            if (string.IsNullOrEmpty(Model.Instructions))
            {
                navigationProvider.PushView<FormSubmitFragment>(true, a =>
                {
                    a.Initialise(FormTypeEnum.Permit);
                });
            }
            else
            {
                navigationProvider.PushView<FormSubmitInstructionsFragment>(true, a =>
                {
                    a.Initialise(FormTypeEnum.Permit);
                });
            }
        });
        
        return true;
    }

    public bool Reset()
    {
        Model = null;
        
        return true;
    }
    
    /// <summary>
    /// Returns the current Model without a network call when it is already loaded for the same
    /// site. The permit form id is not part of that check. Otherwise it fetches the form on a
    /// background thread and resolves to true only after Model is built.
    /// </summary>
    private Task<bool> EnsureFormLoaded(SiteGuid siteGuid, PermitFormGuid permitFormGuid)
    {
        if(Model is not null && Model.SiteGuid == siteGuid)
        {
            return Task.FromResult(true);
        }

        // The progress view is shown on the calling thread before the background work starts. The
        // finally block below closes it on every exit path, including the early false returns and
        // exceptions.
        IProgressView progress = _progressViewFactory.Create(_localisationRepository.Permit_Form_Load_PleaseWait);

        progress.Show();

        return _threadManager.RunOnBackgroundThreadAsync(async () =>
        {
            try
            {
                HttpCallMobileResult<PermitFormResponse> httpCallResult;
                
                // The using block covers both the request and the processor check, so its disposal
                // also runs when the early false return leaves the block.
                using (new AppMinExecTime(RelativeTimesMs._1Second))
                {
                    httpCallResult = await _apiService.PermitForm_Get(siteGuid, permitFormGuid);

                    // When the result processor rejects the call, loading ends with false and
                    // Model stays null.
                    if (!_resultProcessorProvider.ProcessApiServiceResponseResult(httpCallResult))
                    {
                        return false;
                    }
                }
                
                // A reply whose Result is Error shows a generic error alert and leaves Model null.
                if (httpCallResult.Response.Result == MobileResponseResultEnum.Error)
                {
                    _alertViewFactory.CreateOk(_localisationRepository.Error_Title, _localisationRepository.Error_Response_Null).Show();

                    return false;
                }

                // Guid and FormGuid both take the permit form id. SiteGuid comes from the response
                // rather than the argument, so the later cache check compares against what the
                // server returned.
                Model = new FormSubmitModel
                {
                    Guid = httpCallResult.Response.PermitForm.PermitFormGuid.ToGuid(),
                    SiteGuid = httpCallResult.Response.PermitForm.SiteGuid,
                    FormGuid = httpCallResult.Response.PermitForm.PermitFormGuid.ToGuid(),
                    Instructions = httpCallResult.Response.PermitForm.Instructions,
                };

                // When Fields is null, no fields are added and the form loads with no fields.
                if (httpCallResult.Response.PermitForm.Fields is not null)
                {
                    foreach (FieldMessageBase field in httpCallResult.Response.PermitForm.Fields)
                    {
                        // Each known message type is copied into its matching submit model in
                        // server order. A message type not listed here matches no case and is
                        // dropped from the form.
                        switch (field)
                        {
                            case CheckBoxFieldMessage checkBoxFieldMessage:
                            {
                                Model.Fields.Add(new CheckBoxFieldSubmitModel
                                {
                                    Guid = checkBoxFieldMessage.Guid,
                                    Title = checkBoxFieldMessage.Title,
                                    Value = checkBoxFieldMessage.Value,
                                });
                                break;
                            }
                            case LabelFieldMessage labelFieldMessage:
                            {
                                Model.Fields.Add(new LabelFieldSubmitModel
                                {
                                    Guid = labelFieldMessage.Guid,
                                    Title = labelFieldMessage.Title,
                                    Url = labelFieldMessage.Url,
                                });
                                break;
                            }
                            case RadioButtonFieldMessage radioButtonFieldMessage:
                            {
                                Model.Fields.Add(new RadioButtonFieldSubmitModel
                                {
                                    Guid = radioButtonFieldMessage.Guid,
                                    Title = radioButtonFieldMessage.Title,
                                    Value = radioButtonFieldMessage.Value,
                                    Items = radioButtonFieldMessage.Items,
                                });
                                break;
                            }
                            case SelectListFieldMessage selectListFieldMessage:
                            {
                                Model.Fields.Add(new SelectListFieldSubmitModel
                                {
                                    Guid = selectListFieldMessage.Guid,
                                    Title = selectListFieldMessage.Title,
                                    Value = selectListFieldMessage.Value,
                                    Items = selectListFieldMessage.Items,
                                });
                                break;
                            }
                            case DateFieldMessage dateFieldMessage:
                            {
                                Model.Fields.Add(new DateFieldSubmitModel
                                {
                                    Guid = dateFieldMessage.Guid,
                                    Title = dateFieldMessage.Title,
                                    Value = dateFieldMessage.Value,
                                });
                                break;
                            }
                            // Items supply the choices. The chosen Value is what Submit later uses
                            // to decide which add-on fields to send.
                            case TariffCategoryFieldMessage tariffCategoryFieldMessage:
                            {
                                Model.Fields.Add(new TariffCategoryFieldSubmitModel
                                {
                                    Guid = tariffCategoryFieldMessage.Guid,
                                    Title = tariffCategoryFieldMessage.Title,
                                    Value = tariffCategoryFieldMessage.Value,
                                    Items = tariffCategoryFieldMessage.Items,
                                });
                                break;
                            }
                            case TextFieldMessage textFieldMessage:
                            {
                                Model.Fields.Add(new TextFieldSubmitModel
                                {
                                    Guid = textFieldMessage.Guid,
                                    Title = textFieldMessage.Title,
                                    Value = textFieldMessage.Value,
                                });
                                break;
                            }
                            // Existing image ids are carried over so a form that already has a
                            // picture shows it. Image_Upload replaces both ids after a new upload.
                            case ImageFieldMessage imageFieldMessage:
                            {
                                Model.Fields.Add(new ImageFieldSubmitModel
                                {
                                    Guid = imageFieldMessage.Guid,
                                    Title = imageFieldMessage.Title,
                                    Image = imageFieldMessage.Image,
                                    PreviewImage = imageFieldMessage.PreviewImage
                                });
                                break;
                            }
                        }
                    }
                }
            }
            finally
            {
                progress.Dismiss();
            }

            // Reached only after Model has been built from a non-error response.
            return true;
        });
    }

    /// <summary>
    /// Runs the send without awaiting it, so the caller learns the outcome only through reloadData,
    /// alerts or navigation. It returns at once when no form is loaded.
    /// </summary>
    public void Submit(ReloadData reloadData)
    {
        if (Model is null)
        {
            return;
        }
        
        var request = new PermitFormSubmitRequest
        {
            PermitFormGuid = new PermitFormGuid(Model.FormGuid),
            SiteGuid = Model.SiteGuid,
            Values = new List<ValueMessageBase>()
        };

        // Holds the value of the last tariff category field met in the first pass. With two tariff
        // fields the later one wins, for example values A then B leave B.
        TariffGuid? tariffGuid = null;
        
        // First pass: one typed value message per field, with the message type chosen by the kind
        // of field. Fields not listed here, such as labels, send nothing.
        foreach (FieldSubmitModelBase item in Model.Fields)
        {
            switch (item)
            {
                case CheckBoxFieldSubmitModel checkBoxFieldSubmitModel:
                    request.Values.Add(new BooleanValueMessage
                    {
                        FieldGuid = item.Guid,
                        Value = checkBoxFieldSubmitModel.Value,
                    });
                    break;
                case DateFieldSubmitModel dateFieldSubmitModel:
                    request.Values.Add(new DateValueMessage
                    {
                        FieldGuid = item.Guid,
                        Value = dateFieldSubmitModel.Value,
                    });
                    break;
                case ImageFieldSubmitModel imageFieldSubmitModel:
                    // An image field with no upload sends Guid.Empty as its value.
                    request.Values.Add(new GuidValueMessage
                    {
                        FieldGuid = item.Guid,
                        Value = imageFieldSubmitModel.Image?.ToGuid() ?? Guid.Empty,
                    });
                    break;
                case RadioButtonFieldSubmitModel radioButtonFieldSubmitModel:
                    request.Values.Add(new TextValueMessage
                    {
                        FieldGuid = item.Guid,
                        Value = radioButtonFieldSubmitModel.Value,
                    });
                    break;
                case SelectListFieldSubmitModel selectListFieldSubmitModel:
                    request.Values.Add(new TextValueMessage
                    {
                        FieldGuid = item.Guid,
                        Value = selectListFieldSubmitModel.Value,
                    });
                    break;
                case TariffCategoryFieldSubmitModel tariffCategoryFieldSubmitModel:
                    request.Values.Add(new GuidValueMessage
                    {
                        FieldGuid = item.Guid,
                        Value = tariffCategoryFieldSubmitModel.Value.ToGuid(),
                    });
                    // Remembered for the second pass, which filters add-on fields by tariff.
                    tariffGuid = tariffCategoryFieldSubmitModel.Value;
                    break;
                case TextFieldSubmitModel textFieldSubmitModel:
                    request.Values.Add(new TextValueMessage
                    {
                        FieldGuid = item.Guid,
                        Value = textFieldSubmitModel.Value,
                    });
                    break;
            }
        }

        // A second pass is needed because an add-on's inclusion depends on the tariff chosen
        // anywhere in the form. For fields [AddOn(tariff A), Tariff(value A)], a single pass would
        // test the add-on while tariffGuid was still null and skip it. Here the tariff is already
        // A, so the add-on is sent.
        foreach (FieldSubmitModelBase item in Model.Fields)
        {
            switch (item)
            {
                case AddOnFieldSubmitModel addOnFieldSubmitModel:
                {
                    // Add-ons that belong to a different tariff are left out of the request
                    // entirely, not sent empty.
                    if (addOnFieldSubmitModel.TariffGuid == tariffGuid)
                    {
                        // ToList copies the selected ids into a new list for the message.
                        request.Values.Add(new GuidsValueMessage
                        {
                            FieldGuid = item.Guid,
                            Value = addOnFieldSubmitModel.Values.ToList(),
                        });
                    }
                    break;
                }
            }
        }

        IProgressView progress = _progressViewFactory.Create(_localisationRepository.Permit_Form_Load_PleaseWait);

        progress.Show();

        // The returned task is discarded. The boolean results inside only end the lambda early; no
        // caller sees them.
        _threadManager.RunOnBackgroundThreadAsync(async () =>
        {
            try
            {
                HttpCallMobileResult<PermitFormSubmitResponse> httpCallResult;
                
                using (new AppMinExecTime(RelativeTimesMs._1Second))
                {
                    httpCallResult = await _apiService.PermitForm_Submit(request);

                    if (!_resultProcessorProvider.ProcessApiServiceResponseResult(httpCallResult))
                    {
                        return false;
                    }
                }
                
                // A reply whose Result is Error shows the generic alert. Field errors and the
                // reload callback are skipped.
                if (httpCallResult.Response.Result == MobileResponseResultEnum.Error)
                {
                    _alertViewFactory.CreateOk(_localisationRepository.Error_Title, _localisationRepository.Error_Response_Null).Show();

                    return false;
                }
                
                // A missing or empty user permit id means the server did not create a permit.
                // Errors are then matched to fields by FieldGuid. A matched value with a null
                // Error sets the field's Error to an empty string. A field with no matching value
                // keeps its previous Error.
                if (httpCallResult.Response.UserPermitGuid is null || httpCallResult.Response.UserPermitGuid == PermitGuid.Empty)
                {
                    foreach (FieldSubmitModelBase item in Model.Fields)
                    {
                        ValueMessageBase? value = httpCallResult.Response.Values.FirstOrDefault(x => x.FieldGuid == item.Guid);

                        if (value is not null)
                        {
                            item.Error = value.Error ?? "";
                        }
                    }

                    // reloadData runs before the alert so the views redraw the new field errors
                    // behind the dialog.
                    _threadManager.RunOnUiThread(() =>
                    {
                        reloadData();

                        // Falls back to the generic permit error text when the server sends no
                        // message.
                        if (string.IsNullOrEmpty(httpCallResult.Response.Message))
                        {
                            _alertViewFactory.CreateOk(_localisationRepository.Permit_Form_Error_Title, _localisationRepository.Permit_Form_Error_Message).Show();
                        }
                        else
                        {
                            _alertViewFactory.CreateOk(_localisationRepository.Permit_Form_Error_Title, httpCallResult.Response.Message).Show();
                        }

                    });
                }
                else
                {
                    // The completion message is stored on Model for the completed view, with null
                    // turned into an empty string, before that view is pushed.
                    Model.CompleteMessage = httpCallResult.Response.Message ?? "";
                    
                    _threadManager.RunOnUiThread(() =>
                    {
                        // The completed view is pushed through PushRootView rather than PushView,
                        // on the UI thread.
                        _contextualServiceProvider
                            .GetRequiredService<INavigationProvider>()
                            .PushRootView<FormSubmitCompletedFragment>(true, a =>
                            {
                                a.Initialise(FormTypeEnum.Permit);
                            });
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

    public void Sync()
    {
        _permitSyncService.Sync();
    }

    /// <summary>
    /// Uploads one image for the field with the given id and updates that field. The caller creates
    /// and shows the progress view. This method dismisses it in the finally block once the upload
    /// path is entered.
    /// </summary>
    public async Task<bool> Image_Upload(FormFieldGuid formFieldGuid, Stream stream, IProgressView progressView)
    {
        if (Model is null)
        {
            return false;
        }
        
        try
        {
            HttpCallMobileResult<FormImageUploadResponse> httpCallResult;
                
            using (new AppMinExecTime(RelativeTimesMs._1Second))
            {
                // The form id comes from FormDefinitionGuid, set by Start, together with the
                // permit form type and the field being filled.
                httpCallResult = await _apiService.FormImageUpload(FormDefinitionGuid, FormTypeEnum.Permit, formFieldGuid, stream, "Image");

                if (!_resultProcessorProvider.ProcessApiServiceResponseResult(httpCallResult))
                {
                    return false;
                }
            }
                
            if (httpCallResult.Response.Result == MobileResponseResultEnum.Error)
            {
                _alertViewFactory.CreateOk(_localisationRepository.Error_Title, _localisationRepository.Error_Response_Null).Show();

                return false;
            }

            // A non-empty Error on the response is shown and treated as a failure even when Result
            // is not Error.
            if (!string.IsNullOrEmpty(httpCallResult.Response.Error))
            {
                _alertViewFactory.CreateOk(_localisationRepository.Permit_Form_Error_Title, httpCallResult.Response.Error).Show();

                return false;
            }

            // An unknown field id or a field that is not an image field changes nothing, and the
            // method still returns true.
            FieldSubmitModelBase? submitModelBase =  Model.Fields.FirstOrDefault(x => x.Guid == formFieldGuid);

            if (submitModelBase is not null)
            {
                switch (submitModelBase)
                {
                    case ImageFieldSubmitModel imageFieldSubmitModel:
                        imageFieldSubmitModel.Image = httpCallResult.Response.ImageGuid;
                        imageFieldSubmitModel.PreviewImage = httpCallResult.Response.PreviewImageGuid;
                        // The topic is published after both ids are updated, so subscribers
                        // reading Model see the new image. No field id is set on it here.
                        _topicPublisher.Publish(new FormImageUpdateTopic());
                        break;
                }
            }
        }
        finally
        {
            progressView.Dismiss();
        }

        // True means the upload was accepted, whether or not a matching image field was updated.
        return true;
    }
}
