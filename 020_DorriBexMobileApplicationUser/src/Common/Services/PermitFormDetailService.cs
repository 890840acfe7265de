/*
 * Loads one permit's detail from the API into a FormDetailModel of display fields, and runs the
 * permit's cancel, renew-cancel and payment-retry actions. Load stores the permit id in _guid and
 * fills Model. Button_Pressed maps a pressed button's id to an action, and each action calls the
 * API with that same _guid. Load must therefore succeed before any button is handled. Every API
 * call follows one pattern: show a progress view, call the API on a background thread, check the
 * result, then rebuild Model from the returned permit.
 */
using DorriBex.CommonLib.DependencyInjection;
using DorriBex.Mobile.Application.User.Common.Enumerations;
using DorriBex.Mobile.Application.User.Common.Interfaces;
using DorriBex.Mobile.Application.User.Common.Models;
using DorriBex.Mobile.Application.User.Common.Models.FormDetailFields;
using DorriBex.Mobile.CommonLib.Interfaces;
using DorriBex.Mobile.CommonLib.Abstractions.Interfaces;
using DorriBex.Common.Mobile.Application.UserLib.Guids;
using DorriBex.Mobile.Application.User.Common.Utilities;
using DorriBex.Mobile.CommonLib.Abstractions.Results;
using DorriBex.Common.Mobile.Application.UserLib.Messages.Permit;
using DorriBex.Common.Mobile.TransportLib.Enumerations;

namespace DorriBex.Mobile.Application.User.Common.Services
{
    #region Classes

    [RegisterSingleton]
    public class PermitFormDetailService : IPermitFormDetailService
    {
        #region Fields

        /// <summary>
        /// Stays null until a Load or an action succeeds, and is then replaced as a whole by
        /// LoadModel, so earlier fields never carry over.
        /// </summary>
        public FormDetailModel Model { get; private set; } = null!;

        public PageEnum Page
            => PageEnum.Permit;

        public string Text_Form_Heading
            => _localisationRepository.Permit_Detail_Heading;

        private readonly ILocalisationRepository _localisationRepository;
        private readonly IAlertViewFactory _alertViewFactory;
        private readonly IThreadManager _threadManager;
        private readonly IResultProcessorProvider _resultProcessorProvider;
        private readonly IProgressViewFactory _progressViewFactory;
        private readonly IApiService _apiService;

        /// <summary>
        /// Fixed ids, one per action button, given to the button models in LoadModel and compared
        /// in Button_Pressed to tell which action was pressed.
        /// </summary>
        private readonly Guid _cancelGuid = Guid.Parse("AB5F94C1-A616-4048-91E9-4626D33854AF");
        private readonly Guid _renewCancelGuid = Guid.Parse("1A121FEE-6FBA-4D93-B1AF-0103572FAABF");
        private readonly Guid _paymentRetryGuid = Guid.Parse("F4AF3F8A-8951-43A8-8650-9F4058634735");

        /// <summary>
        /// Set by Load and read by every action call, so actions always target the permit most
        /// recently loaded; it stays Empty until Load runs.
        /// </summary>
        private PermitGuid _guid = PermitGuid.Empty;

        #endregion

        #region Constructors

        public PermitFormDetailService(ILocalisationRepository localisationRepository, IAlertViewFactory alertViewFactory, IThreadManager threadManager, IResultProcessorProvider resultProcessorProvider, IProgressViewFactory progressViewFactory, IApiService apiService)
        {
            _localisationRepository = localisationRepository;
            _alertViewFactory = alertViewFactory;
            _threadManager = threadManager;
            _resultProcessorProvider = resultProcessorProvider;
            _progressViewFactory = progressViewFactory;
            _apiService = apiService;
        }

        #endregion

        #region Public Methods

