/*
 * Turns an API call result into a go or no-go answer. It shows a localised OK alert for the first
 * problem it finds and returns false, or returns true when the call produced a usable response.
 */
using DorriBex.CommonLib.DependencyInjection;
using DorriBex.Common.Mobile.TransportLib.Enumerations;
using DorriBex.Common.Mobile.TransportLib.Messages.Base;
using DorriBex.Mobile.Application.User.Common.Interfaces;
using DorriBex.Mobile.CommonLib.Abstractions.Results;
using DorriBex.Mobile.CommonLib.Interfaces;

namespace DorriBex.Mobile.Application.User.Common.Services;

[RegisterSingleton]
public class ResultProcessorService : IResultProcessorService
{
    private readonly ILocalisationRepository _localisationRepository;
    private readonly IAlertViewFactory _alertViewFactory;

    public ResultProcessorService(ILocalisationRepository localisationRepository, IAlertViewFactory alertViewFactory)
    {
        _localisationRepository = localisationRepository;
        _alertViewFactory = alertViewFactory;
    }

    /// <summary>
    /// Checks run in a fixed order: HttpError, then ServerError, then a null Response. Any other
    /// HttpResult value with a non-null Response passes, so callers such as the user-details
    /// refresh can read result.Response directly after a true result.
    /// </summary>
    public bool ProcessApiServiceResponseResult<R>(HttpCallMobileResult<R> result)
        where R : MobileResponseMessageBase
    {
        // An HTTP error status is shown as a network error.
        if (result.HttpResult is HttpCallMobileResultEnum.HttpError)
        {
            _alertViewFactory.CreateOk(_localisationRepository.Error_Title, _localisationRepository.Error_Network).Show();
            return false;
        }

        // A server error gets its own message, separate from the network message used for
        // HttpError.
        if (result.HttpResult is HttpCallMobileResultEnum.ServerError)
        {
            _alertViewFactory.CreateOk(_localisationRepository.Error_Title, _localisationRepository.Error_Http_ServerError).Show();
            return false;
        }

        // This is reached for every other HttpResult value, so a result that is neither error kind
        // but carries no body still fails here.
        if (result.Response is null)
        {
            _alertViewFactory.CreateOk(_localisationRepository.Error_Title, _localisationRepository.Error_Response_Null).Show();
            return false;
        }

        return true;
    }
}
