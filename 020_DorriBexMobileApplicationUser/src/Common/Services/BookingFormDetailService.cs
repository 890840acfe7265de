/*
 * Fetches one booking's details on a background thread while a progress view is shown, turns the
 * returned fields into form field models in Model, and adds a cancel button when the booking
 * allows it. Button_Pressed recognises that button by a fixed Guid and shows an alert whose
 * callback starts Cancel. Cancel calls the cancel API for the booking stored by the last Load and
 * then passes Reload to the caller's completeAction. Load must run before any cancel, because only
 * Load sets the booking id that Cancel sends.
 */
using DorriBex.CommonLib.DependencyInjection;
using DorriBex.Common.Mobile.Application.UserLib.Messages.Booking;
using DorriBex.Common.Mobile.TransportLib.Enumerations;
using DorriBex.Mobile.Application.User.Common.Enumerations;
using DorriBex.Mobile.Application.User.Common.Interfaces;
using DorriBex.Mobile.Application.User.Common.Models;
using DorriBex.Mobile.Application.User.Common.Models.FormDetailFields;
using DorriBex.Mobile.Application.User.Common.Utilities;
using DorriBex.Mobile.CommonLib.Abstractions.Interfaces;
using DorriBex.Mobile.CommonLib.Abstractions.Results;
using DorriBex.Mobile.CommonLib.Interfaces;
using Guid = System.Guid;

namespace DorriBex.Mobile.Application.User.Common.Services;