        /// <summary>
        /// Completes with false when the result processor rejects the response or the server
        /// reports a null result, and with true only after Model has been rebuilt. The id is stored
        /// before the call, so it is updated even when the load fails.
        /// </summary>
        public Task<bool> Load(FormGuid guid)
        {
            _guid = (PermitGuid)guid;
            var progress = _progressViewFactory.Create(_localisationRepository.Permit_Form_Load_PleaseWait);

            progress.Show();

            return _threadManager.RunOnBackgroundThreadAsync(async () =>
            {
                try
                {
                    HttpCallMobileResult<PermitDetailResponse> response;
                    // An early return inside this using block still disposes the AppMinExecTime
                    // object before the method leaves.
                    using (new AppMinExecTime(RelativeTimesMs._1Second))
                    {
                        response = await _apiService.PermitDetail_Get((PermitGuid)guid);
                        if (!_resultProcessorProvider.ProcessApiServiceResponseResult(response))
                        {
                            return false;
                        }
                    }

                    // A call can pass the result processor and still carry no permit, so this case
                    // gets its own error alert and false.
                    if (response.Response.Result == MobileResponseResultEnum.NullResult)
                    {
                        _alertViewFactory.CreateOk(((ICommonLocalisationProvider)_localisationRepository).Error_Title, _localisationRepository.Error_Response_Null).Show();
                        return false;
                    }

                    LoadModel(response.Response.Item);
                }
                finally
                {
                    // Runs on every exit, including the early false returns and any exception
                    // thrown by LoadModel, so the progress view is never left open.
                    progress.Dismiss();
                }

                return true;
            });
        }

        /// <summary>
        /// Turns each server field into one display model, picking the first rule that matches:
        /// image type, then title heading, boolean, date, date-time, and plain string last. A field
        /// with both ValueBoolean and ValueDate set becomes a check box, and its date is dropped.
        /// Action buttons go after all data fields, always in the order cancel, renew-cancel,
        /// payment-retry.
        /// </summary>
        private void LoadModel(PermitDetail item)
        {
            Model = new FormDetailModel();
            Model.Guid = item.Guid.ToGuid();

            // With a null field list, Model holds only whichever action buttons the permit allows.
            if (item.Fields != null)
            {
                foreach (var field in item.Fields)
                {
                    if (field is PermitImageFieldValue imageFieldValue)
                    {
                        var fieldModel = new ImageFieldDetailModel();
                        fieldModel.Title = imageFieldValue.Title;
                        fieldModel.Image = imageFieldValue.Image;
                        fieldModel.PreviewImage = imageFieldValue.PreviewImage;

                        Model.Fields.Add(fieldModel);
                    }
                    else if (field.TitleHeading == true)
                    {
                        var fieldModel = new LabelFieldDetailModel();
                        fieldModel.Title = field.Title;

                        Model.Fields.Add(fieldModel);
                    }
                    else if (field.ValueBoolean.HasValue)
                    {
                        var fieldModel = new CheckBoxFieldDetailModel();
                        fieldModel.Title = field.Title;
                        fieldModel.Value = field.ValueBoolean.Value;

                        Model.Fields.Add(fieldModel);
                    }
                    else if (field.ValueDate.HasValue)
                    {
                        var fieldModel = new TextFieldDetailModel();
                        fieldModel.Title = field.Title;
                        // Passing null as the format provider makes .NET format with the current
                        // culture, using the localised date format string.
                        fieldModel.Value = field.ValueDate.Value.ToString(((ICommonLocalisationProvider)_localisationRepository).Date_Format, null);

                        Model.Fields.Add(fieldModel);
                    }
                    else if (field.ValueDateTime.HasValue)
                    {
                        var fieldModel = new TextFieldDetailModel();
                        fieldModel.Title = field.Title;
                        // Shown as time, then a space, then date. A time format of "HH:mm" plus a
                        // day/month/year date format gives "14:05" and the date joined by one
                        // space.
                        fieldModel.Value = field.ValueDateTime.Value.ToString(_localisationRepository.Time_Format, null) + " " + field.ValueDateTime.Value.ToString(((ICommonLocalisationProvider)_localisationRepository).Date_Format, null);

                        Model.Fields.Add(fieldModel);
                    }
                    else
                    {
                        var fieldModel = new TextFieldDetailModel();
                        fieldModel.Title = field.Title;
                        // A field with no typed value and a null string still produces a text row,
                        // showing an empty string.
                        fieldModel.Value = field.ValueString ?? "";

                        Model.Fields.Add(fieldModel);
                    }
                }
            }

            // Each flag from the server adds one button. All three can be set together, so up to
            // three buttons may follow the data fields.
            if (item.CanCancel)
            {
                var fieldModel = new ButtonFieldDetailModel();
                fieldModel.Title = _localisationRepository.Permit_Cancel_Button;
                fieldModel.Guid = _cancelGuid;

                Model.Fields.Add(fieldModel);
            }

            if (item.CanRenewCancel)
            {
                var fieldModel = new ButtonFieldDetailModel();
                fieldModel.Title = _localisationRepository.Permit_Renew_Cancel_Button;
                fieldModel.Guid = _renewCancelGuid;

                Model.Fields.Add(fieldModel);
            }

            if (item.CanPaymentRetry)
            {
                var fieldModel = new ButtonFieldDetailModel();
                fieldModel.Title = _localisationRepository.Permit_Payment_Retry_Button;
                fieldModel.Guid = _paymentRetryGuid;

                Model.Fields.Add(fieldModel);
            }
        }

        /// <summary>
        /// The task returned for cancel and renew-cancel is always None, because those actions wait
        /// for the user to confirm the alert. Their outcome reaches the caller only through
        /// completeAction. Payment retry needs no confirmation and returns its action's task
        /// directly. An id that matches no button gives None.
        /// </summary>
        public Task<FormDetailActionResultEnum> Button_Pressed(Guid buttonGuid, Action<FormDetailActionResultEnum> completeAction)
        {
            if (buttonGuid == _cancelGuid)
            {
                // Cancel runs only from the alert's callback, after the user confirms.
                _alertViewFactory.CreateOk(_localisationRepository.Permit_Cancel_Message_Heading, _localisationRepository.Permit_Cancel_Confirm_Heading, () => Cancel(completeAction))
                    .Show();
            }

            if (buttonGuid == _renewCancelGuid)
            {
                _alertViewFactory.CreateOk(_localisationRepository.Permit_Renew_Cancel_Message_Heading, _localisationRepository.Permit_Renew_Cancel_Confirm_Heading, () => RenewCancel(completeAction))
                    .Show();
            }

            // The guids are distinct, so at most one of these three checks matches.
            if (buttonGuid == _paymentRetryGuid)
            {
                return PaymentRetry(completeAction);
            }

            return Task.FromResult(FormDetailActionResultEnum.None);
        }

        #endregion

        #region Private Methods

        /// <summary>
        /// Cancels the permit held in _guid. On success it rebuilds Model from the permit in the
        /// response, shows any server message, and reports Reload both through completeAction and
        /// through its own result. Any failed check returns None without calling completeAction.
        /// </summary>
        private async Task<FormDetailActionResultEnum> Cancel(Action<FormDetailActionResultEnum> completeAction)
        {
            var progress = _progressViewFactory.Create(_localisationRepository.Permit_Cancel_PleaseWait);

            progress.Show();

            return await _threadManager.RunOnBackgroundThreadAsync(async () =>
            {
                try
                {
                    HttpCallMobileResult<PermitCancelResponse> response;
                    using (new AppMinExecTime(RelativeTimesMs._1Second))
                    {
                        response = await _apiService.Permit_Cancel(_guid);
                        // When the processor rejects the response, the result is None and
                        // completeAction is never called.
                        if (!_resultProcessorProvider.ProcessApiServiceResponseResult(response))
                        {
                            return FormDetailActionResultEnum.None;
                        }
                    }

                    if (response.Response.Result == MobileResponseResultEnum.NullResult)
                    {
                        _alertViewFactory.CreateOk(((ICommonLocalisationProvider)_localisationRepository).Error_Title, _localisationRepository.Error_Response_Null).Show();
                        return FormDetailActionResultEnum.None;
                    }

                    // Rebuilding here lets the caller show the permit's new state, with any
                    // changed buttons, without calling Load again.
                    LoadModel(response.Response.Item);

                    // The server message is optional; a null or empty one shows no alert.
                    if (!string.IsNullOrEmpty(response.Response.Message))
                    {
                        _alertViewFactory.CreateOk(_localisationRepository.Permit_Cancel_Message_Heading, response.Response.Message)
                            .Show();
                    }

                    // Called inside the try, so the callback runs before the finally block
                    // dismisses the progress view.
                    completeAction(FormDetailActionResultEnum.Reload);
                }
                finally
                {
                    progress.Dismiss();
                }

                return FormDetailActionResultEnum.Reload;
            });
        }