[RegisterSingletonAttribute]
public class BookingFormDetailService : 
    DorriBex.Mobile.Application.User.Common.Interfaces.IBookingFormDetailService
{
    #region Properties
    /// <summary>
    /// Null until the first successful Load. Each successful Load replaces it with a new model
    /// rather than changing the old one.
    /// </summary>
    public FormDetailModel Model { get; private set; } = null!;
    public PageEnum Page => PageEnum.Booking;
    public string Text_Form_Heading => _localisationRepository.Booking_Detail_Heading;
    #endregion

    private readonly ILocalisationRepository _localisationRepository;
    private readonly IAlertViewFactory _alertViewFactory;
    private readonly IThreadManager _threadManager;
    private readonly IResultProcessorProvider _resultProcessorProvider;
    private readonly IProgressViewFactory _progressViewFactory;
    private readonly IApiService _apiService;

    /// <summary>
    /// Fixed id given to the cancel button, so Button_Pressed can tell that press apart from any
    /// other button.
    /// </summary>
    private readonly Guid _cancelGuid = new ("AB5F94C1-A616-4048-91E9-4626D33854AF");
    private DorriBex.Common.Mobile.Application.UserLib.Guids.BookingGuid _guid = DorriBex.Common.Mobile.Application.UserLib.Guids.BookingGuid.Empty;

    public BookingFormDetailService(ILocalisationRepository localisationRepository, IAlertViewFactory alertViewFactory,
                                    IThreadManager threadManager, IResultProcessorProvider resultProcessorProvider, IProgressViewFactory progressViewFactory,
                                    IApiService apiService)
    {
        _localisationRepository = localisationRepository;
        _alertViewFactory = alertViewFactory;
        _threadManager = threadManager;
        _resultProcessorProvider = resultProcessorProvider;
        _progressViewFactory = progressViewFactory;
        _apiService = apiService;
    }

    public Task<bool> Load(DorriBex.Common.Mobile.Application.UserLib.Guids.FormGuid guid)
    {
        // The id is stored before the request, so it stays set even if the fetch fails and a later
        // Cancel targets this booking.
        _guid = (DorriBex.Common.Mobile.Application.UserLib.Guids.BookingGuid)guid;

        IProgressView progress = _progressViewFactory.Create(_localisationRepository.Booking_Form_Load_PleaseWait);
        // The view is shown on the calling thread before the background work starts. It is
        // dismissed in the finally block, so it closes on every exit, including early returns and
        // exceptions.
        progress.Show();
        return _threadManager.RunOnBackgroundThreadAsync(async () =>
        {
            try
            {
                HttpCallMobileResult<BookingDetailResponse> response;

                using (new AppMinExecTime(RelativeTimesMs._1Second))
                {
                    response = await _apiService.BookingDetail_Get((DorriBex.Common.Mobile.Application.UserLib.Guids.BookingGuid)guid);
                    // When the result processor rejects the response, Load returns false without
                    // calling LoadModel, so Model keeps its previous value.
                    if (!_resultProcessorProvider.ProcessApiServiceResponseResult(response))
                    {
                        return false;
                    }
                }

                // A response that passed the processor can still carry a Failure result. That case
                // shows a generic error alert and returns false.
                if (response.Response.Result == MobileResponseResultEnum.Failure)
                {
                    _alertViewFactory.CreateOk(_localisationRepository.Error_Title, _localisationRepository.Error_Response_Null).Show();
                    return false;
                }

                LoadModel(response.Response.Item);
            }
            finally
            {
                progress.Dismiss();
            }


            return true;
        });
    }

    private void LoadModel(BookingDetail item)
    {
        Model = new FormDetailModel();
        Model.Guid = item.Guid.ToGuid();

        // With no fields, no data rows are added, and the model can hold at most the cancel
        // button.
        if (item.Fields != null!)
        {
            foreach (BookingFieldValue field in item.Fields)
            {
                // The branches are tested in order and only the first match builds a field:
                // heading, then boolean, then date, then date-time, then text. For example, a
                // field with TitleHeading true and ValueBoolean set becomes a label only.
                if (field.TitleHeading.GetValueOrDefault())
                {
                    LabelFieldDetailModel labelFieldDetailModel = new();
                    labelFieldDetailModel.Title = field.Title;
                    Model.Fields.Add(labelFieldDetailModel);
                }
                else if (field.ValueBoolean.HasValue)
                {
                    CheckBoxFieldDetailModel checkBoxFieldDetailModel = new();
                    checkBoxFieldDetailModel.Title = field.Title;
                    checkBoxFieldDetailModel.Value = field.ValueBoolean.Value;
                    Model.Fields.Add(checkBoxFieldDetailModel);
                }
                else if (field.ValueDate.HasValue)
                {
                    TextFieldDetailModel textFieldDetailModel = new();
                    textFieldDetailModel.Title = field.Title;
                    // A null provider means the localised format string is applied with the
                    // current culture.
                    textFieldDetailModel.Value = field.ValueDate.Value.ToString(_localisationRepository.Date_Format, null);
                    Model.Fields.Add(textFieldDetailModel);
                }
                else if (field.ValueDateTime.HasValue)
                {
                    TextFieldDetailModel textFieldDetailModel = new();
                    textFieldDetailModel.Title = field.Title;
                    // Date-times show the time first, then a space, then the date, each in its
                    // localised format.
                    textFieldDetailModel.Value = field.ValueDateTime.Value.ToString(_localisationRepository.Time_Format, null) +
                                                 " " + field.ValueDateTime.Value.ToString(_localisationRepository.Date_Format, null);
                    Model.Fields.Add(textFieldDetailModel);
                }
                else
                {
                    TextFieldDetailModel textFieldDetailModel = new();
                    textFieldDetailModel.Title = field.Title;
                    // A missing string value becomes empty text, not null.
                    textFieldDetailModel.Value = field.ValueString ?? "";
                    Model.Fields.Add(textFieldDetailModel);
                }
            }
        }

        // The cancel button is always added after every data field.
        if (item.CanCancel)
        {
            ButtonFieldDetailModel buttonFieldDetailModel = new();
            buttonFieldDetailModel.Title = _localisationRepository.Booking_Cancel_Button;
            buttonFieldDetailModel.Guid = _cancelGuid;
            Model.Fields.Add(buttonFieldDetailModel);
        }
    }

    /// <summary>
    /// Returns None at once for every button. The cancel work runs later from the alert callback,
    /// and its outcome reaches the caller only through completeAction. Any other button id does
    /// nothing.
    /// </summary>
    public Task<FormDetailActionResultEnum> Button_Pressed(Guid buttonGuid, Action<FormDetailActionResultEnum> completeAction)
    {
        if (buttonGuid == _cancelGuid)
        {
            // Cancel starts from the alert's confirm callback and its task is discarded, so
            // nothing awaits it here.
            _alertViewFactory.CreateOk(_localisationRepository.Booking_Cancel_Message_Heading, _localisationRepository.Booking_Cancel_Confirm_Heading,
                                       () => { _ = Cancel(completeAction); }).Show();
        }

        return Task.FromResult(FormDetailActionResultEnum.None);
    }

    async Task<FormDetailActionResultEnum> Cancel(Action<FormDetailActionResultEnum> completeAction)
    {
        // Follows the same progress, background-thread and AppMinExecTime pattern as Load.
        IProgressView progress = _progressViewFactory.Create(_localisationRepository.Booking_Cancel_PleaseWait);
        progress.Show();
        return await _threadManager.RunOnBackgroundThreadAsync(async () =>
        {
            try
            {
                HttpCallMobileResult<BookingCancelResponse> response;

                using (new AppMinExecTime(RelativeTimesMs._1Second))
                {
                    // Sends the booking id saved by the last Load, not an id passed to this
                    // method.
                    response = await _apiService.Booking_Cancel(_guid);
                    if (!_resultProcessorProvider.ProcessApiServiceResponseResult(response))
                    {
                        return FormDetailActionResultEnum.None;
                    }
                }

                if (response.Response.Result == MobileResponseResultEnum.Failure)
                {
                    _alertViewFactory.CreateOk(_localisationRepository.Error_Title, _localisationRepository.Error_Response_Null).Show();
                    return FormDetailActionResultEnum.None;
                }

                // A server message, if present, is shown before the reload is signalled.
                if (!string.IsNullOrEmpty(response.Response.Message))
                {
                    _alertViewFactory.CreateOk(_localisationRepository.Booking_Cancel_Message_Heading, response.Response.Message).Show();
                }

                // completeAction receives Reload only when the cancel succeeded. The returned
                // value is not seen by Button_Pressed's caller, because that task is discarded.
                completeAction.Invoke(FormDetailActionResultEnum.Reload);
            }
            finally
            {
                progress.Dismiss();
            }

            return FormDetailActionResultEnum.Reload;
        });
    }
}