        /// <summary>
        /// Follows the same steps as Cancel, but calls the renew-cancel endpoint and uses the
        /// renew-cancel wait text and message heading.
        /// </summary>
        private async Task<FormDetailActionResultEnum> RenewCancel(Action<FormDetailActionResultEnum> completeAction)
        {
            var progress = _progressViewFactory.Create(_localisationRepository.Permit_Renew_Cancel_PleaseWait);

            progress.Show();

            return await _threadManager.RunOnBackgroundThreadAsync(async () =>
            {
                try
                {
                    HttpCallMobileResult<PermitRenewCancelResponse> response;
                    using (new AppMinExecTime(RelativeTimesMs._1Second))
                    {
                        response = await _apiService.Permit_Renew_Cancel(_guid);
                        // On rejection this returns None and skips completeAction, just as Cancel
                        // does.
                        if (!_resultProcessorProvider.ProcessApiServiceResponseResult(response))
                        {
                            return FormDetailActionResultEnum.None;
                        }
                    }

                    if (response.Response.Result == MobileResponseResultEnum.NullResult)
                    {
                        _alertViewFactory.CreateOk(((ICommonLocalisationProvider)_localisationRepository).Error_Title, _localisationRepository.Error_Response_Null).Show();
                        return FormDetailActionResultEnum.None;
                    }

                    // The returned permit's flags decide which buttons Model shows from now on.
                    LoadModel(response.Response.Item);

                    if (!string.IsNullOrEmpty(response.Response.Message))
                    {
                        _alertViewFactory.CreateOk(_localisationRepository.Permit_Renew_Cancel_Message_Heading, response.Response.Message)
                            .Show();
                    }

                    // Runs before the progress view is dismissed, as in Cancel.
                    completeAction(FormDetailActionResultEnum.Reload);
                }
                finally
                {
                    progress.Dismiss();
                }

                return FormDetailActionResultEnum.Reload;
            });
        }

        /// <summary>
        /// Follows the same steps as Cancel for the payment-retry endpoint. It is reached straight
        /// from Button_Pressed, so its task is what that method returns.
        /// </summary>
        private async Task<FormDetailActionResultEnum> PaymentRetry(Action<FormDetailActionResultEnum> completeAction)
        {
            var progress = _progressViewFactory.Create(_localisationRepository.Permit_Payment_Retry_PleaseWait);

            progress.Show();

            return await _threadManager.RunOnBackgroundThreadAsync(async () =>
            {
                try
                {
                    HttpCallMobileResult<PermitPaymentRetryResponse> response;
                    using (new AppMinExecTime(RelativeTimesMs._1Second))
                    {
                        response = await _apiService.Permit_Payment_Retry(_guid);
                        if (!_resultProcessorProvider.ProcessApiServiceResponseResult(response))
                        {
                            return FormDetailActionResultEnum.None;
                        }
                    }

                    // A null result shows the shared error alert and returns None, leaving Model
                    // unchanged.
                    if (response.Response.Result == MobileResponseResultEnum.NullResult)
                    {
                        _alertViewFactory.CreateOk(((ICommonLocalisationProvider)_localisationRepository).Error_Title, _localisationRepository.Error_Response_Null).Show();
                        return FormDetailActionResultEnum.None;
                    }

                    LoadModel(response.Response.Item);

                    if (!string.IsNullOrEmpty(response.Response.Message))
                    {
                        _alertViewFactory.CreateOk(_localisationRepository.Permit_Payment_Retry_Message_Heading, response.Response.Message)
                            .Show();
                    }

                    // Reload is reported here and also returned, so a caller that awaits
                    // Button_Pressed gets it either way.
                    completeAction(FormDetailActionResultEnum.Reload);
                }
                finally
                {
                    // Dismissal happens on every path, including the None returns above.
                    progress.Dismiss();
                }

                return FormDetailActionResultEnum.Reload;
            });
        }

        #endregion
    }

    #endregion
}
